/*
 * Exercises the investment-program form against the live repository. Each test seeds applications
 * through MakeApplication, pulled in from PIRAndSMRFormTests by the static import. The numbers
 * carry this instance's token, and Open narrows the form to the year 2025 and to spec numbers
 * matching that token. Tests then set private filter controls, found by reflection through Field.
 * Shown clicks Refresh and returns the distinct spec numbers in the form's private list, so each
 * assertion compares against Numbers, which builds the expected "ТУ-" numbers the same way
 * MakeApplication does. Update changes an application in its own committed session, outside the
 * form's.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ClosedXML.Excel;
using Lanrinix.InfoPower.Hibernate.Objects;
using Lanrinix.InfoPower.TechnologicalConnection;
using Lanrinix.InfoPower.TechnologicalConnection.Forms;
using NHibernate;
using Xunit;
using static TechnologicalConnection.Tests.PIRAndSMRFormTests;

namespace TechnologicalConnection.Tests
{
    public class InvestFormTests
    {
        /// <summary>
        /// Random eight-hex suffix behind "I", passed as the MakeApplication prefix, so every spec
        /// number seeded by this instance contains it and Open's spec-number filter hides other
        /// tests' rows in the shared database.
        /// </summary>
        private readonly string token = "I" + Guid.NewGuid().ToString("N").Substring(0, 8);

        public InvestFormTests()
        {
            // xUnit builds a new instance for every test, so this runs before each one; the
            // helpers rely on Program.InfoPowerRepository afterwards.
            Program.StartInit();
        }

        [Fact]
        public void PeriodSpecNumberApplicantAndParameterFiltersKeepOnlyMatchingItems()
        {
            // inPeriod is dated only by fulfilment and signedInPeriod only by signing, both in
            // 2025; the third application has both dates in 2020, outside Open's window, and must
            // never appear.
            TCApplication inPeriod = Make(new DateTime(2025, 6, 1), null, 1.5m);
            TCApplication signedInPeriod = Make(null, new DateTime(2025, 3, 15), 0.8m);
            Make(new DateTime(2020, 9, 1), new DateTime(2020, 3, 1), 2m);
            Update(inPeriod, (s, app) => app.LegalEntity = Saved(s, new Individual { Name = "Смирнов Алексей Петрович" }));
            Update(signedInPeriod, (s, app) => app.LegalEntity = Saved(s, new Organization { Name = "ООО «Ромашка»" }));

            using (InvestForm form = Open())
            {
                // Both 2025 applications show, so either date falling inside the window is enough
                // to include an item.
                Assert.Equal(Numbers(inPeriod, signedInPeriod), Shown(form));
                // Lower-case "смирнов" still selects the Individual named with a capital letter,
                // so the applicant filter ignores case.
                Field<TextBox>(form, "textAplicant").Text = "смирнов";
                Assert.Equal(Numbers(inPeriod), Shown(form));
                Field<TextBox>(form, "textAplicant").Text = string.Empty;
                // Parameter name plus value 0.8 selects signedInPeriod, the only application whose
                // item was seeded with length 0.8.
                Field<TextBox>(form, "textParameter").Text = "Протяжённость, км";
                Field<TextBox>(form, "textValue").Text = "0.8";
                Assert.Equal(Numbers(signedInPeriod), Shown(form));
                Field<TextBox>(form, "textParameter").Text = string.Empty;
                // Replacing the token with inPeriod's full spec number narrows the result to that
                // application alone.
                Field<TextBox>(form, "textSpecNumber").Text = Numbers(inPeriod).Single();
                Assert.Equal(Numbers(inPeriod), Shown(form));
            }
        }

        [Fact]
        public void PaidAndSignedFiltersKeepOnlyPaidAndFullySignedContracts()
        {
            // The four applications start identical, each with a 400 payment against a 1000
            // contract from MakeApplication; Update then gives each a different contract state.
            TCApplication paid = Make(new DateTime(2025, 6, 1), null, 1m);
            TCApplication unsigned = Make(new DateTime(2025, 6, 1), null, 1m);
            TCApplication noContract = Make(new DateTime(2025, 6, 1), null, 1m);
            TCApplication signed = Make(new DateTime(2025, 6, 1), null, 1m);
            Update(paid, (s, app) =>
            {
                // Both sides sign, and a second 600 payment brings the paid total to 400 + 600 =
                // 1000, the contract Cost.
                Sign(app.Contract, true, true);
                ((ContractOutgoing)app.Contract.AddItem(typeof(ContractOutgoing), 2)).PaySize = 600m;
            });
            // Only the applicant signs, so the contract lacks the company signature.
            Update(unsigned, (s, app) => Sign(app.Contract, false, true));
            // The contract row is removed and NoContract set, rather than leaving a contract
            // without dates.
            Update(noContract, (s, app) => { s.Delete(app.Contract); app.NoContract = true; });
            Update(signed, (s, app) => Sign(app.Contract, true, true));

            using (InvestForm form = Open())
            {
                Field<CheckBox>(form, "chbPay").Checked = true;
                // Only the fully paid contract passes; signed has paid 400 of 1000.
                Assert.Equal(Numbers(paid), Shown(form));
                Field<CheckBox>(form, "chbPay").Checked = false;
                Field<CheckBox>(form, "chkSign").Checked = true;
                // unsigned is dropped while noContract passes, so an application flagged as having
                // no contract is not excluded by the signature filter.
                Assert.Equal(Numbers(paid, noContract, signed), Shown(form));
            }
        }

        [Fact]
        public void CostsComeFromTheFormulaAndSavedCostsLandOnTheirItemsAfterSorting()
        {
            // Three items with lengths 1, 2 and 3, so item N carries length N.
            Make(new DateTime(2025, 6, 1), null, 1m, 2m, 3m);
            using (InvestForm form = Open())
            {
                // Shown fills the grid before the work class is chosen and the cells are read.
                Shown(form);
                Field<ComboBox>(form, "comboWorkClass").SelectedItem = "Строительство";
                DataGridView grid = Field<DataGridView>(form, "treeGridView1");
                int id = Field<DataGridViewColumn>(form, "ColumnID").Index, cost = Field<DataGridViewColumn>(form, "ColumnCost1").Index;
                // Rows whose ID cell is empty carry no SpecItemId and are skipped.
                foreach (DataGridViewRow row in grid.Rows.Cast<DataGridViewRow>().Where(r => r.Cells[id].Value != null))
                {
                    // Cost is length times 850000; for item 3 that is 2550000, and its PIR column
                    // at 18% is 459000.
                    decimal expected = ((SpecItemId)row.Cells[id].Value).ItemNum * 850000m;
                    Assert.Equal(expected, (decimal)row.Cells[cost].Value);
                    Assert.Equal(expected * 0.18m, (decimal)row.Cells[Field<DataGridViewColumn>(form, "ColumnPIR").Index].Value);
                }

                // Sorting by PIR descending moves item 1, which has the smallest PIR, off row 0,
                // as the next assertion checks. The save must therefore match the edited cost to
                // its item by ID, not by row position.
                grid.Sort(Field<DataGridViewColumn>(form, "ColumnPIR"), ListSortDirection.Descending);
                DataGridViewRow first = grid.Rows.Cast<DataGridViewRow>().Single(r => r.Cells[id].Value is SpecItemId && ((SpecItemId)r.Cells[id].Value).ItemNum == 1);
                SpecItemId firstId = (SpecItemId)first.Cells[id].Value;
                Assert.NotEqual(0, first.Index);
                EditCell(grid, cost, first.Index, 999m);
                Field<ToolStripButton>(form, "btnSave").PerformClick();
                // Only item 1 gets a stored SpecItemCost, holding 999; items 2 and 3 have no
                // stored cost row.
                Assert.Equal(new decimal?[] { 999m, null, null }, Costs(firstId.SpecID));

                // Clicking the formula column on that row, through the protected OnCellClick,
                // restores the formula value 1 × 850000. The following save then removes the
                // stored cost, leaving all three null.
                typeof(DataGridView).GetMethod("OnCellClick", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(grid, new object[] { new DataGridViewCellEventArgs(Field<DataGridViewColumn>(form, "ColumnFormula").Index, first.Index) });
                Assert.Equal(850000m, (decimal)first.Cells[cost].Value);
                Field<ToolStripButton>(form, "btnSave").PerformClick();
                Assert.Equal(new decimal?[] { null, null, null }, Costs(firstId.SpecID));
            }
        }

        [Fact]
        public void ExportOfAllWorksGivesEachWorkClassASheetWhileRefreshWaitsForIt()
        {
            TCApplication app = Make(new DateTime(2025, 6, 1), null, 1m);
            Update(app, (s, a) =>
            {
                // Second item with a new work type whose only field set is the description, so it
                // has no work class. The export is expected to put it on the "<не задано>" sheet
                // next to "Строительство".
                SpecItem item = (SpecItem)a.Spec.AddItem(typeof(SpecItem), 2);
                item.WorkType = Saved(s, new WorkType { Description = "Прокладка КЛ " + token });
                item.ForInvestProgramm = true;
            });
            // The export reports the path it wrote through Trace, so a listener writing into a
            // StringWriter captures it for reading back later.
            using (StringWriter log = new StringWriter())
            using (TextWriterTraceListener listener = new TextWriterTraceListener(log))
            using (InvestForm form = Open())
            {
                Trace.Listeners.Add(listener);
                Shown(form);
                Field<ToolStripButton>(form, "btnExcelOut").PerformClick();
                // Refresh is disabled immediately after the export starts and must stay so while
                // it runs.
                Assert.False(Field<ToolStripButton>(form, "btnRefresh").Enabled);
                // The export finishes in the background; messages are pumped until the export
                // button is enabled again, giving up after 30 seconds.
                for (DateTime stop = DateTime.Now.AddSeconds(30); !Field<ToolStripButton>(form, "btnExcelOut").Enabled && DateTime.Now < stop; )
                    Application.DoEvents();
                // Removed while the writer is still open, so Trace never writes into a disposed
                // listener.
                Trace.Listeners.Remove(listener);

                Assert.True(Field<ToolStripButton>(form, "btnRefresh").Enabled);
                // The single trace line ending in ".xlsx" is the file path; Single fails if the
                // export logged none or several.
                string written = log.ToString().Split('\n').Select(l => l.Trim()).Single(l => l.EndsWith(".xlsx"));
                using (XLWorkbook book = new XLWorkbook(written))
                    Assert.Equal(new[] { "Строительство", "<не задано>" }, book.Worksheets.Select(w => w.Name));
            }
        }

        /// <summary>
        /// Forwards the token as prefix so the spec numbers contain it and pass Open's filter.
        /// </summary>
        private TCApplication Make(DateTime? fulfilment, DateTime? signing, params decimal[] lengths)
        {
            return MakeApplication(token, fulfilment, signing, lengths);
        }

        private InvestForm Open()
        {
            InvestForm form = new InvestForm();
            // Shown before the filters are set, so the private controls exist and the form has
            // loaded.
            form.Show();
            // The window covers all of 2025; the 2020 applications fall outside it.
            Field<DateTimePicker>(form, "dtpStart").Value = new DateTime(2025, 1, 1);
            Field<DateTimePicker>(form, "dtpFinish").Value = new DateTime(2025, 12, 31);
            Field<TextBox>(form, "textSpecNumber").Text = token;
            return form;
        }

        private static List<string> Shown(InvestForm form)
        {
            Field<ToolStripButton>(form, "btnRefresh").PerformClick();
            // Distinct collapses applications with several items, and sorting matches the order
            // Numbers returns.
            return Field<IList<SpecItem>>(form, "list").Select(i => i.Spec.SpecNumber).Distinct().OrderBy(n => n).ToList();
        }

        private static List<string> Numbers(params TCApplication[] apps)
        {
            // Mirrors MakeApplication, which stores the spec number as "ТУ-" plus the application
            // number.
            return apps.Select(a => "ТУ-" + a.TCApplicationNumber).OrderBy(n => n).ToList();
        }

        private static void Sign(Contract contract, bool company, bool applicant)
        {
            // Fixed dates for a signed side; null leaves that side unsigned.
            contract.SigningCompanyDate = company ? new DateTime(2025, 2, 1) : (DateTime?)null;
            contract.SigningApplicantDate = applicant ? new DateTime(2025, 2, 2) : (DateTime?)null;
        }

        /// <summary>
        /// Saves into the caller's session so the new entity can be assigned as a reference in the
        /// same transaction, and returns it for inline use.
        /// </summary>
        private static T Saved<T>(ISession s, T obj)
        {
            s.Save(obj);
            return obj;
        }

        private static void Update(TCApplication app, Action<ISession, TCApplication> change)
        {
            using (ISession s = Program.InfoPowerRepository.GetSession())
            using (ITransaction t = s.BeginTransaction())
            {
                // The application is reloaded in this session so the change is tracked and flushed
                // on commit; the caller's object is not modified.
                change(s, s.Get<TCApplication>(app.TCApplicationID));
                t.Commit();
            }
        }

        private static decimal?[] Costs(int specId)
        {
            // Looks up the stored cost of items 1 to 3 of one spec by composite ID; an item
            // without a stored row yields null.
            using (ISession s = Program.InfoPowerRepository.GetSession())
                return new[] { 1, 2, 3 }.Select(n => s.Get<SpecItemCost>(new SpecItemId(specId, n))).Select(c => c == null ? null : c.CostSum).ToArray();
        }
    }
}
