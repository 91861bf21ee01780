/*
 * Checks the Excel reports built by PatternExcel by reading back the workbook each one writes. The
 * class registers itself as a trace listener; WriteLine keeps every traced message ending in
 * .xlsx, and Written opens the single such path with ClosedXML. Tests fill list controls or build
 * entities in memory, call a print method, then compare cells by position or through
 * workbook-level named ranges via Named, Column and Row. MessagesOf closes blocking message boxes
 * on a timer so refusals can be asserted, and Dispose unregisters the listener.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ClosedXML.Excel;
using Lanrinix.InfoPower.Hibernate.Objects;
using Lanrinix.InfoPower.TechnologicalConnection;
using Lanrinix.InfoPower.TechnologicalConnection.Forms;
using Lanrinix.InfoPower.TechnologicalConnection.Forms.ListControls;
using Lanrinix.InfoPower.TechnologicalConnection.Reports;
using NHibernate;
using Xunit;

namespace TechnologicalConnection.Tests
{
    /// <summary>
    /// Inheriting TraceListener makes the test class its own capture of written file paths; xUnit
    /// disposes it after each test through the base IDisposable.
    /// </summary>
    public class ExcelReportTests : TraceListener
    {
        /// <summary>
        /// Paths collected from trace output; Written requires exactly one.
        /// </summary>
        private readonly List<string> written = new List<string>();
        private readonly DateTime day = new DateTime(2024, 3, 15);
        /// <summary>
        /// Random "E" plus 8 hex digits, so list filters match only rows created by this test.
        /// </summary>
        private readonly string marker = "E" + Guid.NewGuid().ToString("N").Substring(0, 8);

        /// <summary>
        /// The listener is added per instance and removed in Dispose(bool), so only the running
        /// test receives traces.
        /// </summary>
        public ExcelReportTests()
        {
            Program.StartInit();
            Trace.Listeners.Add(this);
        }

        /// <summary>
        /// Filter values go above the results: the name label and value, an empty row, then the
        /// header and the found object. Category 3 shows in column C of row 7.
        /// </summary>
        [Fact]
        public void ConsumerListShowsItsFilterAndTheFoundObjects()
        {
            Save(new ConsumingObject { Name = marker + " дом", Category = 3, IsConnected = true });
            // The control needs an open session before InitReflect builds its filter and grid.
            ConsumingObjectsControl list = new ConsumingObjectsControl { Session = Program.InfoPowerRepository.GetSession() };
            using (Form form = new Form { Controls = { list } })
            {
                form.Show();
                list.InitReflect();
                list.Controls.Find("txtName", true)[0].Text = marker;
                ((Button)list.Controls.Find("btnFind", true)[0]).PerformClick();
                // The report receives the filter values and the grid, so the sheet mirrors what
                // the list shows.
                new PatternExcel().PrintConsumersReport(list.FilterValues, list.Grid);
            }

            IXLWorksheet sheet = Written();
            Assert.Equal(new[] { "Наименование:", marker, "", "Наименование", marker + " дом", "" }, Column(sheet, 3, 8));
            Assert.Equal("3", sheet.Cell(7, 3).GetString());
        }

        /// <summary>
        /// Both the number filter and the checked lower filing date bound must appear in the sheet
        /// header.
        /// </summary>
        [Fact]
        public void ApplicationListShowsItsFilterAndTheFoundApplications()
        {
            ConsumingObject co = new ConsumingObject { Name = "Склад" };
            Save(co);
            Save(new TCApplication(co, Program.InfoPowerRepository.Session.Get<TCApplicationCause>(1), marker + "-1") { FilingDate = day });
            TCApplicationsControls list = new TCApplicationsControls { Session = Program.InfoPowerRepository.GetSession() };
            using (Form form = new Form { Controls = { list } })
            {
                form.Show();
                list.InitReflect();
                list.Controls.Find("txtTCApplicationNumber", true)[0].Text = marker;
                DateTimePicker from = (DateTimePicker)list.Controls.Find("dtpgeFilingDate", true)[0];
                // A DateTimePicker's value only counts as a filter when Checked is true.
                from.Value = day.AddDays(-1);
                from.Checked = true;
                ((Button)list.Controls.Find("btnFind", true)[0]).PerformClick();
                new PatternExcel().PrintTCApplicationsReport(list.FilterValues, list.Grid);
            }

            IXLWorksheet sheet = Written();
            // Column A, rows 3 to 11: number filter, the date-from label, blank rows, then the
            // header and the found application.
            Assert.Equal(new[] { "Номер заявки:", marker, "Дата подключения: с ", "", "", "", "Номер", marker + "-1", "" }, Column(sheet, 3, 11));
            // The date value sits beside its label in column B, row 5.
            Assert.Equal(day.AddDays(-1).ToShortDateString(), sheet.Cell(5, 2).GetString());
            Assert.Equal("Склад", sheet.Cell(10, 3).GetString());
        }

        /// <summary>
        /// appType 1 is the individual layout and 2 the organization layout; each is paired with a
        /// category that fits that applicant type.
        /// </summary>
        [Theory]
        [InlineData(ConsumerCategories.Category1, 1)]
        [InlineData(ConsumerCategories.Category3, 2)]
        public void ApplicationFormShowsTheApplicantTheObjectAndItsLists(ConsumerCategories category, int appType)
        {
            ISession s = Program.InfoPowerRepository.Session;
            Address address = new Address { Localition = s.Get<Locality>(1), Street = s.Get<Street>(3), Building = "5" };
            Organization org = new Organization { Name = "ООО «Ромашка»", INN = "7017001234", OGRN = "1027000000001", Address = address };
            org.Employees.Add(new Employee(org, "Сидоров Семён Семёнович") { Position = "Директор" });
            // The applicant type follows appType, while the applicant person is always the
            // organization's employee.
            LegalEntity applicant = appType == 1
                ? new Individual { Name = "Кузнецов Олег Петрович", PassportNumber = "6900 123456", PassportDate = day, Address = address }
                : (LegalEntity)org;
            TCApplication app = new TCApplication(new ConsumingObject { Name = "Жилой дом", Address = address, Category = 3 }, s.Get<TCApplicationCause>(1), marker)
            {
                ConsumerClassID = category,
                LegalEntity = applicant,
                Applicant = org.Employees[0],
                FilingDate = day,
                Pmax = 12
            };
            // Each outlet fills two rows, current then voltage. That is why the second outlet
            // starts two rows below the first.
            app.PowerOutlets.Add(new PowerOutlet(app, "Ввод 1", 25, 230));
            app.PowerOutlets.Add(new PowerOutlet(app, "Ввод 2", 16, 400));
            app.TCApplicationInstallations.Add(new TCApplicationInstallation("Электроплита", app, day, 8, 3));
            app.TCApplicationAttachments.Add(new TCApplicationAttachment(app, s.Get<TCApplicationAttachmentType>(2), "№ 12", day, null, null));
            // The application is not saved; the report reads only the object graph built here.
            new PatternExcel().PrintTCApplicationReport(app, appType);

            IXLWorksheet sheet = Written();
            Assert.Equal(marker, Named(sheet, "TCAppNumber").GetString());
            Assert.Equal("Новое присоединение", Named(sheet, "ReasonOfApplication").GetString());
            Assert.Equal(appType == 1 ? "Кузнецов Олег Петрович" : "ООО «Ромашка»", Named(sheet, appType == 1 ? "ApplicName" : "OrganizationName").GetString());
            // Rows 6 and 7 of column A hold the identity labels, passport fields for an individual
            // and registration numbers for an organization.
            Assert.Equal(appType == 1 ? "Паспорт: серия и номер" : "ИНН:", sheet.Cell(6, 1).GetString());
            Assert.Equal(appType == 1 ? "дата выдачи" : "ОГРН:", sheet.Cell(7, 1).GetString());
            int row = Named(sheet, "TCPounts").Address.RowNumber;
            Assert.Equal(new[] { "Ввод 1", "Inom:", "25 А" }, Row(sheet, row, 3, 5));
            Assert.Equal(new[] { "", "Unom:", "230 В" }, Row(sheet, row + 1, 3, 5));
            Assert.Equal(new[] { "Ввод 2", "Inom:", "16 А" }, Row(sheet, row + 2, 3, 5));
            row = Named(sheet, "InstallationCell").Address.RowNumber;
            // The installation row sits one row below its named cell.
            Assert.Equal(new[] { "Электроплита", day.ToShortDateString(), "8 кВт", "3 категория" }, Row(sheet, row + 1, 3, 6));
            row = Named(sheet, "Attachments").Address.RowNumber;
            Assert.Equal(new[] { "1.", "Документ о праве собственности на объект № 12" }, Row(sheet, row, 2, 3));
            // Only the organization layout's title in A1 ends with the capacity limit phrase.
            Assert.Equal(appType == 2, sheet.Cell(1, 1).GetString().EndsWith(" не превышает 750кВА"));
        }

        /// <summary>
        /// Each case pairs a category with the opposite applicant type, so printing must refuse
        /// with one message and write no file.
        /// </summary>
        [Theory]
        [InlineData(ConsumerCategories.NotDomestic, true)]
        [InlineData(ConsumerCategories.Category1, false)]
        public void ApplicationFormOfAnotherApplicantTypeIsRefusedWithItsMessage(ConsumerCategories category, bool individual)
        {
            ConsumingObject co = new ConsumingObject { Name = "Гараж" };
            LegalEntity applicant = individual ? new Individual { Name = "Кузнецов Олег Петрович" } : (LegalEntity)new Organization { Name = "ООО «Ромашка»" };
            Save(co);
            Save(applicant);
            Save(new TCApplication(co, Program.InfoPowerRepository.Session.Get<TCApplicationCause>(1), marker) { ConsumerClassID = category, LegalEntity = applicant });
            // The print runs inside MessagesOf because the refusal is a modal box that would block
            // the click.
            List<string> messages = MessagesOf(() =>
            {
                using (MainForm main = new MainForm())
                {
                    main.Show();
                    Ui.Get<TextBox>(main, "txtTCApplicationNumber").Text = marker;
                    Ui.Click(main, "btnFind");
                    // The third entry of the Excel print menu is the application form print for
                    // the application found by number.
                    main.MainMenuStrip.Items.OfType<ToolStripMenuItem>().Single(i => i.Text == "Печать в Excel").DropDownItems[2].PerformClick();
                }
            });

            Assert.Empty(written);
            Assert.Equal(new[] { "Тип заявителя не соответствует выбранному шаблону" }, messages);
        }

        /// <summary>
        /// Builds two items of work type 3 with parameter values indexed by ParamNum. Only the
        /// first is marked for the executor, so the sheet lists it, then the applicant's section
        /// header, then the second item.
        /// </summary>
        [Fact]
        public void SpecShowsItsValuesAndTheItemsOfBothSides()
        {
            ISession s = Program.InfoPowerRepository.Session;
            ConsumingObject co = new ConsumingObject { Name = "Магазин", Category = 2, Address = new Address { Street = s.Get<Street>(3), Building = "3" } };
            TCApplication app = new TCApplication(co, s.Get<TCApplicationCause>(1), marker) { LegalEntity = new Individual { Name = "Кузнецов Олег Петрович" }, Pmax = 50 };
            app.PowerOutlets.Add(new PowerOutlet(app, "Ввод 1", 25, 400));
            Spec spec = new Spec(app, "ТУ-77") { IssueDate = day, PowerSource = "ТП-15", AdditionalInfo = "Учесть проект." };
            foreach (string[] values in new[] { new[] { "400", "102" }, new[] { "250", "103" } })
            {
                SpecItem item = (SpecItem)spec.AddItem(typeof(SpecItem), spec.SpecItems.Count + 1);
                item.WorkType = s.Get<WorkType>(3);
                // True only when the collection holds one item at that point, which the expected
                // layout treats as the first item.
                item.ForExecutor = spec.SpecItems.Count == 1;
                foreach (WorkTypeParam p in item.WorkType.WorkTypeParams)
                    item.SpecItemParams.Add(new SpecItemParam { Id = new SpecItemParamId(item, p), ParamValue = values[p.Id.ParamNum] });
            }
            new PatternExcel().PrintTCSpecReport(spec);

            IXLWorksheet sheet = Written();
            Assert.Equal("№ ТУ-77 от " + day.ToShortDateString(), Named(sheet, "DocDateNo").GetString());
            Assert.Equal("Получатель: Кузнецов Олег Петрович", Named(sheet, "DocTo").GetString());
            // Power, voltage, source and category in their named cells; category 2 is printed as a
            // word.
            Assert.Equal(new[] { "50", "400", "ТП-15", "вторая" }, new[] { "Pnom", "Unom", "PowerSources", "Category" }.Select(n => Named(sheet, n).GetString()));
            Assert.Equal("Учесть проект.", Named(sheet, "AdditionalInfo").GetString());
            int row = Named(sheet, "TCSpecItems").Address.RowNumber;
            Assert.Equal(new[]
            {
                "1. Замена трансформатора: Мощность, кВА = 400;  Подстанция = ТП-15; ",
                "",
                "8. Заявитель осуществляет:",
                "1. Замена трансформатора: Мощность, кВА = 250;  Подстанция = РП-3; ",
                ""
            }, Column(sheet, row - 1, row + 3));
            // The item line spans columns 1 to 8 as one merged range.
            Assert.True(sheet.Range(row - 1, 1, row - 1, 8).IsMerged());
        }

        /// <summary>
        /// A boolean parameter's stored text is printed unchanged, without translation to yes or
        /// no.
        /// </summary>
        [Fact]
        public void SpecPrintsABoolParameterAsStored()
        {
            ISession s = Program.InfoPowerRepository.Session;
            Spec spec = new Spec(new TCApplication(new ConsumingObject { Name = "Магазин", Address = new Address { Building = "3" } }, null, marker) { LegalEntity = new Individual { Name = "Кузнецов Олег Петрович" } }, "ТУ-78");
            SpecItem item = (SpecItem)spec.AddItem(typeof(SpecItem), 1);
            item.WorkType = s.Get<WorkType>(2);
            item.ForExecutor = true;
            // Only the parameter at index 3 of work type 2 is filled.
            item.SpecItemParams.Add(new SpecItemParam { Id = new SpecItemParamId(item, item.WorkType.WorkTypeParams[3]), ParamValue = "True" });
            new PatternExcel().PrintTCSpecReport(spec);

            IXLWorksheet sheet = Written();
            Assert.Equal("1. Установка КТП: Учтено в инвестпрограмме = True; ", sheet.Cell(Named(sheet, "TCSpecItems").Address.RowNumber - 1, 1).GetString());
        }

        /// <summary>
        /// With no applicant person set, the recipient line must fall back to the organization's
        /// name and raise no message.
        /// </summary>
        [Fact]
        public void SpecOfAnOrganizationWithoutAnApplicantPersonNamesTheOrganization()
        {
            Spec spec = new Spec(new TCApplication(new ConsumingObject { Name = "Склад", Address = new Address { Building = "4" } }, null, marker) { LegalEntity = new Organization { Name = "ООО «Ромашка»" } }, "ТУ-79");
            Assert.Empty(MessagesOf(() => new PatternExcel().PrintTCSpecReport(spec)));

            Assert.Contains("ООО «Ромашка»", Named(Written(), "DocTo").GetString());
        }

        /// <summary>
        /// Only complete lines matter, so partial writes are ignored.
        /// </summary>
        public override void Write(string message)
        {
        }

        /// <summary>
        /// Keeps messages ending in .xlsx; other trace output is ignored.
        /// </summary>
        public override void WriteLine(string message)
        {
            if (message.EndsWith(".xlsx"))
                written.Add(message);
        }

        /// <summary>
        /// Removes this instance from the global listener list, so later tests do not write into a
        /// disposed listener.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            Trace.Listeners.Remove(this);
            base.Dispose(disposing);
        }

        /// <summary>
        /// Commits one entity in its own session and transaction so a report or list reads it as
        /// stored data.
        /// </summary>
        private void Save(object entity)
        {
            using (ISession s = Program.InfoPowerRepository.GetSession())
            using (ITransaction t = s.BeginTransaction())
            {
                s.Save(entity);
                t.Commit();
            }
        }

        /// <summary>
        /// Runs action on the UI thread while a 100 ms timer closes every open message box and
        /// records its text. The ticks fire only while a modal loop pumps messages, so boxes shown
        /// during action get handled, and disposing the timer stops handling once action returns.
        /// </summary>
        private static List<string> MessagesOf(Action action)
        {
            List<string> messages = new List<string>();
            using (Timer timer = new Timer { Interval = 100 })
            {
                timer.Tick += delegate
                {
                    // A snapshot is taken because closing a box changes Application.OpenForms.
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToArray())
                    {
                        messages.Add(Ui.MessageText(box));
                        box.Close();
                    }
                };
                timer.Start();
                action();
            }
            return messages;
        }

        private IXLWorksheet Written()
        {
            // Single throws when no workbook or more than one was written during the test.
            return new XLWorkbook(written.Single()).Worksheet(1);
        }

        /// <summary>
        /// Returns the first cell of a workbook-scoped named range; Single requires that name to
        /// cover exactly one range.
        /// </summary>
        private static IXLCell Named(IXLWorksheet sheet, string name)
        {
            return sheet.Workbook.NamedRange(name).Ranges.Single().FirstCell();
        }

        /// <summary>
        /// Values of column A from firstRow to lastRow inclusive; for example 3 to 8 gives six
        /// strings. Empty cells give "".
        /// </summary>
        private static string[] Column(IXLWorksheet sheet, int firstRow, int lastRow)
        {
            return Enumerable.Range(firstRow, lastRow - firstRow + 1).Select(r => sheet.Cell(r, 1).GetString()).ToArray();
        }

        /// <summary>
        /// Values of one row from firstColumn to lastColumn inclusive, read as strings.
        /// </summary>
        private static string[] Row(IXLWorksheet sheet, int row, int firstColumn, int lastColumn)
        {
            return Enumerable.Range(firstColumn, lastColumn - firstColumn + 1).Select(c => sheet.Cell(row, c).GetString()).ToArray();
        }
    }
}
