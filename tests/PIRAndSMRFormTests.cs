/*
 * Drives PIRAndSMRForm through both constructors. A TCApplication is passed to create a record,
 * and an application ID is passed to reload it; the tests then check the database and the reloaded
 * controls. The file also holds helpers shared with InvestFormTests. MakeApplication seeds an
 * application whose spec items store a length in their first parameter, plus a 1000 contract with
 * one 400 payment. Field reads a private field by reflection, and EditCell sets a grid cell then
 * raises OnCellEndEdit as a finished user edit would.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Lanrinix.InfoPower.Hibernate.Objects;
using Lanrinix.InfoPower.TechnologicalConnection;
using Lanrinix.InfoPower.TechnologicalConnection.Controls;
using Lanrinix.InfoPower.TechnologicalConnection.Dialogs;
using Lanrinix.InfoPower.TechnologicalConnection.Forms;
using Lanrinix.InfoPower.TechnologicalConnection.Forms.ListControls;
using NHibernate;
using Xunit;

namespace TechnologicalConnection.Tests
{
    public class PIRAndSMRFormTests
    {
        public PIRAndSMRFormTests()
        {
            Program.StartInit();
        }

        [Fact]
        public void ARecordWithExecutorsAndDocumentsIsSavedAndReloaded()
        {
            TCApplication app = MakeApplication("P", new DateTime(2025, 6, 1), null, 0.5m);
            using (PIRAndSMRForm form = new PIRAndSMRForm(app))
            {
                form.Show();
                Field<RadioButton>(form, "radioProjectNeed").PerformClick();
                Field<RadioButton>(form, "radioProjectWatchNeed").PerformClick();
                Field<TextBox>(form, "textProjectName").Text = "Проект линии";
                Field<AttachControl2>(form, "attachProject").StoreDocument = new StoreDocument("проект.pdf", DateTime.Now, Encoding.UTF8.GetBytes("проект"), StoreDocumentType.ProjectAttach);
                Field<AttachControl2>(form, "attachTechWatch").StoreDocument = new StoreDocument("акт.txt", DateTime.Now, Encoding.UTF8.GetBytes("акт"), StoreDocumentType.ProjectRusTechWatchAttach);
                Field<TabControl>(form, "tabControl1").SelectedTab = Field<TabPage>(form, "tpWorks");
                Field<RadioButton>(form, "radioWorksNeed").PerformClick();
                // After this click the SMR organization is expected to be
                // Program.OwnerOrganization, as checked after saving.
                Field<Button>(form, "btnDefSMR").PerformClick();
                AddExecutor(form, "Иванов Иван Иванович");
                AddExecutor(form, "Петров Пётр Петрович");
                Field<Button>(form, "btnSave").PerformClick();
            }

            using (ISession s = Program.InfoPowerRepository.GetSession())
            {
                PIRAndSMR pir = s.Get<PIRAndSMR>(app.TCApplicationID);
                Assert.Equal("Проект линии", pir.ProjectName);
                Assert.Equal("проект", Encoding.UTF8.GetString(pir.ProjectDocument.Binaries));
                Assert.Equal("акт.txt", pir.TechWatchDocument.DocumentName);
                Assert.Equal(Program.OwnerOrganization.LegalEntityID, pir.SMROrganization.LegalEntityID);
                // The two chosen employees are expected to carry IDs 1 and 2.
                Assert.Equal(new[] { 1, 2 }, pir.SMRWorksExecutors.Select(w => w.Executor.EmpID).OrderBy(i => i));
            }
            using (PIRAndSMRForm form = new PIRAndSMRForm(app.TCApplicationID))
            {
                form.Show();
                DataGridView executors = Field<DataGridView>(form, "dgvSMRExecutors");
                Assert.Equal(new[] { 1, 2 }, executors.Rows.Cast<DataGridViewRow>().Select(r => ((Employee)r.Cells["Executor.Name"].Tag).EmpID).OrderBy(i => i));
                Assert.Equal("проект.pdf", Field<AttachControl2>(form, "attachProject").StoreDocument.DocumentName);
                // Pay shows the contract Cost of 1000 and real pay the 400 paid by
                // MakeApplication, both formatted by decimal.ToString in the current culture.
                Assert.Equal(1000.00m.ToString(), Field<TextBox>(form, "textPay").Text);
                Assert.Equal(400.00m.ToString(), Field<TextBox>(form, "textPayReal").Text);
            }
        }

        [Fact]
        public void CostsFollowTheWorkTypeFormulasOnKnownVolumes()
        {
            TCApplication app = MakeApplication("C", new DateTime(2025, 6, 1), null, 2.5m);
            using (PIRAndSMRForm form = new PIRAndSMRForm(app))
            {
                form.Show();
                DataGridView works = Field<DataGridView>(form, "dgvWorks");
                // Length 2.5 gives cost 2.5 × 850000 = 2125000, PIR at 18% = 382500, and a total
                // of 2507500.
                Assert.Equal(2125000m, works[Field<DataGridViewColumn>(form, "ColumnCost1").Index, 0].Value);
                Assert.Equal(382500m, works[Field<DataGridViewColumn>(form, "ColumnPIR").Index, 0].Value);
                Assert.Equal(2507500m, works[Field<DataGridViewColumn>(form, "ColumnAll").Index, 0].Value);
                // Planned material is 2.5 × 500000 = 1250000, and mechanisms 2.5 × 150000 =
                // 375000.
                Assert.Equal(1250000m, decimal.Parse(Field<TextBox>(form, "textPlanMaterialCost").Text));
                Assert.Equal(375000m, decimal.Parse(Field<TextBox>(form, "textPlanMechCost").Text));

                // Rows 1 and 2 take the project and actual cost, which the two total text boxes
                // then show.
                EditCell(works, Field<DataGridViewColumn>(form, "ColumnCost1").Index, 1, 2200000m);
                EditCell(works, Field<DataGridViewColumn>(form, "ColumnCost1").Index, 2, 2300000m);
                Assert.Equal("2200000", Field<TextBox>(form, "textProjectAllCost").Text);
                Assert.Equal("2300000", Field<TextBox>(form, "textFactAllCost").Text);
                Field<Button>(form, "btnSave").PerformClick();
            }
            using (PIRAndSMRForm form = new PIRAndSMRForm(app.TCApplicationID))
            {
                form.Show();
                DataGridView works = Field<DataGridView>(form, "dgvWorks");
                // After reload each total is cost plus 18%: 2200000 × 1.18 = 2596000 and 2300000 ×
                // 1.18 = 2714000.
                Assert.Equal(2596000m, works[Field<DataGridViewColumn>(form, "ColumnAll").Index, 1].Value);
                Assert.Equal(2714000m, works[Field<DataGridViewColumn>(form, "ColumnAll").Index, 2].Value);
            }
        }

        [Fact]
        public void EachSectionRecordsItsOwnLastEditor()
        {
            TCApplication app = MakeApplication("E", new DateTime(2025, 6, 1), null, 1m);
            using (ISession s = Program.InfoPowerRepository.GetSession())
            using (ITransaction t = s.BeginTransaction())
            {
                Employee other = s.Get<Employee>(1);
                // All three sections start with employee 1 as their recorded executor.
                s.Save(new PIRAndSMR(app.TCApplicationID, s.Get<TCApplication>(app.TCApplicationID)) { ProjectExecutor = other, ProjectApplicantExecutor = other, WorksExecutor = other });
                t.Commit();
            }
            using (PIRAndSMRForm form = new PIRAndSMRForm(app.TCApplicationID))
            {
                form.Show();
                Field<TextBox>(form, "textProjectApplicantNumber").Text = "ПЗ-1";
                // Only the applicant section was edited, so it shows executor 2 while the
                // untouched project section keeps 1.
                Assert.Equal(1, Field<ExecutorControl>(form, "executorCtrProject").Employee.EmpID);
                Assert.Equal(2, Field<ExecutorControl>(form, "executorCtrProjectApplicant").Employee.EmpID);
                Field<TextBox>(form, "textContractNumberSMR").Text = "СМР-1";
                Field<Button>(form, "btnSave").PerformClick();
            }
            using (ISession s = Program.InfoPowerRepository.GetSession())
            {
                PIRAndSMR pir = s.Get<PIRAndSMR>(app.TCApplicationID);
                Assert.Equal(1, pir.ProjectExecutor.EmpID);
                Assert.Equal(2, pir.ProjectApplicantExecutor.EmpID);
                // The works section was edited through its contract number and saves executor 2 as
                // well.
                Assert.Equal(2, pir.WorksExecutor.EmpID);
            }
        }

        internal static TCApplication MakeApplication(string prefix, DateTime? fulfilment, DateTime? signing, params decimal[] lengths)
        {
            using (ISession s = Program.InfoPowerRepository.GetSession())
            using (ITransaction t = s.BeginTransaction())
            {
                // Prefix plus a random suffix keeps application, spec and contract numbers apart
                // across tests.
                string number = prefix + "-" + Guid.NewGuid().ToString("N").Substring(0, 8);
                ConsumingObject co = new ConsumingObject { Name = "Дом " + number };
                s.Save(co);
                TCApplication app = new TCApplication(co, s.Get<TCApplicationCause>(1), number);
                s.Save(app);
                Spec spec = new Spec(app, "ТУ-" + number) { FulfilmentDate = fulfilment, SigningDate = signing };
                // Every item uses work type 1. Its first parameter holds the length, written in
                // invariant culture so 2.5 is stored as "2.5" whatever the current culture.
                WorkType line = s.Get<WorkType>(1);
                for (int i = 0; i < lengths.Length; i++)
                {
                    // Item numbers start at 1, which the cost tests read back as ItemNum.
                    SpecItem item = (SpecItem)spec.AddItem(typeof(SpecItem), i + 1);
                    item.WorkType = line;
                    item.CostType = line.CostType;
                    item.ForInvestProgramm = true;
                    item.SpecItemParams.Add(new SpecItemParam { Id = new SpecItemParamId(item, line.WorkTypeParams[0]), ParamValue = lengths[i].ToString(System.Globalization.CultureInfo.InvariantCulture) });
                }
                s.Save(spec);
                Contract contract = new Contract { TCApplication = app, ContractNumber = "Д-" + number, Cost = 1000m };
                ((ContractOutgoing)contract.AddItem(typeof(ContractOutgoing), 1)).PaySize = 400m;
                s.Save(contract);
                t.Commit();
                return app;
            }
        }

        internal static T Field<T>(object owner, string name)
        {
            // Looks only at instance fields declared on the runtime type. A wrong name makes
            // GetField return null, and the call then throws NullReferenceException.
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        internal static void EditCell(DataGridView grid, int column, int row, object value)
        {
            grid[column, row].Value = value;
            typeof(DataGridView).GetMethod("OnCellEndEdit", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(grid, new object[] { new DataGridViewCellEventArgs(column, row) });
        }

        private static void AddExecutor(PIRAndSMRForm form, string fullName)
        {
            // Every 100 ms the tick checks the open forms for a FindEmployersDialog. Once one
            // appears it stops itself and double-clicks the first grid cell whose value equals
            // fullName.
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += delegate
            {
                FindEmployersDialog dialog = Application.OpenForms.OfType<FindEmployersDialog>().FirstOrDefault();
                if (dialog == null)
                    return;
                timer.Stop();
                DataGridView grid = Field<FindEmployersControl>(dialog, "findEmployersControl").Grid;
                DataGridViewCell cell = grid.Rows.Cast<DataGridViewRow>().SelectMany(r => r.Cells.Cast<DataGridViewCell>()).First(c => fullName.Equals(c.Value));
                grid.CurrentCell = cell;
                typeof(DataGridView).GetMethod("OnCellDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(grid, new object[] { new DataGridViewCellEventArgs(cell.ColumnIndex, cell.RowIndex) });
            };
            // The timer is started before the click so that it ticks while the click is still
            // handling the dialog; it is disposed only after the click returns.
            timer.Start();
            Field<Button>(form, "btnAddSMRExecutor").PerformClick();
            timer.Dispose();
        }
    }
}
