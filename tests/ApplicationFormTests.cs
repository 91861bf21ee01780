/*
 * Drives the technological-connection application form through its real controls against the
 * database that Program opens, checking both what the form shows and what gets stored. Each test
 * first creates its own rows tagged with the marker m. It then opens forms through Open, acts on
 * them with the Ui helpers, and reads the result back through a fresh NHibernate session. Modal
 * windows are answered by a WinForms timer: Answer records the text of every message box and
 * presses the button named by answer, and it fills the consuming-object search dialog with m and
 * confirms the first hit. Dispose stops the timer and closes every form the test opened.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Lanrinix.Controls;
using Lanrinix.InfoPower.Hibernate.Frameworks;
using Lanrinix.InfoPower.Hibernate.Objects;
using Lanrinix.InfoPower.TechnologicalConnection;
using Lanrinix.InfoPower.TechnologicalConnection.Dialogs;
using Lanrinix.InfoPower.TechnologicalConnection.Forms;
using NHibernate;
using NHibernate.Criterion;
using Xunit;

namespace TechnologicalConnection.Tests
{
    /// <summary>
    /// xUnit builds a new instance for every test, so each test gets its own marker, timer,
    /// captured messages and list of forms.
    /// </summary>
    public class ApplicationFormTests : IDisposable
    {
        /// <summary>
        /// A per-test tag such as "F" plus the first 8 hex digits of a new GUID, e.g. F0c1d2e3f.
        /// Names and numbers made from it let a search by name (as in the consuming-object dialog)
        /// find this test's rows and no others.
        /// </summary>
        private readonly string m = "F" + Guid.NewGuid().ToString("N").Substring(0, 8);
        private readonly List<string> messages = new List<string>();
        /// <summary>
        /// A WinForms timer ticks on the UI thread, and it keeps ticking inside a modal dialog's
        /// own message loop. That is how Answer reaches a dialog while the test's Click call is
        /// still blocked on it.
        /// </summary>
        private readonly Timer timer = new Timer { Interval = 100 };
        private readonly List<Form> forms = new List<Form>();
        /// <summary>
        /// Compared with button captions through ToString, so OK matches a button labelled "OK" and
        /// Yes one labelled "Yes".
        /// </summary>
        private DialogResult answer = DialogResult.OK;

        public ApplicationFormTests()
        {
            Program.StartInit();
            timer.Tick += Answer;
            timer.Start();
        }

        public void Dispose()
        {
            timer.Dispose();
            foreach (Form form in forms)
                form.Close();
        }

        [Fact]
        public void NewApplicationIsSavedWithItsNumberAttachmentsAndOutletsAndMarksTheObjectConnecting()
        {
            // The object starts out not connecting, so the IsConnecting assertion below shows that
            // saving the application sets it.
            int objectId = NewObject(false).ID;
            TCApplicationForm form = Open(new TCApplicationForm(ConsumerCategories.Domestic));
            string number = Ui.Get<TextBox>(form, "txtTCApplicationNumber").Text;
            // A new form proposes a number that begins with today's date in yyyy-MM-dd- form. The
            // number is kept to find the stored application afterwards.
            Assert.StartsWith(DateTime.Now.ToString("yyyy-MM-dd-"), number);
            // This opens ConsumingObjectDialog modally. Answer searches it for m and confirms the
            // first row, so by the time Click returns the name box holds m.
            Ui.Click(form, "btnConsumingObject");
            Assert.Equal(m, Ui.Get<TextBox>(form, "txtConsumingObject_Name").Text);
            Ui.Get<ComboBox>(form, "cmbTCApplicationCause").SelectedValue = 1;
            // The first item of the mandatory drop-down adds the typed attachment that the
            // assertion later expects to be "Копия паспорта". The untyped one added next lands in
            // row 1, which is why row 1 gets the name.
            ToolStripDropDownButton mandatory = (ToolStripDropDownButton)Ui.Get<ToolStrip>(form, "tsAttachments").Items["btnAddMandatoryAttachment"];
            mandatory.DropDownItems[0].PerformClick();
            Ui.Get<ToolStrip>(form, "tsAttachments").Items["btnAddNotyped"].PerformClick();
            DataGridView attachments = Ui.Get<DataGridView>(form, "dgvTCApplicationAttachments");
            attachments.Rows[1].Cells["AttachmentName"].Value = m + " письмо";
            DataGridView outlets = Ui.Get<DataGridView>(form, "dgvPowerOutlets");
            outlets.Rows.Add();
            outlets.Rows[0].Cells["Name"].Value = m + " ВРУ";
            outlets.Rows[0].Cells["Unom"].Value = 380.0;

            Ui.Click(form, "btnSave");

            // Any message box raised during save would have been recorded by Answer, so an empty
            // list means none appeared.
            Assert.Empty(messages);
            using (ISession s = Program.InfoPowerRepository.GetSession())
            {
                TCApplication app = s.CreateCriteria(typeof(TCApplication)).Add(Restrictions.Eq("TCApplicationNumber", number)).UniqueResult<TCApplication>();
                Assert.Equal(objectId, app.ConsumingObject.ID);
                Assert.Equal(ConsumerCategories.Domestic, app.ConsumerClassID);
                Assert.True(app.ConsumingObject.IsConnecting);
                Assert.Equal("Копия паспорта", app.TCApplicationAttachments.Single(a => a.TCApplicationAttachmentType != null).TCApplicationAttachmentType.AttachmentTypeName);
                Assert.Equal(m + " письмо", app.TCApplicationAttachments.Single(a => a.TCApplicationAttachmentType == null).AttachmentName);
                Assert.Equal(380.0, app.PowerOutlets.Single().Unom);
            }
            // After a successful save the editor is no longer dirty, so Save is disabled again.
            Assert.False(Ui.Get<Button>(form, "btnSave").Enabled);
        }

        [Fact]
        public void ADuplicateNumberIsAskedAboutAndYesGivesANewNumber()
        {
            TCApplication existing = NewApplication(NewObject(true));
            TCApplicationForm form = Open(new TCApplicationForm(null, existing.ConsumingObject, ConsumerCategories.Legal));
            Ui.Get<TextBox>(form, "txtTCApplicationNumber").Text = existing.TCApplicationNumber;
            Ui.Get<ComboBox>(form, "cmbTCApplicationCause").SelectedValue = 1;
            // Set only just before saving, so that the duplicate-number question is the box
            // answered with Yes.
            answer = DialogResult.Yes;

            // Click blocks until Answer presses Yes, so the message is already recorded when the
            // assertions run.
            Ui.Click(form, "btnSave");

            Assert.StartsWith("Заявка с заданным номером уже существует", messages.Single());
            Assert.NotEqual(existing.TCApplicationNumber, form.TCApplication.TCApplicationNumber);
            Assert.Equal(form.TCApplication.TCApplicationNumber, Ui.Get<TextBox>(form, "txtTCApplicationNumber").Text);
        }

        [Fact]
        public void AnnulmentReleasesTheConsumingObject()
        {
            TCApplication app = NewApplication(NewObject(true));
            TCApplicationForm form = Open(new TCApplicationForm(app.TCApplicationID));

            Ui.Get<CheckGroup>(form, "groupNoActual").Checked = true;
            Ui.Click(form, "btnSave");

            using (ISession s = Program.InfoPowerRepository.GetSession())
            {
                TCApplication saved = s.Get<TCApplication>(app.TCApplicationID);
                Assert.True(saved.NoActual);
                Assert.False(saved.ConsumingObject.IsConnecting);
                // Annulment is expected both to release the object and to mark it as an old
                // version.
                Assert.True(saved.ConsumingObject.IsOldVersion);
            }
        }

        [Fact]
        public void ExecutionStartsOnlyWithSpecAndContractAndThenOpensTheAct()
        {
            TCApplication app = NewApplication(NewObject(true));
            TCApplicationForm form = Open(new TCApplicationForm(app.TCApplicationID));
            Assert.False(Ui.Get<Button>(form, "btnStartExecute").Enabled);
            // The form is closed and reopened so that it loads the spec and contract committed
            // afterwards in a separate session.
            form.Close();
            using (ISession s = Program.InfoPowerRepository.GetSession())
            using (ITransaction t = s.BeginTransaction())
            {
                TCApplication stored = s.Get<TCApplication>(app.TCApplicationID);
                s.Save(new Spec(stored, m));
                s.Save(new Contract { TCApplication = stored, ContractNumber = m });
                t.Commit();
            }
            form = Open(new TCApplicationForm(app.TCApplicationID));
            form.SelectTab = "tpSpec";
            Assert.True(Ui.Get<Button>(form, "btnStartExecute").Enabled);
            Assert.False(Ui.Get<Button>(form, "btnAct").Enabled);

            Ui.Click(form, "btnStartExecute");
            Ui.Click(form, "btnSave");

            Assert.False(Ui.Get<Button>(form, "btnStartExecute").Enabled);
            Assert.True(Ui.Get<Button>(form, "btnAct").Enabled);
            Ui.Click(form, "btnAct");
            // Click returns, so the act form opens without blocking; it is found by type and added
            // to forms so that Dispose closes it.
            ActForm act = Application.OpenForms.OfType<ActForm>().Single();
            forms.Add(act);
            Assert.Equal(app.TCApplicationNumber, Ui.Get<TextBox>(act, "txtTCApplication_TCApplicationNumber").Text);

            // CheckBox.OnClick is protected. Invoking it flips Checked (with AutoCheck) and raises
            // Click, as a user's click does; setting Checked alone would not raise Click.
            typeof(CheckBox).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Ui.Get<CheckBox>(act, "chkTCApplication_IsExecuteComplite"), new object[] { EventArgs.Empty });
            Ui.Click(act, "btnSave");
            using (ISession s = Program.InfoPowerRepository.GetSession())
                Assert.True(s.Get<TCApplication>(app.TCApplicationID).IsExecuteComplite);
        }

        [Fact]
        public void ReflectorShowsTheApplicationAndWritesBackFieldsAndGridRowsAndAScanWithoutExtensionOpens()
        {
            TCApplication app = NewApplication(NewObject(true));
            using (ISession s = Program.InfoPowerRepository.GetSession())
            using (ITransaction t = s.BeginTransaction())
            {
                TCApplication stored = s.Get<TCApplication>(app.TCApplicationID);
                stored.PowerOutlets.Add(new PowerOutlet(stored, "ВРУ-1", 25, 380));
                stored.PowerOutlets.Add(new PowerOutlet(stored, "ВРУ-2", 16, 220));
                stored.TCApplicationAttachments.Add(new TCApplicationAttachment(stored, null, "Скан", null, new byte[] { 1, 2 }, string.Empty));
                t.Commit();
            }
            TCApplicationForm form = Open(new TCApplicationForm(app.TCApplicationID));
            Assert.Equal(app.TCApplicationNumber, Ui.Get<TextBox>(form, "txtTCApplicationNumber").Text);
            Assert.Equal(m, Ui.Get<TextBox>(form, "txtConsumingObject_Name").Text);
            // 15 is the Pmax that NewApplication stores.
            Assert.Equal(15m, Ui.Get<NumericUpDown>(form, "numPmax").Value);
            DataGridView outlets = Ui.Get<DataGridView>(form, "dgvPowerOutlets");
            // The names are sorted because the grid's row order is not under test, and the
            // placeholder new row is skipped because its Name is null.
            Assert.Equal(new[] { "ВРУ-1", "ВРУ-2" }, outlets.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => (string)r.Cells["Name"].Value).OrderBy(n => n));
            DataGridView attachments = Ui.Get<DataGridView>(form, "dgvTCApplicationAttachments");
            // DataGridView raises CellClick only from its protected OnCellClick, hence the
            // reflection. Row 0 of the AttachmentScan column is the one attachment added above.
            Ui.Opening(() => typeof(DataGridView).GetMethod("OnCellClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(attachments, new object[] { new DataGridViewCellEventArgs(attachments.Columns["AttachmentScan"].Index, 0) }));

            Ui.Get<TextBox>(form, "txtNotes").Text = m;
            Ui.Get<NumericUpDown>(form, "numPmax").Value = 40;
            DataGridViewRow first = outlets.Rows.Cast<DataGridViewRow>().Single(r => "ВРУ-1".Equals(r.Cells["Name"].Value));
            first.Cells["Inom"].Value = 32.0;
            outlets.Rows.Remove(outlets.Rows.Cast<DataGridViewRow>().Single(r => "ВРУ-2".Equals(r.Cells["Name"].Value)));
            // Rows.Add() returns the index of the new row, which is then used to name it.
            outlets.Rows[outlets.Rows.Add()].Cells["Name"].Value = "ВРУ-3";
            Ui.Click(form, "btnSave");

            using (ISession s = Program.InfoPowerRepository.GetSession())
            {
                TCApplication saved = s.Get<TCApplication>(app.TCApplicationID);
                Assert.Equal(m, saved.Notes);
                Assert.Equal(40, saved.Pmax);
                // A double of 32.0 concatenates as "32", and ВРУ-3 was given no Inom, so it is
                // expected to concatenate to nothing. ВРУ-2 must be gone.
                Assert.Equal(new[] { "ВРУ-1:32", "ВРУ-3:" }, saved.PowerOutlets.Select(o => o.Name + ":" + o.Inom).OrderBy(n => n));
            }
        }

        [Fact]
        public void ARequiredFieldLeftEmptyIsRefused()
        {
            TCApplication app = NewApplication(NewObject(true));
            TCApplicationForm form = Open(new TCApplicationForm(app.TCApplicationID));

            // The stored application has cause 1. The final assertion therefore shows that the
            // refused save left the row unchanged.
            Ui.Get<ComboBox>(form, "cmbTCApplicationCause").SelectedValue = 0;
            Ui.Click(form, "btnSave");

            Assert.StartsWith("Проверьте правильность заполнения формы!", messages.Single());
            // errorProvider is a non-public field of the base editor class, so it is read by
            // reflection; GetError gives an empty string for a control with no error set.
            ErrorProvider provider = (ErrorProvider)typeof(BaseEditorFormGeneric<TCApplication>).GetField("errorProvider", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
            Assert.NotEqual(string.Empty, provider.GetError(Ui.Get<ComboBox>(form, "cmbTCApplicationCause")));
            using (ISession s = Program.InfoPowerRepository.GetSession())
                Assert.Equal(1, s.Get<TCApplication>(app.TCApplicationID).TCApplicationCause.TCApplicationCauseID);
        }

        [Fact]
        public void ChangingAControlMarksTheEditorDirtyAndEnablesSave()
        {
            TCApplication app = NewApplication(NewObject(true));
            TCApplicationForm form = Open(new TCApplicationForm(app.TCApplicationID));
            // A freshly loaded form is not dirty, so Save starts out disabled.
            Assert.False(Ui.Get<Button>(form, "btnSave").Enabled);

            Ui.Get<TextBox>(form, "txtNotes").Text = m;

            Assert.True(Ui.Get<Button>(form, "btnSave").Enabled);
        }

        /// <summary>
        /// The form is added to forms before Show so that Dispose still closes it. DoEvents then
        /// runs queued messages, such as the Shown event that WinForms raises after Show returns,
        /// before the test reads any controls.
        /// </summary>
        private T Open<T>(T form) where T : Form
        {
            forms.Add(form);
            form.Show();
            Application.DoEvents();
            return form;
        }

        /// <summary>
        /// Collects the buttons directly under parent plus those inside nested containers at any
        /// depth, one level after another.
        /// </summary>
        private static IEnumerable<Button> Buttons(Control parent)
        {
            return parent.Controls.OfType<Button>().Concat(parent.Controls.Cast<Control>().SelectMany(Buttons));
        }

        private ConsumingObject NewObject(bool connecting)
        {
            using (ISession s = Program.InfoPowerRepository.GetSession())
            using (ITransaction t = s.BeginTransaction())
            {
                // Committed before returning so that the form's own sessions can see the row. The
                // returned entity belongs to a session that is already closed.
                ConsumingObject co = new ConsumingObject { Name = m, Category = 3, IsConnecting = connecting };
                s.Save(co);
                t.Commit();
                return co;
            }
        }

        private TCApplication NewApplication(ConsumingObject co)
        {
            using (ISession s = Program.InfoPowerRepository.GetSession())
            using (ITransaction t = s.BeginTransaction())
            {
                // Relies on a cause row with ID 1 existing in the database.
                TCApplication app = new TCApplication(co, s.Get<TCApplicationCause>(1), m) { ConsumerClassID = ConsumerCategories.Domestic, Pmax = 15 };
                s.Save(app);
                t.Commit();
                return app;
            }
        }

        private void Answer(object sender, EventArgs e)
        {
            // A snapshot is taken because pressing a button or closing a form changes OpenForms
            // during the loop.
            foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
            {
                // Message boxes are recognised by type name, and Ui.MessageText reads their text.
                if (f.GetType().Name == "MessageBoxForm")
                {
                    messages.Add(Ui.MessageText(f));
                    // Needs a caption equal to answer's name; when no button matches, the box is
                    // closed instead.
                    Button button = f.Controls.OfType<Button>().FirstOrDefault(b => b.Text == answer.ToString());
                    if (button != null)
                        button.PerformClick();
                    else
                        f.Close();
                }
                else if (f is ConsumingObjectDialog && f.Visible)
                {
                    Ui.Get<TextBox>(f, "txtName").Text = m;
                    Ui.Click(f, "btnFind");
                    DataGridView grid = Ui.Get<DataGridView>(f, "dgvList");
                    // The search was for the unique marker m, so the first row is this test's
                    // object.
                    grid.CurrentCell = grid.Rows[0].Cells[1];
                    // The OK button may sit inside a container, so all nested controls are
                    // searched for it.
                    Buttons(f).First(b => b.Text == "OK").PerformClick();
                }
            }
        }
    }
}
