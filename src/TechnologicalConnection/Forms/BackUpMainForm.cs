/*
 * Restores records from a second, backup database into the working one. The user first picks a
 * connection, then chooses a building, consuming object, application, spec or contract from a list
 * read through backupRepository, and the record is copied into Program.InfoPowerRepository's
 * session. Each restore refuses when a record with the same identifier already exists in the
 * target, and for child records it also requires the parent to exist there. The copy helpers nest:
 * a building calls GetConsumingObject, which calls GetApplication for each application, which in
 * turn calls GetSpec and GetContract. GetLocalValue and GetStoreDocument translate references
 * between the two sessions.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data.SqlClient;
using NHibernate;
using NHibernate.Criterion;
using Lanrinix.InfoPower.Hibernate;
using Lanrinix.InfoPower.TechnologicalConnection;
using Lanrinix.InfoPower.Hibernate.Objects;
using System.Collections;
using Lanrinix.InfoPower.TechnologicalConnection.Forms;
using Lanrinix.InfoPower.TechnologicalConnection.Forms.ListControls;
using Lanrinix.InfoPower.TechnologicalConnection.Dialogs;
using System.CodeDom.Compiler;

namespace Lanrinix.InfoPower.TechnologicalConnection.Forms
{
    public partial class BackUpMainForm : Form
    {
        /// <summary>
        /// Connection string of the backup database; it starts as COMConnector's string and is
        /// replaced by whatever the connection dialog returns.
        /// </summary>
        private string conectionString;
        /// <summary>
        /// Repository on the backup database; it stays null until btnChooseBD_Click opens one, and
        /// the restore buttons that read it stay hidden until then.
        /// </summary>
        Lanrinix.InfoPower.Hibernate.Repository backupRepository = null;


        public BackUpMainForm()
        {
            InitializeComponent();
            Program.StartInit();
            // Seeds the connection dialog with COMConnector's connection string, so the user
            // starts editing from that.
            this.conectionString = COMConnector.ConnectionString;
        }


        void btnChooseBD_Click(object sender, EventArgs e)
        {
            ConString.frm_connect connectDialog = new ConString.frm_connect(this.conectionString);
            connectDialog.ShowDialog();

            // ConnStr is read after the dialog closes, however it was closed.
            this.conectionString = connectDialog.ConnStr;

            try
            {
                // Closes the session of any previously opened backup repository before replacing
                // it, so switching databases does not leave the old session open.
                if (backupRepository != null && backupRepository.Session != null)
                    backupRepository.Session.Close();
                backupRepository = new Lanrinix.InfoPower.Hibernate.Repository(this.conectionString, COMConnector.ServerType);
                backupRepository.Open();
                // Commit flush mode keeps the backup session from writing in-memory changes, such
                // as those GetConsumingObject makes to backup entities, unless a transaction on it
                // commits; none is begun in this form.
                backupRepository.Session.FlushMode = NHibernate.FlushMode.Commit;
            }
            catch (Exception ex)
            {
                // On failure the method logs and returns before the restore buttons are shown.
                Program.TCLog.Log("Скорее всего база устарела, надо пропатчить", LogLevel.Error, true, ex);
                return;
            }
            // The restore buttons become visible only after a backup session has opened.
            this.btnApplications.Visible = true;
            this.btnSpecs.Visible = true;
            this.btnContracts.Visible = true;
            this.btnBuildings.Visible = true;
            this.btnConsumingObjects.Visible = true;
           
        }

        void настройкаToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The restart is offered only when Setup returns true, because the message tells the
            // user that new settings take effect after a restart.
            if (COMConnector.Setup())
            {
                if (MessageBox.Show("Настройки системы были изменены! \nДля применения новых настроек следует перезапустить приложение. \nНажмите \"Да\", чтобы перезапустить приложение сейчас.", "Изменение настроек системы", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                        Application.Restart();
                }
            }
        }

        /// <summary>
        /// Restores one building with its consuming objects. The checks run in this order: same ID
        /// in the target, then same address, then Merge and a copy of each object.
        /// </summary>
        private void btnBuildings_Click(object sender, EventArgs e)
        {
            ChooseDialog<BuildingsControl, Building> dlg = new ChooseDialog<BuildingsControl, Building>();
            dlg.Repository = backupRepository;
            dlg.ShowDialog();
            if (dlg.Selected != null)
            {
                ISession targetSession = Program.InfoPowerRepository.Session;
                ISession oldSession = backupRepository.Session;

                Building b = dlg.Selected;


                // Get returns null when no row has this ID, so a non-null result means the
                // building is already in the target.
                Building testBuilding = targetSession.Get<Building>(b.ID);
                if (testBuilding != null)
                {
                    MessageBox.Show("Такой объект уже есть");
                    return;
                }


                //сперва проверим, нет ли уже такого адресса
                AddressBase baseAdress = new AddressBase();
                // Location and street are entities of the backup session; GetLocalValue swaps them
                // for the target entities with the same identifiers, so the address query compares
                // target objects. If the target lacks one, that field becomes null.
                baseAdress.Localition = GetLocalValue(b.Address.Localition, oldSession, targetSession);
                baseAdress.Street = GetLocalValue(b.Address.Street, oldSession, targetSession);
                // The remaining address parts are plain values and are copied as they are.
                baseAdress.Building = b.Address.Building;
                baseAdress.Estate = b.Address.Estate;
                baseAdress.EstateType = b.Address.EstateType;
                baseAdress.Fraction = b.Address.Fraction;
                baseAdress.Housing = b.Address.Housing;
                baseAdress.Note = b.Address.Note;

                // Any building in the target that matches this address blocks the restore, even
                // when its ID differs.
                ICriteria crit = Utils.AddressControlToBuilding(baseAdress).GetExecutableCriteria(targetSession);
                IList<Building> buildings = crit.List<Building>();
                if (buildings.Count > 0)
                {
                    MessageBox.Show("Здание с точно таким адресом есть, нельзя востановить.");
                    return;
                }
               try
                {
                    
                    // Merge copies the detached backup building's state into the target session
                    // and returns the target's instance; the loop below reads b's collection, not
                    // newBuilding's.
                    Building newBuilding = targetSession.Merge(b);

                    
                    foreach (ConsumingObject co in b.ConsumingObjects)
                    {
                        // A null result means GetConsumingObject has already logged a failure; the
                        // method returns at once, so the building's SaveOrUpdate is skipped for
                        // this object and any later ones.
                        ConsumingObject tcco = GetConsumingObject(targetSession, co, newBuilding);
                        if (tcco == null)
                            return;
                        newBuilding.ConsumingObjects.Add(tcco);
                    }
                    targetSession.SaveOrUpdate(newBuilding);
                }
                catch (Exception ex)
                {
                    Program.TCLog.Log("Не удалось востановить здание", LogLevel.Error, true, ex);
                }
            }
        }

        /// <summary>
        /// Restores a single consuming object whose building must already exist in the target; the
        /// result is not shown to the user, because failures are logged inside GetConsumingObject.
        /// </summary>
        private void btnConsumingObjects_Click(object sender, EventArgs e)
        {
            ChooseDialog<ConsumingObjectsControl, ConsumingObject> dlg = new ChooseDialog<ConsumingObjectsControl, ConsumingObject>();
            dlg.Repository = backupRepository;
            dlg.ShowDialog();
            if (dlg.Selected != null)
            {
                ISession targetSession = Program.InfoPowerRepository.Session;
                ConsumingObject c = dlg.Selected;


                ConsumingObject testConsumingObject = targetSession.Get<ConsumingObject>(c.ID);
                if (testConsumingObject != null)
                {
                    MessageBox.Show("Такой объект уже есть");
                    return;
                }

                // The building is looked up by the backup object's building ID; a restore under a
                // building the target lacks is refused.
                Building building = targetSession.Get<Building>(c.Building.ID);
                if (building == null)
                {
                    MessageBox.Show("Нет соответствующего здания");
                    return;
                }

                GetConsumingObject(targetSession, c, building);
            }
        }

        /// <summary>
        /// Copies a backup consuming object into the session under the given target building, then
        /// copies each of its applications. Returns the target instance, or null after logging if
        /// any step fails. It changes co, the backup entity, before merging.
        /// </summary>
        private ConsumingObject GetConsumingObject(ISession session, ConsumingObject co, Building building)
        {
            ConsumingObject tcco = null;
            try
            {

                // The diagram is taken off before Merge so the backup document is not merged; a
                // fresh copy is attached to the merged object instead.
                StoreDocument backUpSd = co.SingleLineDiagram;
                co.SingleLineDiagram = null;
                // Points the object at the target building so Merge links it there rather than to
                // the backup's building.
                co.Building = building;
                tcco = session.Merge(co);

                tcco.SingleLineDiagram = GetStoreDocument(backUpSd, session);
                foreach (TCApplication tca in co.TCApplications)
                {
                    // Each application goes through GetApplication, which commits its own
                    // transaction, so earlier applications stay saved when a later one fails and
                    // this method returns null.
                    TCApplication tcApp = GetApplication(session, tca, tcco);
                    if (tcApp == null)
                        return null;
                    tcco.TCApplications.Add(tcApp);
                }

                session.SaveOrUpdate(tcco);
                 

            }
            catch (Exception ex)
            {
                Program.TCLog.Log("Не удалось востановить объект электроснабжения", LogLevel.Error, true, ex);
                return null;
            }
            return tcco;
        }


        /// <summary>
        /// Restores one application; the target must lack its ID and must already hold its
        /// consuming object.
        /// </summary>
        private void btnApplications_Click(object sender, EventArgs e)
        {
            ChooseDialog<TCApplicationsControls, TCApplication> dlg = new ChooseDialog<TCApplicationsControls, TCApplication>();
            dlg.Repository = backupRepository;
            dlg.ShowDialog();
            if (dlg.Selected != null)
            {
                ISession targetSession = Program.InfoPowerRepository.Session;
                TCApplication app = dlg.Selected;
                TCApplication testApplication = targetSession.Get<TCApplication>(app.TCApplicationID);
                if (testApplication != null)
                {
                    MessageBox.Show("Такая заявка уже есть");
                    return;
                }

                ConsumingObject tcco = targetSession.Get<ConsumingObject>(app.ConsumingObject.ID);
                if (tcco == null)
                {
                    MessageBox.Show("Нет соответствующего объекта электроснабжения!");
                    return;
                }
                TCApplication testApp = GetApplication(targetSession, app, tcco);
                // GetApplication returns null after logging and rolling back, so success is
                // reported only for a non-null result.
                if (testApp!=null)
                    MessageBox.Show("Успешно сохранили!");
            }
        }

        /// <summary>
        /// Builds a new application in the session with the backup's ID and copies every field and
        /// child inside its own transaction. Reference entities are mapped through GetLocalValue
        /// against the backup session, and documents are duplicated. On any exception the
        /// transaction is rolled back, the whole session is cleared, and null is returned.
        /// </summary>
        private TCApplication GetApplication(ISession session, TCApplication app, ConsumingObject co)
        {        
            // The cause is fetched from the target by ID before the transaction starts.
            Lanrinix.InfoPower.Hibernate.Objects.TCApplicationCause cause = session.Get<TCApplicationCause>(app.TCApplicationCause.TCApplicationCauseID);
            TCApplication tcApp = new TCApplication(co, cause, app.TCApplicationNumber);
            tcApp.TCApplicationID = app.TCApplicationID;
            tcApp.LegalEntity = GetLocalValue(app.LegalEntity, backupRepository.Session,session);

            ITransaction t = session.BeginTransaction();

            try
            {
                // Saving before the remaining assignments makes tcApp persistent, so the later
                // changes are tracked and written when the transaction commits.
                session.Save(tcApp);
                tcApp.Applicant = GetLocalValue(app.Applicant, backupRepository.Session, session);
                tcApp.ApplicantAgentContactInfo = app.ApplicantAgentContactInfo;
                tcApp.ApplicantAgentName = app.ApplicantAgentName;
                tcApp.ApplicantAgentPosition = app.ApplicantAgentPosition;
                tcApp.ApplicantType = app.ApplicantType;
                tcApp.Attach = GetStoreDocument(app.Attach, session);
                tcApp.Category = app.Category;
                tcApp.ConsumerClassID = app.ConsumerClassID;
                tcApp.Executor = GetLocalValue(app.Executor, backupRepository.Session, session);
                tcApp.FilingDate = app.FilingDate;
                tcApp.GeneratorsInfo = app.GeneratorsInfo;
                tcApp.IsExecuteComplite = app.IsExecuteComplite;
                tcApp.LoadConditions = app.LoadConditions;
                tcApp.NoActual = app.NoActual;
                tcApp.NoActualDate = app.NoActualDate;
                tcApp.NoContract = app.NoContract;
                tcApp.Notes = app.Notes;
                tcApp.PAdding = app.PAdding;
                tcApp.ParentApplication = GetLocalValue(app.ParentApplication, backupRepository.Session, session);
                tcApp.PerformanceDate = app.PerformanceDate;
                tcApp.Pmax = app.Pmax;
                tcApp.Pmin = app.Pmin;
                tcApp.ProjectBeginDate = app.ProjectBeginDate;
                tcApp.ProjectEndDate = app.ProjectEndDate;
                tcApp.Qmax = app.Qmax;
                tcApp.Qmin = app.Qmin;
                tcApp.RefusalReason = GetLocalValue(app.RefusalReason, backupRepository.Session, session);
                tcApp.RequestedFulfilmentDate = app.RequestedFulfilmentDate;
                tcApp.ShortSpec = app.ShortSpec;
                tcApp.SiteSupplyDate = app.SiteSupplyDate;
                tcApp.Unom = app.Unom;              
               
                // Child rows are rebuilt as new objects that point at tcApp instead of reusing the
                // backup session's objects.
                foreach (TCApplicationInstallation tcai in app.TCApplicationInstallations)
                {
                    TCApplicationInstallation newTcai = new TCApplicationInstallation(tcai.Name,tcApp,tcai.InstallationDate,tcai.InstallationPower,tcai.InstallationCategory);
                    tcApp.TCApplicationInstallations.Add(newTcai);
                }

                foreach (TCApplicationAttachment tcaa in app.TCApplicationAttachments)
                {
                    TCApplicationAttachmentType attType = GetLocalValue(tcaa.TCApplicationAttachmentType, backupRepository.Session, session);
                    TCApplicationAttachment newTcaa = new TCApplicationAttachment(tcApp, attType, tcaa.AttachmentName, tcaa.AttachmentDate, tcaa.AttachmentScan, tcaa.FileExt);
                    tcApp.TCApplicationAttachments.Add(newTcaa);
                }
                   
                foreach (PowerOutlet po in app.PowerOutlets)
                {
                    PowerOutlet newOutlet = new PowerOutlet(tcApp, po.Name, po.Inom, po.Unom);
                    tcApp.PowerOutlets.Add(newOutlet);
                }

                foreach (SpecifiedPower sp in app.SpecifiedPowers)
                {
                    // The composite key pairs the restored application's ID, which equals the
                    // backup ID, with the original item number; for example, backup rows (ID, 1)
                    // and (ID, 2) keep the same keys.
                    SpecifiedPower sPow = new SpecifiedPower(new SpecifiedPowerId(tcApp.TCApplicationID, sp.Id.ItemNum), sp.Description, sp.P, sp.Category, tcApp);
                    tcApp.SpecifiedPowers.Add(sPow);
                }
                   
                // Spec and contract are restored in the same transaction, so a failure in either
                // one rolls back the whole application.
                if (app.Spec != null)
                    tcApp.Spec = GetSpec(session, app.Spec, tcApp);
                if (app.Contract != null)
                    GetContract(session, app.Contract, tcApp);
                t.Commit();
            }
            catch (Exception ex)
            {
                t.Rollback(); 
                // Clear evicts every entity from the target session, not only those from this
                // restore, so anything else loaded there becomes detached.
                session.Clear();
                Program.TCLog.Log("Не получилось сохранить заявку", LogLevel.Error, true, ex);
                return null;
            }
            return tcApp;
        }

        /// <summary>
        /// Restores a spec for an application already in the target; the transaction is begun
        /// through InfoPowerRepository, whose session is the same targetSession passed to GetSpec.
        /// </summary>
        private void btnSpecs_Click(object sender, EventArgs e)
        {
            SpecsDialog dlg = new SpecsDialog();
            dlg.Repository = backupRepository;
            dlg.ShowDialog();
            if (dlg.Selected != null)
            {
                ISession targetSession = Program.InfoPowerRepository.Session;
                Lanrinix.InfoPower.Hibernate.Objects.Spec spec = dlg.Selected;
                Lanrinix.InfoPower.Hibernate.Objects.Spec sp = targetSession.Get<Lanrinix.InfoPower.Hibernate.Objects.Spec>(spec.SpecID);
                if (sp != null)
                {
                    MessageBox.Show("Такое ТУ уже есть в базе");
                    return;
                }

                TCApplication tcApplication = targetSession.Get<TCApplication>(spec.TCApplication.TCApplicationID);
                if (tcApplication == null)
                {
                    MessageBox.Show("Нет соответствующей заявки для ТУ");
                    return;
                }
                Program.InfoPowerRepository.BeginTransaction();
                try
                {
                    GetSpec(targetSession, spec, tcApplication);
                    Program.InfoPowerRepository.CommitTransaction();
                    MessageBox.Show("Успешно сохранили!");
                }
                catch (Exception ex)
                {
                    Program.InfoPowerRepository.RollbackTransaction();
                    Program.TCLog.Log("Не получилось сохранить ТУ", LogLevel.Error, true, ex);

                }
            }
        }

        /// <summary>
        /// Creates the target spec with the backup SpecID, attaches it to tcApplication and saves
        /// it before copying fields, so later assignments are tracked. Save and the WorkType
        /// lookups go through InfoPowerRepository's session, while the document and executor use
        /// the session argument; every caller here passes that same session. It runs inside the
        /// caller's transaction.
        /// </summary>
        private Spec GetSpec(ISession session, Spec spec, TCApplication tcApplication)
        {
            Spec backUpSpec = new Spec(tcApplication, spec.SpecNumber);
            backUpSpec.SpecID = spec.SpecID;
            tcApplication.Spec = backUpSpec;
            Program.InfoPowerRepository.Session.Save(backUpSpec);
            backUpSpec.IssueDate = spec.IssueDate;
            backUpSpec.SigningDate = spec.SigningDate;
            backUpSpec.ExpDate = spec.ExpDate;
            backUpSpec.AdditionalInfo=spec.AdditionalInfo;
            backUpSpec.IsConfirmation=spec.IsConfirmation;
            backUpSpec.IsTemporary=spec.IsTemporary;
            backUpSpec.PowerSource=spec.PowerSource;
            backUpSpec.MainPowerSource=spec.MainPowerSource;
            backUpSpec.ReservePowerSource=spec.ReservePowerSource;
            backUpSpec.PrintAdditionalInfo=spec.PrintAdditionalInfo;
            backUpSpec.TRKSpecNumber=spec.TRKSpecNumber;
            backUpSpec.TRKSpecDate=spec.TRKSpecDate;
            backUpSpec.CheckOrganization=spec.CheckOrganization;
            backUpSpec.FulfilmentDate=spec.FulfilmentDate;
            backUpSpec.DistanceType=spec.DistanceType;
            backUpSpec.StoreDocument = GetStoreDocument(spec.StoreDocument, session);
            // The executor is matched by EmpID in the target; a missing one yields null.
            backUpSpec.Executor = spec.Executor!=null? session.Get<Employee>(spec.Executor.EmpID):null;
            backUpSpec.InnerNote = spec.InnerNote;

            // Items get composite keys made of the restored SpecID and the original item number,
            // and each work type is reloaded from the target by ID.
            foreach (SpecItem si in spec.SpecItems)
            {
                backUpSpec.SpecItems.Add(new SpecItem(new SpecItemId(backUpSpec.SpecID,si.Id.ItemNum),
                    Program.InfoPowerRepository.Session.Get<WorkType>(si.WorkType.WorkTypeID),si.Details,si.ForExecutor,si.ForInvestProgramm,backUpSpec, si.CostType));
            }

             return backUpSpec;    
        }

        /// <summary>
        /// Restores a contract for an application already in the target, within one repository
        /// transaction.
        /// </summary>
        private void btnContracts_Click(object sender, EventArgs e)
        {
            ChooseDialog<ContractsControl, Contract> dlg = new ChooseDialog<ContractsControl, Contract>();
            dlg.Repository = backupRepository;
            dlg.ShowDialog();
            if (dlg.Selected != null)
            {
                ISession targetSession = Program.InfoPowerRepository.Session;
                Contract contract = dlg.Selected;
                Contract testContract = targetSession.Get<Contract>(contract.ContractID);
                if (testContract != null)
                {
                    MessageBox.Show("Такой договор уже есть в базе");
                    return;
                }

                TCApplication tcApplication = targetSession.Get<TCApplication>(contract.TCApplication.TCApplicationID);
                if (tcApplication == null)
                {
                    MessageBox.Show("Нет соответствующей заявки для договора");
                    return;
                }
                Program.InfoPowerRepository.BeginTransaction();
                try
                {
                    GetContract(targetSession, contract, tcApplication);
                    Program.InfoPowerRepository.CommitTransaction();
                    MessageBox.Show("Успешно сохранили!");
                }
                catch (Exception ex)
                {
                    Program.InfoPowerRepository.RollbackTransaction();
                    Program.TCLog.Log("Не получилось сохранить договор", LogLevel.Error, true, ex);

                }

            }
        }

        /// <summary>
        /// Copies a contract into the session under tcApplication with the backup ContractID, saves
        /// it and its document, then copies fields and outgoings. It opens no transaction; callers
        /// supply one.
        /// </summary>
        private static void GetContract(ISession session, Contract contract, TCApplication tcApplication)
        {
            Contract backUpConttract = new Contract(contract.ContractID, tcApplication);

            // Unlike GetStoreDocument, this passes the document type object over from the backup
            // as it is, instead of looking it up in the target.
            if (contract.ContractBinary != null)
            {
                StoreDocument sdOld = contract.ContractBinary;
                backUpConttract.ContractBinary = new StoreDocument(
                    sdOld.DocumentName,
                    sdOld.AddDate,
                    sdOld.Binaries,
                    sdOld.Type
                    );
            }
             
            backUpConttract.ContractNumber = contract.ContractNumber;
            // The contract is saved before its document and before the later assignments, which
            // the session then tracks until commit.
            session.Save(backUpConttract);
            if (backUpConttract.ContractBinary != null)
                session.Save(backUpConttract.ContractBinary);
            tcApplication.Contract = backUpConttract;
            backUpConttract.ConclusionDate = contract.ConclusionDate;
            backUpConttract.Cost = contract.Cost;
            backUpConttract.CompanyPercent = contract.CompanyPercent;
            // Tariff and executor are reloaded from the target by ID; absent ones become null.
            backUpConttract.ConnectionTariff = contract.ConnectionTariff != null ? session.Get<ConnectionTariff>(contract.ConnectionTariff.TariffID) : null;
            backUpConttract.Executor = contract.Executor != null ? session.Get<Employee>(contract.Executor.EmpID) : null;

            // Outgoing payments get composite keys made of the contract ID and the original item
            // number.
            foreach (ContractOutgoing co in contract.ContractOutgoings)
            {
                backUpConttract.ContractOutgoings.Add(new ContractOutgoing(
                    new ContractOutgoingId(backUpConttract.ContractID, co.Id.ItemNum),
                    co.Date, co.PaySize, co.CompanyPart, co.Details, backUpConttract
                    ));
            }
        }


        /// <summary>
        /// Translates an entity from oldSession to session: it takes the entity's identifier in the
        /// old session and loads the object with that identifier from the new one. Null in gives
        /// null out, and an ID missing from the target also gives null, because Get returns null in
        /// that case.
        /// </summary>
        private T GetLocalValue<T>(T value, ISession oldSession, ISession session) where T : class
        {
            if (value != null)
            {
                object id = oldSession.GetIdentifier(value);
                return session.Get<T>(id);
            }
            return default(T);
        }

        /// <summary>
        /// Duplicates a stored document as a new target record with the same name, date and
        /// content, reloads its type from the target by ID, and saves it; a null document gives
        /// null.
        /// </summary>
        private StoreDocument GetStoreDocument(StoreDocument sd, ISession session)
        {
            if (sd == null)
                return null;
            StoreDocument newSd = new StoreDocument(
                        sd.DocumentName,
                        sd.AddDate,
                        sd.Binaries,
                        session.Get<StoreDocumentType>(sd.Type.StoreDocumentTypeID)
                    );
            session.Save(newSd);
            return newSd;
        }


    }
}
