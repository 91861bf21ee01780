/*
 * Drives the contract and application forms end to end against the live repository. Each test
 * creates its own records through NHibernate, opens real WinForms windows, sets controls found by
 * name and clicks buttons. It then reloads the stored Contract in a fresh session to check what
 * was saved. A WinForms timer started in the constructor runs Answer on the UI thread every 100
 * ms, so message boxes and the contract search dialog that would block a click get answered while
 * their modal loop pumps messages. Their texts collect in messages for assertions, and Dispose
 * stops the timer before closing every form opened through Open.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DocumentFormat.OpenXml.Packaging;
using Lanrinix.InfoPower.Hibernate.Objects;
using Lanrinix.InfoPower.TechnologicalConnection;
using Lanrinix.InfoPower.TechnologicalConnection.Dialogs;
using Lanrinix.InfoPower.TechnologicalConnection.Forms;
using NHibernate;
using NHibernate.Criterion;
using Xunit;
using Paragraph = DocumentFormat.OpenXml.Wordprocessing.Paragraph;
using Text = DocumentFormat.OpenXml.Wordprocessing.Text;

namespace TechnologicalConnection.Tests
{
    /// <summary>
    /// xUnit builds a new instance for each test and disposes it afterwards, so the marker, the
    /// collected messages, the timer and the open forms all belong to one test.
    /// </summary>
    public class ContractFormTests : IDisposable
    {
        /// <summary>
        /// A random marker of "K" plus 8 hex digits, used as the application number, the object
        /// name and some contract numbers. It lets lookups by number find only this test's rows
        /// even though the database keeps data from earlier runs.
        /// </summary>
        private readonly string m = "K" + Guid.NewGuid().ToString("N").Substring(0, 8);
        /// <summary>
        /// Texts of the message boxes Answer has closed, in the order seen. Tests assert on
        /// Single() or Empty(), so an unexpected extra box fails them.
        /// </summary>
        private readonly List<string> messages = new List<string>();
        /// <summary>
        /// This is a WinForms timer, so its Tick runs on the UI thread and only while messages are
        /// pumped: inside DoEvents or inside the modal loop of a message box or dialog opened by a
        /// click.
        /// </summary>
        private readonly Timer timer = new Timer { Interval = 100 };
        /// <summary>
        /// Forms shown through Open, closed in Dispose so windows do not pile up across tests.
        /// </summary>
        private readonly List<Form> forms = new List<Form>();
        /// <summary>
        /// Contract number that Answer types into the contract search dialog. It is null unless a
        /// test sets it before the click that opens the dialog.
        /// </summary>
        private string chosenNumber;

        /// <summary>
        /// Initialises the application before any form or repository call, then starts answering
        /// modal windows.
        /// </summary>
        public ContractFormTests()
        {
            Program.StartInit();
            timer.Tick += Answer;
            timer.Start();
        }

        /// <summary>
        /// The timer is disposed first so no Tick fires while the forms are closing.
        /// </summary>
        public void Dispose()
        {
            timer.Dispose();
            foreach (Form form in forms)
                form.Close();
        }

        /// <summary>
        /// Worked numbers: power 40 with tariff 2 gives 15000 + 1200 × 40 = 63000. At 30 % the
        /// payments 20000 and 5000 give company parts 6000 and 1500, totals 25000 and 7500.
        /// </summary>
        [Fact]
        public void NewContractGetsANumberTheTariffCostAndPaymentsAndIsReopenedAsSaved()
        {
            // Power 40, no spec; the application is committed before the form loads it.
            TCApplication app = NewApplication(40, false);
            ContractForm form = Open(new ContractForm(app));
            string number = Ui.Get<TextBox>(form, "txtTCContractNumber").Text;
            // A new contract's number starts with today's date in yyyy-MM-dd- form.
            Assert.StartsWith(DateTime.Now.ToString("yyyy-MM-dd-"), number);
            // Switches to the second tab so the payment grid and percent field are created and
            // visible before they are edited.
            Ui.Get<TabControl>(form, "tabControl1").SelectedIndex = 1;
            // The percent must be set before the payments are entered, because each row's company
            // part is computed when its sum is committed.
            Ui.Get<NumericUpDown>(form, "numCompanyPercent").Value = 30;
            Tariff(form, 2);
            Assert.Equal(63000m, Ui.Get<NumericUpDown>(form, "numRubly").Value);

            DataGridView payments = Ui.Get<DataGridView>(form, "dgvTCContractOutgoings");
            Pay(payments, "20000");
            Pay(payments, "5000");
            // Row 0 is the first payment, 20000 × 30 %.
            Assert.Equal(6000m, payments["CompanyPart", 0].Value);
            Assert.Equal("25000", Ui.Get<TextBox>(form, "textPaySum").Text);
            Assert.Equal("7500", Ui.Get<TextBox>(form, "textCompanyPart").Text);
            Ui.Click(form, "btnSave");

            Contract saved = StoredContract(app);
            Assert.Equal(number, saved.ContractNumber);
            Assert.Equal(63000m, saved.Cost);
            Assert.Equal(30, saved.CompanyPercent);
            Assert.Equal(2, saved.ConnectionTariff.TariffID);
            // Payment order in the stored set is not fixed, so the company parts are sorted before
            // comparing.
            Assert.Equal(new[] { 1500m, 6000m }, saved.ContractOutgoings.Select(o => o.CompanyPart.Value).OrderBy(p => p));
            // Reopening by id loads the contract from the database instead of reusing the edited
            // object. The save button stays disabled until something changes, and the paid sum
            // comes back as a decimal with two places.
            form = Open(new ContractForm(saved.ContractID));
            Assert.Equal(63000m, Ui.Get<NumericUpDown>(form, "numRubly").Value);
            Assert.Equal(25000.00m.ToString(), Ui.Get<TextBox>(form, "textPaySum").Text);
            Assert.False(Ui.Get<Button>(form, "btnSave").Enabled);
        }

        /// <summary>
        /// The form must not propose a number already in use; typing one in anyway raises a Yes/No
        /// question, and Answer clicks Yes.
        /// </summary>
        [Fact]
        public void TheNumberSkipsOneInUseAndADuplicateIsAskedAboutWhereYesGivesANewNumber()
        {
            string next;
            using (ISession s = Program.InfoPowerRepository.GetSession())
            {
                // Counts contracts concluded today or tomorrow. For example, 3 such rows make next
                // end in "-04", the number the form would likely try first.
                int today = s.CreateCriteria(typeof(Contract)).SetProjection(Projections.RowCount())
                    .Add(Restrictions.Between("ConclusionDate", DateTime.Today, DateTime.Today.AddDays(1))).UniqueResult<int>();
                next = DateTime.Now.ToString("yyyy-MM-dd-") + (today + 1).ToString("D2");
            }
            // That number is taken by a contract dated yesterday, so it does not change today's
            // count.
            NewContract(NewApplication(12, false), next, null);

            ContractForm form = Open(new ContractForm(NewApplication(12, false)));
            // The form skips the taken number instead of proposing it.
            Assert.NotEqual(next, Ui.Get<TextBox>(form, "txtTCContractNumber").Text);
            Ui.Get<TextBox>(form, "txtTCContractNumber").Text = next;
            Ui.Click(form, "btnSave");

            // Only one message box may appear: the duplicate-number question.
            Assert.StartsWith("Договор с заданным номером уже существует", messages.Single());
            // After Yes the edited contract holds a fresh number, and the text box shows the same
            // value.
            Assert.NotEqual(next, form.EditObject.ContractNumber);
            Assert.Equal(form.EditObject.ContractNumber, Ui.Get<TextBox>(form, "txtTCContractNumber").Text);
        }

        /// <summary>
        /// Tariff 2 at power 12 gives 15000 + 1200 × 12 = 29400.
        /// </summary>
        [Fact]
        public void TheTariffGivesItsRateTimesThePowerPlusItsFixedPartOnlyWhileNoCostIsSet()
        {
            ContractForm form = Open(new ContractForm(NewApplication(12, false)));
            NumericUpDown rubles = Ui.Get<NumericUpDown>(form, "numRubly");
            Tariff(form, 2);
            Assert.Equal(15000m + 1200m * 12, rubles.Value);
            // Choosing another tariff leaves the existing cost unchanged.
            Tariff(form, 1);
            Assert.Equal(15000m + 1200m * 12, rubles.Value);

            // With no power on the application the tariff does not produce a cost, so it stays 0.
            form = Open(new ContractForm(NewApplication(null, false)));
            Tariff(form, 2);
            Assert.Equal(0m, Ui.Get<NumericUpDown>(form, "numRubly").Value);
        }

        /// <summary>
        /// The generated Word text must hold the contract body, application data and the spec
        /// placed as addon 1 before the order section.
        /// </summary>
        [Fact]
        public void ContractTextHoldsTheContractTheApplicationAndTheSpecAsAddon1()
        {
            TCApplication app = NewApplication(40, true);
            Contract contract = NewContract(app, m, null);
            ContractForm form = Open(new ContractForm(contract.ContractID));

            // Generating the text happens on the form; btnSave then writes it to the database so
            // StoredContract can read it back.
            Ui.Click(form, "btnSaveContract");
            Ui.Click(form, "btnSave");

            List<string> lines = Read(StoredContract(app).ContractBinary.Binaries);
            Assert.Contains("ДОГОВОР № " + m, lines);
            Assert.Contains("1.2. Энергопринимающие устройства Заявителя расположены по адресу: г. Северск, пр. Мира, 4.", lines);
            Assert.Contains(lines, l => l.StartsWith("3.1. Размер платы за технологическое присоединение определяется по стандартизированным"));
            Assert.Contains("Максимальная мощность: 40 кВт.", lines);
            Assert.Contains(lines, l => l.Contains("составляет 63000 руб. 00 коп."));
            // The filing date comes from NewApplication and is formatted with the current
            // culture's short date.
            Assert.Contains("Основание: заявка № " + m + " от " + new DateTime(2024, 5, 6).ToShortDateString() + ".", lines);
            int addon = lines.IndexOf("ТЕХНИЧЕСКИЕ УСЛОВИЯ № ТУ-" + m);
            // The spec heading must lie after the addon 1 title and before the order heading.
            // IndexOf returns -1 for a missing line, which also fails the check.
            Assert.True(lines.IndexOf("Приложение № 1. Технические условия") < addon && addon < lines.IndexOf("ЗАКАЗ"));
            Assert.Contains("Заменить трансформатор на ТП-15 на трансформатор мощностью 400 кВА", lines);

            // Once the text exists, the button caption switches from creating to saving the text.
            Assert.Equal("Сохранить текст договора", Ui.Get<Button>(form, "btnSaveContract").Text);
            // Saving again must not warn, and must not append a second spec: its heading appears
            // exactly once.
            Ui.Click(form, "btnSaveContract");
            Assert.Empty(messages);
            Assert.Single(Read(form.EditObject.ContractBinary.Binaries), "ТЕХНИЧЕСКИЕ УСЛОВИЯ № ТУ-" + m);
        }

        /// <summary>
        /// A stored .doc is opened in an external file; saving the edit reads that file back into
        /// the record.
        /// </summary>
        [Fact]
        public void OpenedContractTextEditedOutsideIsStoredIntoTheRecord()
        {
            TCApplication app = NewApplication(12, false);
            NewContract(app, m, File.ReadAllBytes("Templates/TCAppSheets/Заказ.doc"));
            ContractForm form = Open(new ContractForm(StoredContract(app).ContractID));

            Ui.Click(form, "btnOpenContract");
            // The path of the opened file is kept in a private field, so reflection reads it in
            // order to overwrite the file.
            string opened = (string)typeof(ContractForm).GetField("openContractPath", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
            Assert.EndsWith("Договор №" + m + ".doc", opened);
            byte[] edited = File.ReadAllBytes("Templates/TCAppSheets/Заказ_свыше550.doc");
            // Replacing the bytes with another template makes the edit detectable in the stored
            // record.
            File.WriteAllBytes(opened, edited);
            // An exclusive handle (FileShare.None) makes the form's read fail, which must raise
            // the cannot-read message and not crash.
            using (new FileStream(opened, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
                Ui.Click(form, "btnSaveEdit");
            Assert.StartsWith("Не удалось прочитать договор!", messages.Single());
            messages.Clear();
            // With the handle released the same click succeeds without any message.
            Ui.Click(form, "btnSaveEdit");

            Assert.Empty(messages);
            Assert.Equal(edited, StoredContract(app).ContractBinary.Binaries);
        }

        /// <summary>
        /// Deleting the text and saving clears the stored bytes and returns the buttons to their
        /// no-text state.
        /// </summary>
        [Fact]
        public void DeletingTheContractTextRemovesTheStoredDocument()
        {
            TCApplication app = NewApplication(12, false);
            NewContract(app, m, File.ReadAllBytes("Templates/TCAppSheets/Заказ.doc"));
            ContractForm form = Open(new ContractForm(StoredContract(app).ContractID));
            Assert.True(Ui.Get<Button>(form, "btnOpenContract").Enabled);

            // The removal is only stored by the following btnSave.
            Ui.Click(form, "btnDeleteContractText");
            Ui.Click(form, "btnSave");

            Assert.False(Ui.Get<Button>(form, "btnOpenContract").Enabled);
            Assert.Equal("Создать текст договора", Ui.Get<Button>(form, "btnSaveContract").Text);
            Assert.Null(StoredContract(app).ContractBinary.Binaries);
        }

        /// <summary>
        /// Choosing a contract that belongs to another application reassigns it to the current one.
        /// </summary>
        [Fact]
        public void AnExistingContractChosenInTheApplicationMovesToIt()
        {
            TCApplication owner = NewApplication(12, false);
            NewContract(owner, m, null);
            TCApplication app = NewApplication(12, false);
            TCApplicationForm form = Open(new TCApplicationForm(app.TCApplicationID));
            // The spec tab is selected first so btnChangeContract exists and is reachable.
            form.SelectTab = "tpSpec";
            // Answer reads this when the contract dialog appears, searches by it and double-clicks
            // the first result.
            chosenNumber = m;

            Ui.Click(form, "btnChangeContract");
            Assert.Equal(m, Ui.Get<TextBox>(form, "txtTCContract_TCContractNumber").Text);
            Ui.Click(form, "btnSave");

            // Looked up by number, because the contract left its original application.
            Assert.Equal(app.TCApplicationID, StoredContract(m).TCApplication.TCApplicationID);
        }

        /// <summary>
        /// Selects the tariff whose TariffID matches. Single throws if the combo holds no such item
        /// or more than one, and setting SelectedItem raises the form's selection handlers as a
        /// user choice would.
        /// </summary>
        private void Tariff(ContractForm form, int id)
        {
            ComboBox combo = Ui.Get<ComboBox>(form, "comboTariff");
            combo.SelectedItem = combo.Items.OfType<ConnectionTariff>().Single(t => t.TariffID == id);
        }

        /// <summary>
        /// Enters one payment as a user would: edit the PaySize cell of the new row, commit it,
        /// then pump messages so the grid adds the row and the form recomputes its totals.
        /// </summary>
        private static void Pay(DataGridView grid, string sum)
        {
            // NewRowIndex is the blank row at the end, so each call adds a row instead of
            // overwriting one.
            grid.CurrentCell = grid.Rows[grid.NewRowIndex].Cells["PaySize"];
            // Passing true selects all text in the editor, so the assigned sum replaces any
            // content.
            grid.BeginEdit(true);
            grid.EditingControl.Text = sum;
            // EndEdit commits the cell value; without it the sum never reaches the row or the
            // totals.
            grid.EndEdit();
            Application.DoEvents();
        }

        /// <summary>
        /// Opens the .docx bytes read-only and returns each body paragraph's text. The Text runs
        /// are concatenated because Word can split one visible line across several runs, which
        /// would defeat exact line matches.
        /// </summary>
        private static List<string> Read(byte[] document)
        {
            using (MemoryStream stream = new MemoryStream(document))
            using (WordprocessingDocument doc = WordprocessingDocument.Open(stream, false))
                return doc.MainDocumentPart.Document.Body.Descendants<Paragraph>().Select(p => string.Concat(p.Descendants<Text>().Select(x => x.Text))).ToList();
        }

        /// <summary>
        /// Creates and commits a consuming object, an individual applicant and an application
        /// numbered with the marker. A null pmax leaves the power unset.
        /// </summary>
        private TCApplication NewApplication(double? pmax, bool withSpec)
        {
            using (ISession s = Program.InfoPowerRepository.GetSession())
            using (ITransaction t = s.BeginTransaction())
            {
                // Ids 1, 3 and 2 refer to existing reference rows; the address text checked in the
                // contract test is built from them.
                Address address = new Address { Localition = s.Get<Locality>(1), Street = s.Get<Street>(3), Building = "4" };
                ConsumingObject co = new ConsumingObject { Name = m, Category = 3, Address = address, Type = s.Get<ConsumingObjectType>(2) };
                s.Save(co);
                Individual applicant = new Individual { Name = "Соколов " + m };
                s.Save(applicant);
                TCApplication app = new TCApplication(co, s.Get<TCApplicationCause>(1), m)
                {
                    ConsumerClassID = ConsumerCategories.Domestic,
                    LegalEntity = applicant,
                    FilingDate = new DateTime(2024, 5, 6),
                    Pmax = pmax
                };
                if (withSpec)
                {
                    // The spec gets one item of work type 3 done by the executor. Parameter 0 gets
                    // "400" and every other parameter "102".
                    app.Spec = new Spec(app, "ТУ-" + m) { IssueDate = new DateTime(2024, 5, 20) };
                    SpecItem item = (SpecItem)app.Spec.AddItem(typeof(SpecItem), 1);
                    item.WorkType = s.Get<WorkType>(3);
                    item.ForExecutor = true;
                    foreach (WorkTypeParam p in item.WorkType.WorkTypeParams)
                        item.SpecItemParams.Add(new SpecItemParam { Id = new SpecItemParamId(item, p), ParamValue = p.Id.ParamNum == 0 ? "400" : "102" });
                }
                // The application is saved before its spec, and the spec is saved explicitly
                // inside the same transaction.
                s.Save(app);
                if (withSpec)
                    s.Save(app.Spec);
                t.Commit();
                return app;
            }
        }

        /// <summary>
        /// Stores a contract for the application with a fixed cost of 63000, dated yesterday. When
        /// text is given it is attached as the contract document named after the number.
        /// </summary>
        private Contract NewContract(TCApplication app, string number, byte[] text)
        {
            using (ISession s = Program.InfoPowerRepository.GetSession())
            using (ITransaction t = s.BeginTransaction())
            {
                // The application is loaded in this session so the contract references a
                // persistent instance, not the detached one passed in.
                Contract contract = new Contract { TCApplication = s.Get<TCApplication>(app.TCApplicationID), ContractNumber = number, ConclusionDate = DateTime.Today.AddDays(-1), Cost = 63000 };
                if (text != null)
                    contract.ContractBinary = new StoreDocument("Договор №" + number + ".doc", DateTime.Now, text, StoreDocumentType.ContractBinary);
                s.Save(contract);
                t.Commit();
                return contract;
            }
        }

        /// <summary>
        /// Loads the single contract of an application; UniqueResult throws if more than one
        /// matches.
        /// </summary>
        private static Contract StoredContract(TCApplication app)
        {
            using (ISession s = Program.InfoPowerRepository.GetSession())
            {
                Contract contract = s.CreateCriteria(typeof(Contract)).Add(Restrictions.Eq("TCApplication.TCApplicationID", app.TCApplicationID)).UniqueResult<Contract>();
                // These lazy parts are loaded while the session is open, because the caller reads
                // them after it is disposed.
                NHibernateUtil.Initialize(contract.ContractOutgoings);
                NHibernateUtil.Initialize(contract.ContractBinary);
                NHibernateUtil.Initialize(contract.ConnectionTariff);
                return contract;
            }
        }

        /// <summary>
        /// Loads a contract by number together with its application, for tests where the contract
        /// moved to another application.
        /// </summary>
        private static Contract StoredContract(string number)
        {
            using (ISession s = Program.InfoPowerRepository.GetSession())
            {
                Contract contract = s.CreateCriteria(typeof(Contract)).Add(Restrictions.Eq("ContractNumber", number)).UniqueResult<Contract>();
                NHibernateUtil.Initialize(contract.TCApplication);
                return contract;
            }
        }

        /// <summary>
        /// Registers the form for Dispose, shows it and pumps messages so its Load handlers fill
        /// the controls before the test reads them.
        /// </summary>
        private T Open<T>(T form) where T : Form
        {
            forms.Add(form);
            form.Show();
            Application.DoEvents();
            return form;
        }

        /// <summary>
        /// Runs on each tick over a snapshot of the open forms, because clicking or closing changes
        /// Application.OpenForms while it is iterated.
        /// </summary>
        private void Answer(object sender, EventArgs e)
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
            {
                // The message box type is matched by its name as a string.
                if (f.GetType().Name == "MessageBoxForm")
                {
                    messages.Add(Ui.MessageText(f));
                    // A Yes button marks a question, and clicking it accepts. Any other box is
                    // only informative and is closed.
                    Button yes = f.Controls.OfType<Button>().FirstOrDefault(b => b.Text == "Yes");
                    if (yes != null)
                        yes.PerformClick();
                    else
                        f.Close();
                }
                else if (f is ContractDialog && f.Visible)
                {
                    Ui.Get<TextBox>(f, "txtContractNumber").Text = chosenNumber;
                    Ui.Click(f, "btnFind");
                    DataGridView grid = Ui.Get<DataGridView>(f, "dgvList");
                    // Cell 1 of row 0 is the first search result; row 0 must exist, or the indexer
                    // throws.
                    grid.CurrentCell = grid.Rows[0].Cells[1];
                    // OnCellDoubleClick is protected, so reflection raises the double-click that
                    // makes the dialog accept the chosen contract.
                    typeof(DataGridView).GetMethod("OnCellDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, new object[] { new DataGridViewCellEventArgs(1, 0) });
                }
            }
        }
    }
}
