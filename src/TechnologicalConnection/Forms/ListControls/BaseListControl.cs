/*
 * Shows a filterable, read-only grid of T entities loaded through an NHibernate session.
 * Subclasses add filter inputs with AddFilter. After the owner sets Session and calls InitReflect,
 * Search turns those inputs into criteria and refills the grid. Enter, Escape and double-click
 * raise Choose, and CurrentSelected maps the current row back into the last result.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Lanrinix.InfoPower.TechnologicalConnection.Controls;
using NHibernate;

namespace Lanrinix.InfoPower.TechnologicalConnection.Forms.ListControls
{
    public class BaseListControl<T> : UserControl where T : class
    {
        /// <summary>
        /// FilterKey strips the first matching prefix, so "txtName" becomes "Name" and
        /// "dtpgeFilingDate" becomes "geFilingDate".
        /// </summary>
        private static readonly string[] typePrefixes = { "txt", "dtp", "chk" };

        private FlowLayoutPanel panelFilter;
        private Button btnFind;
        private DataGridViewH dgvList;
        private ObjectReflector reflector;
        private IList result;

        public BaseListControl()
        {
            InitializeComponent();
        }

        public event EventHandler<ChooseResult> Choose;

        public ISession Session { get; set; }

        public DataGridViewH Grid
        {
            get { return dgvList; }
        }

        public T CurrentSelected
        {
            get
            {
                if (result == null || dgvList.CurrentRow == null)
                    return null;
                // Each grid row's Tag must hold an int index into result, or this cast fails.
                return (T)result[(int)dgvList.CurrentRow.Tag];
            }
        }

        public IDictionary<string, string> FilterValues
        {
            get
            {
                IDictionary<string, string> values = new Dictionary<string, string>();
                // Labels, btnFind and any other control types are skipped. Two inputs that yield
                // the same key would make Add throw.
                foreach (Control control in panelFilter.Controls)
                {
                    string key = FilterKey(control.Name);
                    if (control is TextBox)
                        values.Add(key, control.Text);
                    else if (control is DateTimePicker)
                    {
                        DateTimePicker dtp = (DateTimePicker)control;
                        values.Add(key, dtp.Checked ? dtp.Value.ToShortDateString() : string.Empty);
                    }
                    else if (control is CheckBox)
                    {
                        CheckState state = ((CheckBox)control).CheckState;
                        // A three-state box left Indeterminate reports an empty string, the same
                        // as an unchecked date picker.
                        values.Add(key, state == CheckState.Checked ? "Да" : state == CheckState.Unchecked ? "Нет" : string.Empty);
                    }
                }
                return values;
            }
        }

        /// <summary>
        /// Session must be set before this call, because both the reflector and the search use it.
        /// </summary>
        public void InitReflect()
        {
            reflector = new ObjectReflector(this, null, Session);
            Search();
        }

        protected void AddFilter(string caption, Control control)
        {
            if (caption != null)
                panelFilter.Controls.Add(new Label { Text = caption, AutoSize = true, Margin = new Padding(6, 7, 0, 3) });
            panelFilter.Controls.Add(control);
            // Moves btnFind to the end after each addition, so the button stays after every
            // filter.
            panelFilter.Controls.SetChildIndex(btnFind, panelFilter.Controls.Count - 1);
        }

        protected void Search()
        {
            // Searches made before InitReflect do nothing.
            if (reflector == null)
                return;
            ICriteria criteria = Session.CreateCriteria(typeof(T));
            reflector.ReflectControlToCriterias(criteria);
            result = criteria.List();
            // Each row is refreshed from the database, so entities already cached in the shared
            // session show their current values.
            foreach (object row in result)
                Session.Refresh(row);
            dgvList.ReflectListToDataGridView(result);
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Escape)
            {
                OnChoose(DialogResult.Cancel);
                return true;
            }
            if (keyData == Keys.Enter)
            {
                // Enter chooses the current row while the grid has focus and runs a search
                // otherwise; both keys are consumed.
                if (dgvList.Focused)
                    OnChoose(DialogResult.OK);
                else
                    Search();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void OnChoose(DialogResult dialogResult)
        {
            // OK with no current row is ignored, so handlers that receive OK can rely on
            // CurrentSelected.
            if (dialogResult == DialogResult.OK && CurrentSelected == null)
                return;
            if (Choose != null)
                Choose(this, new ChooseResult(dialogResult));
        }

        private static string FilterKey(string name)
        {
            foreach (string prefix in typePrefixes)
            {
                if (name.StartsWith(prefix))
                    return name.Substring(prefix.Length);
            }
            return name;
        }

        private void btnFind_Click(object sender, EventArgs e)
        {
            Search();
        }

        private void dgvList_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header cells report row index -1 and are ignored.
            if (e.RowIndex >= 0)
                OnChoose(DialogResult.OK);
        }

        /// <summary>
        /// The Fill grid is added before the Top filter panel, so docking lays out the panel first
        /// and the grid takes the space below it.
        /// </summary>
        private void InitializeComponent()
        {
            panelFilter = new FlowLayoutPanel();
            btnFind = new Button();
            dgvList = new DataGridViewH();
            ((System.ComponentModel.ISupportInitialize)dgvList).BeginInit();
            SuspendLayout();
            panelFilter.AutoSize = true;
            panelFilter.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            panelFilter.Dock = DockStyle.Top;
            panelFilter.Padding = new Padding(3);
            panelFilter.TabIndex = 0;
            btnFind.Name = "btnFind";
            btnFind.Size = new Size(75, 23);
            btnFind.TabIndex = 100;
            btnFind.Text = "Найти";
            btnFind.UseVisualStyleBackColor = true;
            btnFind.Click += new EventHandler(btnFind_Click);
            panelFilter.Controls.Add(btnFind);
            dgvList.AllowUserToAddRows = false;
            dgvList.AllowUserToDeleteRows = false;
            dgvList.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dgvList.Dock = DockStyle.Fill;
            dgvList.MultiSelect = false;
            dgvList.Name = "dgvList";
            dgvList.ReadOnly = true;
            dgvList.RowHeadersVisible = false;
            dgvList.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvList.TabIndex = 1;
            dgvList.CellDoubleClick += new DataGridViewCellEventHandler(dgvList_CellDoubleClick);
            Controls.Add(dgvList);
            Controls.Add(panelFilter);
            Size = new Size(600, 361);
            ((System.ComponentModel.ISupportInitialize)dgvList).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
