/*
 * Tests the reflection-driven list controls and ObjectReflector against the live database. The
 * constructor seeds two consuming objects named with a per-instance marker, one connected and one
 * not. Each has an application numbered marker-1 or marker-2, filed in January and March 2020
 * under causes 1 and 2. Tests host a control in a shown Form, call InitReflect, fill filter
 * controls located with Ui.Get, and use Find to run a search and count the rows. The last test
 * covers AttachControl2 holding and opening documents.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Lanrinix.InfoPower.Hibernate.Objects;
using Lanrinix.InfoPower.TechnologicalConnection;
using Lanrinix.InfoPower.TechnologicalConnection.Controls;
using Lanrinix.InfoPower.TechnologicalConnection.Forms.ListControls;
using NHibernate;
using Xunit;

namespace TechnologicalConnection.Tests
{
    public class ListTests
    {
        /// <summary>
        /// Random marker that prefixes every seeded name and number, so filters on it see only this
        /// instance's rows.
        /// </summary>
        private readonly string marker = "L" + Guid.NewGuid().ToString("N").Substring(0, 8);

        public ListTests()
        {
            Program.StartInit();
            using (ISession s = Program.InfoPowerRepository.GetSession())
            using (ITransaction t = s.BeginTransaction())
            {
                ConsumingObject connected = new ConsumingObject { Name = marker + " дом", IsConnected = true };
                ConsumingObject notConnected = new ConsumingObject { Name = marker + " склад" };
                s.Save(connected);
                s.Save(notConnected);
                // The two applications differ in cause and filing date, which the combo and date
                // tests depend on.
                s.Save(new TCApplication(connected, s.Get<TCApplicationCause>(1), marker + "-1") { FilingDate = new DateTime(2020, 1, 10) });
                s.Save(new TCApplication(notConnected, s.Get<TCApplicationCause>(2), marker + "-2") { FilingDate = new DateTime(2020, 3, 10) });
                t.Commit();
            }
        }

        private static int Find<T>(BaseListControl<T> list) where T : class
        {
            ((Button)list.Controls.Find("btnFind", true)[0]).PerformClick();
            // Clicks the btnFind button found anywhere inside the control, searching nested
            // children too, and returns how many rows the search left in the grid.
            return list.Grid.Rows.Count;
        }

        [Fact]
        public void ApplicationListFiltersByTextDatesAndNestedProperty()
        {
            // The session is set before InitReflect, and the Form is shown first so the filter
            // controls are created.
            TCApplicationsControls list = new TCApplicationsControls { Session = Program.InfoPowerRepository.GetSession() };
            new Form { Controls = { list } }.Show();
            list.InitReflect();
            // The lower-case marker still finds both numbers, so the text filter ignores case.
            Ui.Get<TextBox>(list, "txtTCApplicationNumber").Text = marker.ToLower();
            Assert.Equal(2, Find(list));

            DateTimePicker from = Ui.Get<DateTimePicker>(list, "dtpgeFilingDate");
            from.Value = new DateTime(2020, 2, 1);
            // The lower bound applies only while the picker is checked; from 1 February only the
            // March application remains.
            from.Checked = true;
            Assert.Equal(1, Find(list));
            Assert.Equal(marker + "-2", list.CurrentSelected.TCApplicationNumber);

            // Unchecking drops the lower bound, so only the upper bound set next applies, keeping
            // the January application.
            from.Checked = false;
            DateTimePicker to = Ui.Get<DateTimePicker>(list, "dtpleFilingDate");
            to.Value = new DateTime(2020, 2, 1);
            to.Checked = true;
            Assert.Equal(1, Find(list));
            Assert.Equal(marker + "-1", list.CurrentSelected.TCApplicationNumber);

            to.Checked = false;
            // The underscore name filters on the nested ConsumingObject.Name. The number filter
            // still holds the marker, so only this instance's "склад" matches, and FilterValues
            // records the text under the same key.
            Ui.Get<TextBox>(list, "txtConsumingObject_Name").Text = "склад";
            Assert.Equal(1, Find(list));
            Assert.Equal("склад", list.FilterValues["ConsumingObject_Name"]);
        }

        [Fact]
        public void ThreeStateCheckBoxFiltersYesNoOrAll()
        {
            ConsumingObjectsControl list = new ConsumingObjectsControl { Session = Program.InfoPowerRepository.GetSession() };
            new Form { Controls = { list } }.Show();
            list.InitReflect();
            Ui.Get<TextBox>(list, "txtName").Text = marker;
            // Before the check state is set, both the connected and the unconnected object match.
            Assert.Equal(2, Find(list));
            CheckBox connected = Ui.Get<CheckBox>(list, "chkIsConnected");
            // Checked keeps only IsConnected objects and Unchecked only the others, so each state
            // narrows the result to one row.
            connected.CheckState = CheckState.Checked;
            Assert.Equal(1, Find(list));
            Assert.Equal(marker + " дом", list.CurrentSelected.Name);
            connected.CheckState = CheckState.Unchecked;
            Assert.Equal(1, Find(list));
            Assert.Equal(marker + " склад", list.CurrentSelected.Name);
        }

        [Fact]
        public void SearchShowsTheRowsAsAnotherSessionSavedThem()
        {
            ConsumingObjectsControl list = new ConsumingObjectsControl { Session = Program.InfoPowerRepository.GetSession() };
            new Form { Controls = { list } }.Show();
            list.InitReflect();
            Ui.Get<TextBox>(list, "txtName").Text = marker + " дом";
            Assert.Equal(1, Find(list));
            // A separate session changes and commits the category while the list keeps its own
            // session open.
            using (ISession s = Program.InfoPowerRepository.GetSession())
            using (ITransaction t = s.BeginTransaction())
            {
                s.Get<ConsumingObject>(list.CurrentSelected.ID).Category = 2;
                t.Commit();
            }
            // Searching again must show the committed category 2, not the value the list loaded
            // before.
            Find(list);
            Assert.Equal(2, list.CurrentSelected.Category);
        }

        [Fact]
        public void ComboSelectionBecomesAnEqualityCriterion()
        {
            ISession s = Program.InfoPowerRepository.GetSession();
            ComboBox combo = new ComboBox();
            new Form { Controls = { combo } }.Show();
            // Fills the combo with the TCApplicationCause rows so SelectedValue can choose cause 2
            // by its ID.
            ObjectReflector.FillCombo(combo, typeof(TCApplicationCause), s);
            combo.SelectedValue = 2;
            // The Like restriction limits the criteria to this instance's applications before the
            // combo adds its own condition.
            ICriteria crit = s.CreateCriteria(typeof(TCApplication)).Add(NHibernate.Criterion.Restrictions.Like("TCApplicationNumber", marker + "%"));
            // True means the combo contributed a restriction. Only marker-2 was saved with cause
            // 2, so UniqueResult returns exactly it.
            Assert.True(ObjectReflector.ReflectControlToCriteria(combo, "TCApplicationCause", typeof(TCApplication), crit));
            Assert.Equal(marker + "-2", crit.UniqueResult<TCApplication>().TCApplicationNumber);
        }

        [Fact]
        public void AttachControlKeepsADocumentSetAfterNullAndOpensTheOneItHolds()
        {
            AttachControl2 attach = new AttachControl2();
            // Assigning null to an empty control leaves it empty, and a document assigned
            // afterwards is held as the same instance.
            attach.StoreDocument = null;
            Assert.Null(attach.StoreDocument);
            StoreDocument doc = new StoreDocument("проект.docx", DateTime.Now, new byte[] { 1 }, StoreDocumentType.ProjectAttach);
            attach.StoreDocument = doc;
            Assert.Same(doc, attach.StoreDocument);

            // Opens the first document, then replaces it; the second open must write the new
            // document's bytes, not the first one's.
            Open(attach);
            attach.StoreDocument = new StoreDocument("акт.txt", DateTime.Now, new byte[] { 2 }, StoreDocumentType.ProjectAttach);
            Assert.Equal(new byte[] { 2 }, File.ReadAllBytes(Open(attach)));
        }

        private static string Open(AttachControl2 attach)
        {
            // Raises the protected OnDoubleClick on the inner text box inside Ui.Opening.
            // Afterwards the private tempPath field holds the file the control wrote, which the
            // test reads back.
            Ui.Opening(() => typeof(TextBox).GetMethod("OnDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(attach.Controls["textAttachControl"], new object[] { EventArgs.Empty }));
            return (string)typeof(AttachControl2).GetField("tempPath", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(attach);
        }
    }
}
