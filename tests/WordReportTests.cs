/*
 * Builds Word reports from applications, specs and contracts and checks the text and custom
 * properties of each file written. The class is also a TraceListener. It registers itself on
 * construction and collects the path of every document that the report code announces through a
 * trace line with a fixed prefix. Each test then opens the collected file with Open XML, reads its
 * custom properties into a dictionary, and turns the body paragraphs into plain lines, marking
 * numbered paragraphs with "# ". Fixtures are built either in the shared session without saving,
 * or saved and committed for the report that loads by id.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using DocumentFormat.OpenXml.CustomProperties;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using Lanrinix.InfoPower.Hibernate.Objects;
using Lanrinix.InfoPower.TechnologicalConnection;
using Lanrinix.InfoPower.TechnologicalConnection.Reports;
using NHibernate;
using Xunit;

namespace TechnologicalConnection.Tests
{
    public class WordReportTests : TraceListener
    {
        /// <summary>
        /// Trace lines that start with this prefix carry the path of a written document after it.
        /// </summary>
        private const string WrittenPrefix = "Документ Word записан: ";
        /// <summary>
        /// Paths in the order the documents were written; tests index it or expect a single entry.
        /// </summary>
        private readonly List<string> written = new List<string>();
        /// <summary>
        /// Custom document properties of the file read last; Read clears and refills it.
        /// </summary>
        private readonly Dictionary<string, string> props = new Dictionary<string, string>();
        /// <summary>
        /// A fixed date keeps the expected date texts stable.
        /// </summary>
        private readonly DateTime day = new DateTime(2024, 3, 15);

        public WordReportTests()
        {
            Program.StartInit();
            // Registered for the lifetime of the test instance; Dispose removes it so listeners of
            // earlier tests do not pile up.
            Trace.Listeners.Add(this);
        }

        [Fact]
        public void ApplicationOfAnIndividualShowsItsPropertiesInstallationsOutletsAndAttachments()
        {
            List<string> lines = PrintApplication(ConsumerCategories.Individual, new Individual { Name = "Кузнецов Олег Петрович", RegistrationAddress = At("7") });

            Assert.Equal("Кузнецов Олег Петрович", props["Заявитель"]);
            Assert.Equal("г. Северск, пр. Мира, 7", props["Адрес заявителя"]);
            Assert.Contains("1. Заявитель (фамилия, имя, отчество): Кузнецов Олег Петрович.", lines);
        }

        [Fact]
        public void ApplicationOfAnOrganizationShowsItsPropertiesInstallationsOutletsAndAttachments()
        {
            Organization org = new Organization { Name = "ООО «Ромашка»", LongName = "Общество с ограниченной ответственностью «Ромашка»", LegalAddress = At("1") };
            List<string> lines = PrintApplication(ConsumerCategories.State, org);

            Assert.Equal(org.LongName, props["Заявитель"]);
            Assert.Contains("1. Полное наименование заявителя: " + org.LongName + ".", lines);
            Assert.Contains("3. Место нахождения заявителя, в том числе фактический адрес: г. Северск, пр. Мира, 1.", lines);
        }

        [Fact]
        public void NoteShowsTheApplicationAndItsExecutor()
        {
            // The application is not saved and has no cause; the note report works from the object
            // alone.
            TCApplication app = new TCApplication(new ConsumingObject { Name = "Гараж", Address = At("9") }, null, "N-17")
            {
                FilingDate = day,
                Executor = Program.InfoPowerRepository.Session.Get<Employee>(2)
            };
            TCReports.TCApplicationNoteReport(app);

            // Single also checks that exactly one document was announced.
            List<string> lines = Read(written.Single());
            Assert.Equal("Петров П. П.", props["Имя исполнителя"]);
            Assert.Contains("Настоящая справка выдана в том, что заявка № N-17 от " + day.ToShortDateString()
                + " на технологическое присоединение энергопринимающих устройств «Гараж», расположенных по адресу: "
                + "г. Северск, пр. Мира, 9, принята сетевой организацией к рассмотрению.", lines);
            Assert.Contains("Телефон для справок: (3823) 55-12-34", lines);
        }

        [Fact]
        public void SpecReportWritesTheNetworkCompanysAndTheApplicantsItems()
        {
            TCReports.TCSpecReport(MakeSpec(), TCSpecReportType.Attachment);

            List<string> lines = Read(written.Single());
            Assert.Contains("ТЕХНИЧЕСКИЕ УСЛОВИЯ № ТУ-77", lines);
            Assert.Equal("Сидоров С.С.", props["ФИО руководителя"]);
            // The item text is the first paragraph after the heading; "# " shows it was written as
            // a numbered list item.
            Assert.Equal("# Заменить трансформатор на ТП-15 на трансформатор мощностью 400 кВА",
                lines[lines.IndexOf("11. Сетевая организация осуществляет:") + 1]);
            Assert.Equal("# Установить прибор учёта электроэнергии", lines[lines.IndexOf("12. Заявитель осуществляет:") + 1]);
        }

        [Fact]
        public void PrintedSpecOfABuildingObjectTakesItsTemplateAndShowsTheInstallationsAndTheApplicant()
        {
            Spec spec = MakeSpec();
            TCApplication app = spec.TCApplication;
            app.ConsumingObject.Type = Program.InfoPowerRepository.Session.Get<ConsumingObjectType>(1);
            app.Applicant.Position = string.Empty;
            app.TCApplicationInstallations.Add(new TCApplicationInstallation("Первая очередь", app, day, 60, 3));
            // A distance type of 1 gives the "more than 300 m" ending checked below.
            spec.DistanceType = 1;
            TCReports.TCSpecReport(spec);

            List<string> lines = Read(written.Single());
            Assert.Contains("на технологическое присоединение объекта капитального строительства к электрическим сетям", lines);
            Assert.Contains(lines, l => l.StartsWith("Расстояние от границ земельного участка") && l.EndsWith("более 300 м."));
            Assert.Contains("Сроки ввода объекта в эксплуатацию по очередям с поэтапным распределением мощностей: Первая очередь " + day.ToShortDateString() + " 60 кВт (3 категория).", lines);
            Assert.StartsWith(((Organization)app.LegalEntity).LongName, props["ТУ Заявитель ФИО"]);
        }

        [Fact]
        public void Addon1PicksTheSpecTemplateByTheSpecsFlags()
        {
            Spec spec = MakeSpec();
            spec.TCApplication.ConsumingObject.Type = Program.InfoPowerRepository.Session.Get<ConsumingObjectType>(1);
            spec.DistanceType = 1;
            List<string> lines = Addon1(spec);
            Assert.Contains("на технологическое присоединение объекта капитального строительства к электрическим сетям", lines);
            Assert.Contains(lines, l => l.StartsWith("Расстояние от границ земельного участка") && l.EndsWith("более 300 м."));

            // The flags are set one after the other, so the last call has both set and the
            // temporary title must win.
            spec.IsConfirmation = true;
            Assert.Contains("ПОДТВЕРЖДЕНИЕ ТЕХНИЧЕСКИХ УСЛОВИЙ № ТУ-77", Addon1(spec));
            spec.IsTemporary = true;
            Assert.Contains("ВРЕМЕННЫЕ ТЕХНИЧЕСКИЕ УСЛОВИЯ № ТУ-77", Addon1(spec));
        }

        [Fact]
        public void Addon1IsFalseWithoutASpecIssueDate()
        {
            Spec spec = MakeSpec();
            // Without an issue date GetAddon1 returns false and must not create the file.
            spec.IssueDate = null;
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".doc");

            Assert.False(TCReports.GetAddon1(spec.TCApplication, path));
            Assert.False(File.Exists(path));
        }

        [Fact]
        public void InfoListAndDistanceActShowTheApplicationSpecAndContract()
        {
            Spec spec = MakeSpec();
            Contract contract = new Contract { ContractNumber = "Д-5", ConclusionDate = day, Cost = 550.5m };
            // Two templates are filled in turn, so written[0] is the info list and written[1] is
            // the distance act.
            WordPropertyFill.OpenFillTemplate("Информационный лист.doc", spec.TCApplication, spec, contract, null, null);
            WordPropertyFill.OpenFillTemplate("Акт расcтояния2.doc", spec.TCApplication, null, null, null, null);

            List<string> lines = Read(written[0]);
            Assert.Contains("Технические условия № ТУ-77 от " + day.ToShortDateString() + ", срок действия до " + day.AddYears(2).ToShortDateString(), lines);
            // 550.5 is written as whole roubles and kopecks: 550 and 50.
            Assert.Contains("Договор № Д-5 от " + day.ToShortDateString() + ", плата за присоединение 550 руб. 50 коп.", lines);
            lines = Read(written[1]);
            Assert.Contains(lines, l => l.StartsWith("Мы, нижеподписавшиеся") && l.Contains("заявитель Общество с ограниченной ответственностью «Ромашка»"));
            Assert.Contains(lines, l => l.StartsWith("По заявке № S-1") && l.Contains("«Магазин»"));
            Assert.Contains(lines, l => l.Contains("не более 500 метров"));
        }

        /// <summary>
        /// Ignored; only whole lines from WriteLine can carry a document path.
        /// </summary>
        public override void Write(string message)
        {
        }

        public override void WriteLine(string message)
        {
            // Strips the prefix so only the path is kept.
            if (message.StartsWith(WrittenPrefix))
                written.Add(message.Substring(WrittenPrefix.Length));
        }

        protected override void Dispose(bool disposing)
        {
            Trace.Listeners.Remove(this);
            base.Dispose(disposing);
        }

        private List<string> PrintApplication(ConsumerCategories category, LegalEntity applicant)
        {
            int id;
            using (ISession s = Program.InfoPowerRepository.GetSession())
            using (ITransaction t = s.BeginTransaction())
            {
                // The applicant, the object and the application are saved and committed here,
                // because the report is called with only the id.
                s.Save(applicant);
                ConsumingObject co = new ConsumingObject { Name = "Жилой дом", Address = At("5") };
                s.Save(co);
                TCApplication app = new TCApplication(co, s.Get<TCApplicationCause>(1), "W-" + Guid.NewGuid().ToString("N").Substring(0, 8))
                {
                    ConsumerClassID = category,
                    LegalEntity = applicant,
                    FilingDate = day,
                    Executor = s.Get<Employee>(2),
                    Pmax = 12
                };
                // One installation, two outlets and two attachments give the lines checked below;
                // the second attachment has no number or date.
                app.TCApplicationInstallations.Add(new TCApplicationInstallation("Жилой дом", app, day, 12, 3));
                app.PowerOutlets.Add(new PowerOutlet(app, "Ввод 1", 25, 230));
                app.PowerOutlets.Add(new PowerOutlet(app, "Ввод 2", 16, 400));
                app.TCApplicationAttachments.Add(new TCApplicationAttachment(app, s.Get<TCApplicationAttachmentType>(2), "№ 12", day, null, null));
                app.TCApplicationAttachments.Add(new TCApplicationAttachment(app, s.Get<TCApplicationAttachmentType>(4), null, null, null, null));
                s.Save(app);
                t.Commit();
                id = app.TCApplicationID;
            }
            TCReports.TCApplicationReport(id);

            List<string> lines = Read(written.Single());
            string date = day.ToShortDateString();
            Assert.Equal(date, props["Дата заявки"]);
            Assert.Equal("Петров П. П.", props["Имя исполнителя"]);
            Assert.Contains("Жилой дом " + date + " 12 кВт (3 категория)", lines);
            // The first outlet shares the line of the connection points heading; the second gets a
            // line of its own.
            Assert.Contains(lines, l => l.StartsWith("8. Точки присоединения") && l.EndsWith(": Ввод 1 Iном = 25 А Uном = 230 В"));
            Assert.Contains("Ввод 2 Iном = 16 А Uном = 400 В", lines);
            int i = lines.IndexOf("Приложения (указать перечень прилагаемых документов):");
            // The two lines after the heading are taken as the attachment list, and Contains does
            // not fix their order.
            List<string> attachments = lines.GetRange(i + 1, 2);
            Assert.Contains("# Документ о праве собственности на объект № 12 от " + date, attachments);
            Assert.Contains("# Доверенность представителя", attachments);
            return lines;
        }

        private Spec MakeSpec()
        {
            // Uses the shared session and saves nothing; the spec lives only in memory.
            ISession s = Program.InfoPowerRepository.Session;
            Organization org = new Organization { Name = "ООО «Ромашка»", LongName = "Общество с ограниченной ответственностью «Ромашка»" };
            // The executive employee is the applicant, and the spec report takes the head's name
            // from it.
            org.Employees.Add(new Employee(org, "Сидоров Семён Семёнович") { Position = "Директор", IsExecutive = true });
            ConsumingObject co = new ConsumingObject { Name = "Магазин", Address = At("3"), Type = s.Get<ConsumingObjectType>(2) };
            TCApplication app = new TCApplication(co, s.Get<TCApplicationCause>(1), "S-1") { LegalEntity = org, Applicant = org.Employees[0], Pmax = 50 };
            Spec spec = new Spec(app, "ТУ-77") { IssueDate = day, ExpDate = day.AddYears(2) };
            // The spec is linked both ways, so reports that start from the application can reach
            // it.
            app.Spec = spec;

            // Item 1 is marked for the executor and goes under the network company's heading; item
            // 2 is not and goes under the applicant's.
            SpecItem item = (SpecItem)spec.AddItem(typeof(SpecItem), 1);
            item.WorkType = s.Get<WorkType>(3);
            item.ForExecutor = true;
            foreach (WorkTypeParam p in item.WorkType.WorkTypeParams)
                item.SpecItemParams.Add(new SpecItemParam { Id = new SpecItemParamId(item, p), ParamValue = p.Id.ParamNum == 0 ? "400" : "102" });
            ((SpecItem)spec.AddItem(typeof(SpecItem), 2)).Details = "Установить прибор учёта электроэнергии";
            return spec;
        }

        private List<string> Addon1(Spec spec)
        {
            // A fresh GUID name in the temp folder keeps runs apart; the file is deleted after
            // reading.
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".doc");
            Assert.True(TCReports.GetAddon1(spec.TCApplication, path));
            List<string> lines = Read(path);
            File.Delete(path);
            return lines;
        }

        private static Address At(string building)
        {
            ISession s = Program.InfoPowerRepository.Session;
            // Every address shares locality 1 and street 3, so only the building number differs.
            return new Address { Localition = s.Get<Locality>(1), Street = s.Get<Street>(3), Building = building };
        }

        private List<string> Read(string path)
        {
            using (WordprocessingDocument doc = WordprocessingDocument.Open(path, false))
            {
                // Cleared first so props holds only this document's properties.
                props.Clear();
                foreach (CustomDocumentProperty p in doc.CustomFilePropertiesPart.Properties.Elements<CustomDocumentProperty>())
                    props[p.Name] = p.InnerText;
                // Each paragraph's text runs are joined into one line; paragraphs with numbering
                // properties start with "# ".
                return doc.MainDocumentPart.Document.Body.Elements<Paragraph>()
                    .Select(p => (p.ParagraphProperties != null && p.ParagraphProperties.NumberingProperties != null ? "# " : "")
                        + string.Concat(p.Descendants<Text>().Select(x => x.Text)))
                    .ToList();
            }
        }
    }
}
