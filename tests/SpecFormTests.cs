/*
 * Tests SpecForm in the running program. Records are built directly through NHibernate sessions,
 * the form is opened, grid combo cells and property-grid parameters are set, and then save, print
 * or dialog buttons are clicked. Results are read back through fresh sessions or from the Word
 * file. The class registers itself as a trace listener to catch the path of each Word document the
 * program reports writing. A 100 ms timer records message boxes, answers "Yes" where offered and
 * fills in the consumer dialog. Dispose closes the opened forms, removes the listener and puts
 * back the thread culture.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DocumentFormat.OpenXml.Packaging;
using Lanrinix.InfoPower.Hibernate.Objects;
using Lanrinix.InfoPower.TechnologicalConnection;
using Lanrinix.InfoPower.TechnologicalConnection.Dialogs;
using Lanrinix.InfoPower.TechnologicalConnection.Forms;
using NHibernate;
using NHibernate.Criterion;
using Xunit;
using Text = DocumentFormat.OpenXml.Wordprocessing.Text;
using Paragraph = DocumentFormat.OpenXml.Wordprocessing.Paragraph;
using Timer = System.Windows.Forms.Timer;

namespace TechnologicalConnection.Tests
{
    public class SpecFormTests : TraceListener, IDisposable
    {
        /// <summary>
        /// "S" plus the first eight hex digits of a GUID; it names objects, applications, specs and
        /// consumers.
        /// </summary>
        private readonly string m = "S" + Guid.NewGuid().ToString("N").Substring(0, 8);
        private readonly List<string> messages = new List<string>();
        /// <summary>
        /// Paths of Word documents reported through Trace.
        /// </summary>
        private readonly List<string> written = new List<string>();
        private readonly Timer timer = new Timer { Interval = 100 };
        /// <summary>
        /// Forms opened by tests, closed in Dispose.
        /// </summary>
        private readonly List<Form> forms = new List<Form>();
        /// <summary>
        /// Culture at construction, restored in Dispose because one test switches to ru-RU.
        /// </summary>
        private readonly CultureInfo culture = Thread.CurrentThread.CurrentCulture;

        public SpecFormTests()
        {
            Program.StartInit();
            Trace.Listeners.Add(this);
            timer.Tick += Answer;
            timer.Start();
        }

        /// <summary>
        /// Hides TraceListener.Dispose. The class lists IDisposable again, so xUnit's
        /// IDisposable.Dispose call reaches this method.
        /// </summary>
        public new void Dispose()
        {
            timer.Dispose();
            foreach (Form form in forms)
                form.Close();
            Trace.Listeners.Remove(this);
            Thread.CurrentThread.CurrentCulture = culture;
        }

        /// <summary>
        /// Partial writes are ignored; only whole lines are checked.
        /// </summary>
        public override void Write(string message)
        {
        }

        public override void WriteLine(string message)
        {
            // Keeps the text after the prefix, which is the written file's path.
            if (message.StartsWith("Документ Word записан: "))
                written.Add(message.Substring("Документ Word записан: ".Length));
        }

        [Fact]
        public void ItemsOfTwoWorkTypesKeepEveryParameterClassThroughSaveAndReopenUnderRussianCulture()
        {
            // Under ru-RU the decimal separator is a comma, so the stored "1.5" checked below
            // shows that parameters are saved culture-independently.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("ru-RU");
            TCApplication app = NewApplication(NewObject());
            SpecForm form = Open(new SpecForm(app));
            DataGridView items = Ui.Get<DataGridView>(form, "dgvTCSpecItems");
            // Work type 1 on the first row must fill its name and cost type 1.
            Choose(items, 0, "WorkType", 1);
            Assert.Equal("Строительство ВЛ-0,4 кВ", items["WorkType", 0].FormattedValue);
            Assert.Equal(1, items["CostType", 0].Value);
            // Assigns P0 to P4 in order: 1.5, "АС-50", 12, power object 102 and dictionary item
            // (1, 3).
            Set(form, 1.5, "АС-50", 12, Program.InfoPowerRepository.Session.Get<PowerObject>(102), new DictItem(1, 3));
            Choose(items, 1, "WorkType", 2);
            // The second row's work type 2 takes four parameters: a number, an item, a date and a
            // flag.
            Set(form, 250, new DictItem(2, 2), new DateTime(2027, 6, 1), true);

            Ui.Click(form, "btnSave");

            Assert.Empty(messages);
            using (ISession s = Program.InfoPowerRepository.GetSession())
            {
                Spec spec = s.CreateCriteria(typeof(Spec)).Add(Restrictions.Eq("TCApplication.TCApplicationID", app.TCApplicationID)).UniqueResult<Spec>();
                Assert.Equal(new[] { 1, 2 }, spec.SpecItems.OrderBy(i => i.Id.ItemNum).Select(i => i.CostType.CostTypeID));
                // Parameters are stored as strings ordered by parameter number; the power object
                // is stored by its id "102".
                Assert.Equal(new[] { "1.5", "АС-50", "12", "102", "3" }, spec.SpecItems.Single(i => i.Id.ItemNum == 1).SpecItemParams.OrderBy(p => p.Id.WorkTypeParam.Id.ParamNum).Select(p => p.ParamValue));
                Assert.Equal(4, spec.SpecItems.Single(i => i.Id.ItemNum == 2).SpecItemParams.Count);
                // Reopens the saved spec by id to check that values load back as typed objects.
                form = Open(new SpecForm(spec.SpecID));
            }
            items = Ui.Get<DataGridView>(form, "dgvTCSpecItems");
            // Moving the current cell to another row switches the property grid to that item.
            items.CurrentCell = items["Details", 1];
            Assert.Equal(new object[] { 250, new DictItem(2, 2), new DateTime(2027, 6, 1), true }, Values(form));
            items.CurrentCell = items["Details", 0];
            object[] values = Values(form);
            Assert.Equal(new object[] { 1.5, "АС-50", 12 }, values.Take(3));
            Assert.Equal(102, ((PowerObject)values[3]).ObjectID);
            // The dictionary item saved as (1, 3) reloads with its display text.
            Assert.Equal("10 кВ", values[4].ToString());
            Assert.Equal("Установка КТП", items["WorkType", 1].FormattedValue);
            // Save stays disabled after opening, because nothing has changed yet.
            Assert.False(Ui.Get<Button>(form, "btnSave").Enabled);
        }

        [Fact]
        public void PreviewOfEachItemIsTheTextThePrintedSpecGivesIt()
        {
            SpecForm form = Open(new SpecForm(NewApplication(NewObject())));
            DataGridView items = Ui.Get<DataGridView>(form, "dgvTCSpecItems");
            // Sets the work class to "Реконструкция" before choosing work type 3 in the same row.
            items.CurrentCell = items["WorkClass", 0];
            items.BeginEdit(true);
            ((ComboBox)items.EditingControl).SelectedItem = "Реконструкция";
            items.EndEdit();
            Application.DoEvents();
            Choose(items, 0, "WorkType", 3);
            Set(form, 400, Program.InfoPowerRepository.Session.Get<PowerObject>(103));
            Choose(items, 1, "WorkType", 2);
            Set(form, 630, new DictItem(2, 1), new DateTime(2026, 9, 1), false);
            Ui.Click(form, "btnSave");

            string[] previews = new string[2];
            // Reads each row's preview text from the "txtPrinting" box, second row first.
            for (int i = 1; i >= 0; i--)
            {
                items.CurrentCell = items["Details", i];
                previews[i] = Ui.Get<TextBox>(form, "txtPrinting").Text;
            }
            // Printing writes a Word document; its path arrives through WriteLine into `written`.
            Ui.Get<ToolStrip>(form, "toolStrip1").Items["btnPrint"].PerformClick();

            Assert.Equal("Заменить трансформатор на РП-3 на трансформатор мощностью 400 кВА", previews[0]);
            // Exactly one document must have been written.
            List<string> lines = Read(written.Single());
            Assert.Contains(previews[0], lines);
            Assert.Contains(previews[1], lines);
        }

        [Fact]
        public void SpecCopiedFromAnotherApplicationIsSavedForThisOneWithItsItems()
        {
            // The source spec belongs to one application, and the form is opened for another.
            // EditObject is set before Show so the form loads the copy.
            Spec source = NewSpec(NewApplication(NewObject()));
            TCApplication app = NewApplication(NewObject());
            SpecForm form = new SpecForm(app);
            form.EditObject = Program.InfoPowerRepository.Session.Get<Spec>(source.SpecID);
            Open(form);
            Assert.Equal(app.TCApplicationNumber, Ui.Get<TextBox>(form, "txtTCApplication_TCApplicationNumber").Text);

            Ui.Click(form, "btnSave");

            Assert.Empty(messages);
            using (ISession s = Program.InfoPowerRepository.GetSession())
            {
                Spec copy = s.Get<Spec>(form.Spec.SpecID);
                Assert.NotEqual(source.SpecID, copy.SpecID);
                Assert.Equal(app.TCApplicationID, copy.TCApplication.TCApplicationID);
                // The copy keeps the source's single work-type-3 item, whose parameters are seeded
                // as "400" and "102".
                Assert.Equal(3, copy.SpecItems.Single().WorkType.WorkTypeID);
                Assert.Equal(new[] { "400", "102" }, copy.SpecItems.Single().SpecItemParams.OrderBy(p => p.Id.WorkTypeParam.Id.ParamNum).Select(p => p.ParamValue));
                // NewSpec adds a consumer only to the source's object, so the copy's object must
                // have none.
                Assert.Empty(copy.TCApplication.ConsumingObject.Consumers);
            }
        }

        [Fact]
        public void ConsumersMadeFromTheOutletsAndTheDialogAreSavedWithTheirDevices()
        {
            TCApplication app = NewApplication(NewObject());
            SpecForm form = Open(new SpecForm(app));
            // Selects the EPU tab before using its buttons.
            TabPage page = Ui.Get<TabPage>(form, "tpEPU");
            ((TabControl)page.Parent).SelectedTab = page;

            // The expected consumers match current times voltage of the seeded outlets: 22 × 380 =
            // 8360 and 16 × 220 = 3520.
            Ui.Click(form, "btnCreateConsumer");
            // Opens ConsumerDialog; Answer fills in "Котёл " plus the prefix with 7 and clicks OK.
            Ui.Click(form, "btnChooseEPU");
            Ui.Click(form, "btnSave");

            Assert.Empty(messages);
            using (ISession s = Program.InfoPowerRepository.GetSession())
            {
                IList<ConsumingObjectConsumer> consumers = s.Get<TCApplication>(app.TCApplicationID).ConsumingObject.Consumers;
                Assert.Equal(new[] { "ВРУ-1:8360", "ВРУ-2:3520", "Котёл " + m + ":7" }, consumers.Select(c => c.Consumer.Name + ":" + c.Consumer.Pnom).OrderBy(n => n));
            }
        }

        [Fact]
        public void ADuplicateNumberIsAskedAboutAndYesGivesANewNumber()
        {
            Spec existing = NewSpec(NewApplication(NewObject()));
            SpecForm form = Open(new SpecForm(NewApplication(NewObject())));
            // Types an existing spec number, so saving raises the duplicate question, which Answer
            // answers "Yes".
            Ui.Get<TextBox>(form, "txtSpecNumber").Text = existing.SpecNumber;

            Ui.Click(form, "btnSave");

            Assert.StartsWith("ТУ с заданным номером уже существует", messages.Single());
            // "Yes" must give the spec a new number, shown in the text box.
            Assert.NotEqual(existing.SpecNumber, form.Spec.SpecNumber);
            Assert.Equal(form.Spec.SpecNumber, Ui.Get<TextBox>(form, "txtSpecNumber").Text);
        }

        /// <summary>
        /// BeginEdit makes EditingControl the cell's combo box. SelectedValue picks by id, EndEdit
        /// commits it, and DoEvents lets the form react before the next step.
        /// </summary>
        private static void Choose(DataGridView items, int row, string column, int id)
        {
            items.CurrentCell = items[column, row];
            items.BeginEdit(true);
            ((ComboBox)items.EditingControl).SelectedValue = id;
            items.EndEdit();
            Application.DoEvents();
        }

        /// <summary>
        /// Parameters are exposed as properties named P0, P1 and so on; values are assigned by
        /// position.
        /// </summary>
        private static void Set(SpecForm form, params object[] values)
        {
            object item = Ui.Get<PropertyGrid>(form, "pgItemProps").SelectedObject;
            for (int i = 0; i < values.Length; i++)
                TypeDescriptor.GetProperties(item)["P" + i].SetValue(item, values[i]);
        }

        /// <summary>
        /// Returns every property value of the selected item in descriptor order.
        /// </summary>
        private static object[] Values(SpecForm form)
        {
            object item = Ui.Get<PropertyGrid>(form, "pgItemProps").SelectedObject;
            return TypeDescriptor.GetProperties(item).Cast<PropertyDescriptor>().Select(p => p.GetValue(item)).ToArray();
        }

        private ConsumingObject NewObject()
        {
            using (ISession s = Program.InfoPowerRepository.GetSession())
            using (ITransaction t = s.BeginTransaction())
            {
                // Saves an object at Locality 1, Street 3, house "7", committed in its own
                // session.
                ConsumingObject co = new ConsumingObject { Name = m, Category = 3, IsConnecting = true, Address = new Address { Localition = s.Get<Locality>(1), Street = s.Get<Street>(3), Building = "7" } };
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
                // The number is the prefix plus the object id. There are two outlets: "ВРУ-1" with
                // 22 and 380, and "ВРУ-2" with 16 and 220.
                TCApplication app = new TCApplication(s.Get<ConsumingObject>(co.ID), s.Get<TCApplicationCause>(1), m + co.ID) { ConsumerClassID = ConsumerCategories.Domestic, Pmax = 15 };
                app.PowerOutlets.Add(new PowerOutlet(app, "ВРУ-1", 22, 380));
                app.PowerOutlets.Add(new PowerOutlet(app, "ВРУ-2", 16, 220));
                s.Save(app);
                t.Commit();
                // Returns the application as loaded in the program's shared session, which the
                // form uses.
                return Program.InfoPowerRepository.Session.Get<TCApplication>(app.TCApplicationID);
            }
        }

        private Spec NewSpec(TCApplication app)
        {
            using (ISession s = Program.InfoPowerRepository.GetSession())
            using (ITransaction t = s.BeginTransaction())
            {
                // Builds one work-type-3 item; parameter 0 gets "400" and each other parameter
                // gets "102".
                Spec spec = new Spec(s.Get<TCApplication>(app.TCApplicationID), m + "-" + app.TCApplicationID) { IssueDate = DateTime.Today };
                SpecItem item = (SpecItem)spec.AddItem(typeof(SpecItem), 1);
                item.WorkType = s.Get<WorkType>(3);
                foreach (WorkTypeParam p in item.WorkType.WorkTypeParams)
                    item.SpecItemParams.Add(new SpecItemParam { Id = new SpecItemParamId(item, p), ParamValue = p.Id.ParamNum == 0 ? "400" : "102" });
                s.Save(spec);
                // Gives the object a consumer named with the prefix, which the copy test expects
                // to stay with the source.
                s.Save(new ConsumingObjectConsumer(false, new Consumer { Name = m }) { ConsumingObject = spec.TCApplication.ConsumingObject });
                t.Commit();
                return spec;
            }
        }

        /// <summary>
        /// Returns the joined text of each paragraph directly under the body; paragraphs inside
        /// tables are not included.
        /// </summary>
        private static List<string> Read(string path)
        {
            using (WordprocessingDocument doc = WordprocessingDocument.Open(path, false))
                return doc.MainDocumentPart.Document.Body.Elements<Paragraph>().Select(p => string.Concat(p.Descendants<Text>().Select(x => x.Text))).ToList();
        }

        /// <summary>
        /// Tracks the form for Dispose and pumps messages once so its load logic runs.
        /// </summary>
        private T Open<T>(T form) where T : Form
        {
            forms.Add(form);
            form.Show();
            Application.DoEvents();
            return form;
        }

        private void Answer(object sender, EventArgs e)
        {
            // Copies the open forms first, because answering a form closes it during the loop.
            foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
            {
                if (f.GetType().Name == "MessageBoxForm")
                {
                    messages.Add(Ui.MessageText(f));
                    // Question boxes get "Yes"; other boxes are closed.
                    Button yes = f.Controls.OfType<Button>().FirstOrDefault(b => b.Text == "Yes");
                    if (yes != null)
                        yes.PerformClick();
                    else
                        f.Close();
                }
                else if (f is ConsumerDialog && f.Visible)
                {
                    TabPage page = f.Controls.OfType<TabControl>().Single().TabPages[1];
                    page.Controls.OfType<TextBox>().Single().Text = "Котёл " + m;
                    page.Controls.OfType<NumericUpDown>().Last().Value = 7;
                    ((TabControl)page.Parent).SelectedTab = page;
                    f.Controls.OfType<Panel>().Single().Controls.OfType<Button>().Single(b => b.Text == "OK").PerformClick();
                }
            }
        }
    }
}
