/*
 * Checks that the NHibernate mappings agree with the PostgreSQL schema, and that an application
 * graph survives a save-and-reload round trip. The graph covers the address, building,
 * organization with an executive, individual, spec with parameters, contract payments, act and
 * PIR/SMR record. The graph is saved in one transaction and read in a second session, so every
 * assertion reflects what the database returned.
 */
using System;
using System.Linq;
using Lanrinix.InfoPower.Hibernate.Objects;
using Lanrinix.InfoPower.TechnologicalConnection;
using NHibernate;
using NHibernate.Tool.hbm2ddl;
using Xunit;

namespace TechnologicalConnection.Tests
{
    public class ModelTests
    {
        public ModelTests()
        {
            Program.StartInit();
        }

        [Fact]
        public void MappingsAgreeWithTheSchema()
        {
            NHibernate.Cfg.Configuration cfg = new NHibernate.Cfg.Configuration();
            // A fresh Configuration, separate from the repository's, set to the PostgreSQL
            // dialect, the Npgsql driver and COMConnector's connection string.
            cfg.SetProperty(NHibernate.Cfg.Environment.Dialect, typeof(NHibernate.Dialect.PostgreSQL83Dialect).AssemblyQualifiedName);
            cfg.SetProperty(NHibernate.Cfg.Environment.ConnectionDriver, typeof(NHibernate.Driver.NpgsqlDriver).AssemblyQualifiedName);
            cfg.SetProperty(NHibernate.Cfg.Environment.ConnectionString, COMConnector.ConnectionString);
            // Loads every mapping embedded in the assembly that holds TCApplication;
            // SchemaValidator throws when a mapped table or column is absent or mismatched.
            cfg.AddAssembly(typeof(TCApplication).Assembly);
            new SchemaValidator(cfg).Validate();
        }

        [Fact]
        public void AnApplicationWithAllItsRecordsIsSavedAndReloaded()
        {
            int appId;
            using (ISession s = Program.InfoPowerRepository.GetSession())
            using (ITransaction t = s.BeginTransaction())
            {
                // Locality, street and work type rows with ID 1 and employee 2 must already exist
                // in the database.
                Address address = new Address { Localition = s.Get<Locality>(1), Street = s.Get<Street>(1), Building = "7" };
                Building building = new Building { Address = address };
                ConsumingObject co = new ConsumingObject { Name = "Жилой дом", Address = address, Building = building, Category = 3 };
                Organization org = new Organization { Name = "ООО «Ромашка»", LongName = "Общество «Ромашка»" };
                org.Employees.Add(new Employee(org, "Сидоров Семён Семёнович") { Position = "Директор", IsExecutive = true });
                Individual person = new Individual { Name = "Кузнецов Олег Петрович", PassportNumber = "6900 123456" };
                // The building and the consuming object that references it are saved explicitly in
                // that order.
                s.Save(building);
                s.Save(co);
                s.Save(org);
                s.Save(person);

                TCApplication app = new TCApplication(co, s.Get<TCApplicationCause>(1), "T-1-" + Guid.NewGuid().ToString("N").Substring(0, 8));
                app.ConsumerClassID = ConsumerCategories.Legal;
                app.LegalEntity = org;
                // Applicant is the single executive, the employee added with IsExecutive set,
                // which is checked again after reload.
                app.Applicant = org.Executives.Single();
                app.PowerOutlets.Add(new PowerOutlet(app, "Ввод 1", 100, 0.4));
                app.AddItem(typeof(SpecifiedPower), 1);
                s.Save(app);

                Spec spec = new Spec(app, "ТУ-" + app.TCApplicationNumber);
                SpecItem item = (SpecItem)spec.AddItem(typeof(SpecItem), 1);
                item.WorkType = s.Get<WorkType>(1);
                // One parameter for each of the work type's parameters, valued "v" plus its
                // number, so parameter 0 reads back as "v0".
                foreach (WorkTypeParam p in item.WorkType.WorkTypeParams)
                    item.SpecItemParams.Add(new SpecItemParam { Id = new SpecItemParamId(item, p), ParamValue = "v" + p.Id.ParamNum });
                s.Save(spec);

                Contract contract = new Contract { TCApplication = app, ContractNumber = "Д-" + app.TCApplicationNumber, Cost = 1000m };
                ((ContractOutgoing)contract.AddItem(typeof(ContractOutgoing), 1)).PaySize = 600m;
                ((ContractOutgoing)contract.AddItem(typeof(ContractOutgoing), 2)).PaySize = 400m;
                s.Save(contract);
                s.Save(new Act(app));
                // The PIR/SMR record shares the application's ID as its key, which is how the
                // second session finds it.
                PIRAndSMR pir = new PIRAndSMR(app.TCApplicationID, app) { ProjectNumber = "П-1" };
                pir.SMRWorksExecutors.Add(new WorksToExecutor(s.Get<Employee>(2)));
                s.Save(pir);
                t.Commit();
                // Read after commit, once the session has assigned the ID.
                appId = app.TCApplicationID;
            }

            // A new session, so nothing comes from the first session's cache.
            using (ISession s = Program.InfoPowerRepository.GetSession())
            {
                TCApplication app = s.Get<TCApplication>(appId);
                Assert.Equal("Жилой дом", app.ConsumingObject.Name);
                Assert.Equal("7", app.ConsumingObject.Building.Address.Building);
                Assert.Equal("Сидоров Семён Семёнович", ((Organization)app.LegalEntity).Executives.Single().FullName);
                Assert.Single(app.PowerOutlets);
                Assert.Single(app.SpecifiedPowers);
                Assert.Equal(app.Spec.SpecItems.Single().WorkType.WorkTypeParams.Count, app.Spec.SpecItems.Single().SpecItemParams.Count);
                Assert.Equal("v0", app.Spec.SpecItems.Single().ParamByItemNum(0).ParamValue);
                Assert.Equal(1000m, app.Contract.PaySum);
                Assert.Equal(TCContractState.Payed, app.Contract.PayState);
                Assert.NotNull(app.Act);
                Assert.Equal("П-1", s.Get<PIRAndSMR>(appId).ProjectNumber);
                Assert.Single(s.Get<PIRAndSMR>(appId).SMRWorksExecutors);
                Assert.Equal("Кузнецов Олег Петрович", s.QueryOver<Individual>().Where(i => i.PassportNumber == "6900 123456").List().First().Name);
            }
        }
    }
}
