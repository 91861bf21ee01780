/*
 * Tests the backup-restore form against a second PostgreSQL database, whose name is the main
 * database's name plus "_backup". The constructor seeds both databases and starts a 100 ms timer.
 * Its Answer handler fills in the connection dialog, records and closes message boxes, and
 * double-clicks the list row that matches the `choose` field. Restore sets `choose` and then
 * clicks a named button on the form. Each test then checks the recorded message texts in order and
 * queries the main database through a fresh session.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Lanrinix.InfoPower.Hibernate;
using Lanrinix.InfoPower.Hibernate.Objects;
using Lanrinix.InfoPower.TechnologicalConnection;
using Lanrinix.InfoPower.TechnologicalConnection.Forms;
using NHibernate;
using Npgsql;
using Xunit;

namespace TechnologicalConnection.Tests
{
    public class RestoreTests : IDisposable
    {
        /// <summary>
        /// Text of the message box that reports a successful restore.
        /// </summary>
        private const string Saved = "Успешно сохранили!";
        /// <summary>
        /// Static, so the backup repository is opened once and then shared by every test instance,
        /// since xUnit builds a new instance for each test.
        /// </summary>
        private static Repository backup;
        /// <summary>
        /// "R" plus the first eight hex digits of a GUID, e.g. "R3f9a0c12". Suffixes such as "-s",
        /// "-b", "-c", "-o", "-1", "-2" and "-3" name the seeded records, so runs never meet each
        /// other's rows.
        /// </summary>
        private readonly string m = "R" + Guid.NewGuid().ToString("N").Substring(0, 8);
        private readonly string backupConnection;
        /// <summary>
        /// Message-box texts in the order they appeared; tests compare the whole list.
        /// </summary>
        private readonly List<string> messages = new List<string>();
        /// <summary>
        /// A WinForms timer ticks on the UI thread, so it keeps firing while a modal dialog opened
        /// by a button click is pumping messages.
        /// </summary>
        private readonly Timer timer = new Timer { Interval = 100 };
        private readonly BackUpMainForm form;
        /// <summary>
        /// Cell value that Answer looks for in the next list dialog.
        /// </summary>
        private string choose;
        /// <summary>
        /// Text typed into the connection dialog; starts as the backup connection and can be
        /// pointed elsewhere by a test.
        /// </summary>
        private string connection;

        public RestoreTests()
        {
            Program.StartInit();
            // Copies the main connection string and swaps only the database name, e.g. "tc"
            // becomes "tc_backup".
            backupConnection = new NpgsqlConnectionStringBuilder(COMConnector.ConnectionString) { Database = Program.InfoPowerRepository.Session.Connection.Database + "_backup" }.ToString();
            connection = backupConnection;
            if (backup == null)
            {
                backup = new Repository(backupConnection, COMConnector.ServerType);
                backup.Open();
            }
            // Seeding must finish before the form opens, because the form reads from the backup.
            MakeRecords();
            timer.Tick += Answer;
            timer.Start();
            form = new BackUpMainForm();
            form.Show();
            // Chooses the backup database through the connection dialog, so every test starts with
            // it selected.
            Restore("btnChooseBD", null);
        }

        public void Dispose()
        {
            timer.Dispose();
            form.Dispose();
        }

        [Fact]
        public void BuildingIsRestoredWithItsConsumingObjectsAndTheirApplicationsOnlyOnce()
        {
            // The "-b" building, its object, its application, spec and contract exist only in the
            // backup.
            Restore("btnBuildings", m + "-b");
            Assert.Empty(messages);
            using (ISession s = Program.InfoPowerRepository.GetSession())
            {
                Building b = Buildings(s, m + "-b").Single();
                // The flat is set only on the backup copy of the address, so this proves the
                // address extra came across.
                Assert.Equal("пом. 1", ((Address)b.Address).AddressExtra.Flat);
                ConsumingObject co = b.ConsumingObjects.Single();
                Assert.Equal(m + "-b", co.Name);
                Assert.Equal(m + "-b", co.Address.Building);
                AssertRestored(co.TCApplications.Single());
            }

            // A second restore of the same building must be refused and must leave a single
            // building.
            Restore("btnBuildings", m + "-b");
            Assert.Equal(new[] { "Здание с точно таким адресом есть, нельзя востановить." }, messages);
            using (ISession s = Program.InfoPowerRepository.GetSession())
                Assert.Single(Buildings(s, m + "-b"));
        }

        [Fact]
        public void ConsumingObjectIsRestoredIntoItsBuilding()
        {
            // "-c" exists only in the backup but shares the address and building of "-s", which is
            // in both databases, so it must land under the main "-s" building.
            Restore("btnConsumingObjects", m + "-c");
            Assert.Empty(messages);
            using (ISession s = Program.InfoPowerRepository.GetSession())
                Assert.Contains(Buildings(s, m + "-s").Single().ConsumingObjects, c => c.Name == m + "-c");
        }

        [Fact]
        public void ApplicationIsRestoredUnderItsOldIdWithItsSpecAndContractOnlyOnce()
        {
            // The first restore saves; the second is refused as already present.
            Restore("btnApplications", m + "-2");
            Restore("btnApplications", m + "-2");
            Assert.Equal(new[] { Saved, "Такая заявка уже есть" }, messages);
            using (ISession s = Program.InfoPowerRepository.GetSession())
                AssertRestored(App(s, m + "-2"));
        }

        [Fact]
        public void SpecAndContractAreRestoredOnTheirOwn()
        {
            // The spec is restored twice, the second time refused, then the contract on its own.
            Restore("btnSpecs", m + "-3");
            Restore("btnSpecs", m + "-3");
            Restore("btnContracts", m + "-3");
            Assert.Equal(new[] { Saved, "Такое ТУ уже есть в базе", Saved }, messages);
            using (ISession s = Program.InfoPowerRepository.GetSession())
            {
                TCApplication app = App(s, m + "-3");
                Assert.Equal("Работа " + m, app.Spec.SpecItems.Single().Details);
                Assert.Equal(700m, app.Contract.ContractOutgoings.Single().PaySize);
            }
        }

        [Fact]
        public void AFailedRestoreLeavesNothingBehindForTheNext()
        {
            // Puts a spec for "-3" into the main database under the id of the backup's "-2" spec,
            // so the spec restore and application restore that follow are expected to fail.
            using (ISession s = Program.InfoPowerRepository.GetSession())
            using (ISession b = backup.GetSession())
            using (ITransaction t = s.BeginTransaction())
            {
                s.Save(new Spec(App(s, m + "-3"), m) { SpecID = App(b, m + "-2").Spec.SpecID });
                t.Commit();
            }
            Restore("btnSpecs", m + "-3");
            Restore("btnApplications", m + "-2");
            // The program runs the restore tool in a process of its own; here the main program's user and owner go back into the cleared session.
            Program.InfoPowerRepository.Session.Lock(Program.OwnerOrganization, LockMode.None);
            Program.LoadUser(Environment.UserName);
            // The contract restore after two failures must still save, so nothing from the failed
            // attempts may stay pending.
            Restore("btnContracts", m + "-3");
            Assert.StartsWith("Не получилось сохранить ТУ", messages[0]);
            Assert.StartsWith("Не получилось сохранить заявку", messages[1]);
            Assert.Equal(Saved, messages[2]);
        }

        [Fact]
        public void AfterADatabaseThatCannotBeOpenedTheRightOneIsChosen()
        {
            // Points the connection dialog at a database named "tc_nosuch" for the first choice
            // only.
            connection = new NpgsqlConnectionStringBuilder(backupConnection) { Database = "tc_nosuch" }.ToString();
            Restore("btnChooseBD", null);
            connection = backupConnection;
            Restore("btnChooseBD", null);
            Restore("btnApplications", m + "-2");
            // Only the failed open and the later save produce messages; choosing the right
            // database adds none.
            Assert.Equal(2, messages.Count);
            Assert.StartsWith("Скорее всего база устарела, надо пропатчить", messages[0]);
            Assert.Equal(Saved, messages[1]);
        }

        [Fact]
        public void RecordsAlreadyThereOrWithoutTheirParentAreRefused()
        {
            // "-s" and "-1" are in both databases and must be refused as duplicates. The "-o"
            // records follow, and they exist only in the backup, so each one lacks its parent in
            // the main database.
            Restore("btnBuildings", m + "-s");
            Restore("btnConsumingObjects", m + "-s");
            Restore("btnApplications", m + "-1");
            Restore("btnSpecs", m + "-1");
            Restore("btnContracts", m + "-1");
            Restore("btnConsumingObjects", m + "-o");
            Restore("btnApplications", m + "-o");
            Restore("btnSpecs", m + "-o");
            Restore("btnContracts", m + "-o");
            Assert.Equal(new[] { "Такой объект уже есть", "Такой объект уже есть", "Такая заявка уже есть", "Такое ТУ уже есть в базе",
                "Такой договор уже есть в базе", "Нет соответствующего здания", "Нет соответствующего объекта электроснабжения!",
                "Нет соответствующей заявки для ТУ", "Нет соответствующей заявки для договора" }, messages);
            // The refused "-o" object must not have been saved.
            using (ISession s = Program.InfoPowerRepository.GetSession())
                Assert.Empty(s.QueryOver<ConsumingObject>().Where(c => c.Name == m + "-o").List());
        }

        /// <summary>
        /// Checks that a restored application keeps the backup's id for the same number and carries
        /// the category, outlet, spec item and contract that App and SpecAndContract seeded.
        /// </summary>
        private void AssertRestored(TCApplication app)
        {
            using (ISession s = backup.GetSession())
                Assert.Equal(App(s, app.TCApplicationNumber).TCApplicationID, app.TCApplicationID);
            Assert.Equal(ConsumerCategories.Legal, app.ConsumerClassID);
            Assert.Equal("Ввод " + m, app.PowerOutlets.Single().Name);
            Assert.Equal("Работа " + m, app.Spec.SpecItems.Single().Details);
            Assert.Equal(app.TCApplicationNumber, app.Contract.ContractNumber);
            Assert.Equal(700m, app.Contract.ContractOutgoings.Single().PaySize);
        }

        /// <summary>
        /// `choose` is set before the click, because the click can open a modal dialog that Answer
        /// handles while PerformClick has not yet returned.
        /// </summary>
        private void Restore(string button, string text)
        {
            choose = text;
            ((Button)form.Controls.Find(button, true)[0]).PerformClick();
        }

        /// <summary>
        /// Runs on every timer tick. Open forms are copied to an array first, because closing a
        /// form changes Application.OpenForms during the loop.
        /// </summary>
        private void Answer(object sender, EventArgs e)
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
            {
                Control[] grids = f.Controls.Find("dgvList", true);
                // Connection dialog: types `connection` into its first text box and accepts.
                if (f is ConString.frm_connect)
                {
                    f.Controls.OfType<TextBox>().First().Text = connection;
                    f.AcceptButton.PerformClick();
                }
                else if (f.GetType().Name == "MessageBoxForm")
                {
                    messages.Add(Ui.MessageText(f));
                    f.Close();
                }
                else if (f.Modal && grids.Length > 0)
                {
                    DataGridView grid = (DataGridView)grids[0];
                    DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().FirstOrDefault(r => r.Cells.Cast<DataGridViewCell>().Any(c => choose.Equals(c.Value)));
                    if (row == null)
                        f.Close();
                    else
                    {
                        // Makes the row current, then calls the grid's non-public
                        // OnCellDoubleClick by reflection, which raises CellDoubleClick just as a
                        // user double-click would.
                        grid.CurrentCell = row.Cells[0];
                        typeof(DataGridView).GetMethod("OnCellDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance)
                            .Invoke(grid, new object[] { new DataGridViewCellEventArgs(0, row.Index) });
                    }
                }
            }
        }

        /// <summary>
        /// Finds buildings by the house text of their address, through an alias join on Address.
        /// </summary>
        private static IList<Building> Buildings(ISession s, string house)
        {
            return s.CreateCriteria<Building>().CreateAlias("Address", "a").Add(NHibernate.Criterion.Restrictions.Eq("a.Building", house)).List<Building>();
        }

        /// <summary>
        /// Returns null when no application has the number and throws when more than one has it.
        /// </summary>
        private static TCApplication App(ISession s, string number)
        {
            return s.QueryOver<TCApplication>().Where(a => a.TCApplicationNumber == number).SingleOrDefault();
        }

        // Both databases get the same records under the same ids (the state the backup was taken in); then the backup alone gets more.
        private void MakeRecords()
        {
            using (ISession s = Program.InfoPowerRepository.GetSession())
            using (ISession b = backup.GetSession())
            {
                // Advances every sequence in both databases and sets both to the larger value. For
                // example, main 40 and backup 55 both become 55, so the next id in each is 56.
                // Because the shared records are then saved in the same order, they get the same
                // ids in both databases.
                foreach (string seq in s.CreateSQLQuery("select sequencename from pg_sequences").List<string>())
                {
                    string next = "select nextval('" + seq + "')";
                    long value = Math.Max(s.CreateSQLQuery(next).UniqueResult<long>(), b.CreateSQLQuery(next).UniqueResult<long>());
                    s.CreateSQLQuery("select setval('" + seq + "', " + value + ")").UniqueResult();
                    b.CreateSQLQuery("select setval('" + seq + "', " + value + ")").UniqueResult();
                }
                TCApplication app3;
                // The main database gets only the shared records, with no spec or contract for
                // "-3".
                using (ITransaction t = s.BeginTransaction())
                {
                    Shared(s, out app3);
                    t.Commit();
                }
                using (ITransaction t = b.BeginTransaction())
                {
                    // The backup repeats the shared records and then adds its own: a spec and
                    // contract for "-3", and the "-o" chain. It also adds the "-b" chain with a
                    // flat, the "-c" object under the "-s" building, and application "-2" with its
                    // spec and contract.
                    ConsumingObject co = Shared(b, out app3);
                    SpecAndContract(b, app3);
                    SpecAndContract(b, App(b, Chain(b, m + "-o"), m + "-o"));
                    ConsumingObject buildingObject = Chain(b, m + "-b");
                    buildingObject.Address.AddressExtra = new AddressExtra { Flat = "пом. 1" };
                    SpecAndContract(b, App(b, buildingObject, m + "-b"));
                    b.Save(new ConsumingObject { Name = m + "-c", Address = co.Address, Building = co.Building });
                    SpecAndContract(b, App(b, co, m + "-2"));
                    t.Commit();
                }
            }
        }

        /// <summary>
        /// Saves object "-s" with its building, then application "-1" with a spec and contract,
        /// then a bare application "-3". Changing this order changes the ids that the two databases
        /// must share.
        /// </summary>
        private ConsumingObject Shared(ISession s, out TCApplication app3)
        {
            ConsumingObject co = Chain(s, m + "-s");
            SpecAndContract(s, App(s, co, m + "-1"));
            app3 = App(s, co, m + "-3");
            return co;
        }

        /// <summary>
        /// Saves a new building and object on one address, with Locality 1, Street 1 and the name
        /// as the house text. The building is saved before the object that refers to it.
        /// </summary>
        private static ConsumingObject Chain(ISession s, string name)
        {
            Address address = new Address { Localition = s.Get<Locality>(1), Street = s.Get<Street>(1), Building = name };
            ConsumingObject co = new ConsumingObject { Name = name, Address = address, Building = new Building { Address = address } };
            s.Save(co.Building);
            s.Save(co);
            return co;
        }

        /// <summary>
        /// Saves an application with cause 1, the Legal category and one outlet named "Ввод " plus
        /// the run prefix.
        /// </summary>
        private TCApplication App(ISession s, ConsumingObject co, string number)
        {
            TCApplication app = new TCApplication(co, s.Get<TCApplicationCause>(1), number) { ConsumerClassID = ConsumerCategories.Legal };
            app.PowerOutlets.Add(new PowerOutlet(app, "Ввод " + m, 100, 0.4));
            s.Save(app);
            return app;
        }

        /// <summary>
        /// Saves a spec numbered like the application, with one work-type-1 item. It then saves a
        /// contract with the same number, costing 700, with one outgoing of 700.
        /// </summary>
        private void SpecAndContract(ISession s, TCApplication app)
        {
            Spec spec = new Spec(app, app.TCApplicationNumber);
            SpecItem item = (SpecItem)spec.AddItem(typeof(SpecItem), 1);
            item.WorkType = s.Get<WorkType>(1);
            item.Details = "Работа " + m;
            s.Save(spec);
            Contract contract = new Contract { TCApplication = app, ContractNumber = app.TCApplicationNumber, Cost = 700m };
            ((ContractOutgoing)contract.AddItem(typeof(ContractOutgoing), 1)).PaySize = 700m;
            s.Save(contract);
        }
    }
}
