/*
 * Abstract two-tab form that either picks an existing object of type T or creates and saves a new
 * one. The first tab searches by name into a list box, or hosts a subclass control set through
 * SetChooser. Subclass constructors fill the second tab top to bottom with AddField, AddDate,
 * AddRow and AddAddress. OK or a double-click calls Accept, which takes the chosen item or builds
 * one with CreateNew, saves it through Store inside a transaction and closes with Result set.
 * Session must be assigned before the form loads, since OnLoad and the search use it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Lanrinix.InfoPower.TechnologicalConnection.Controls;
using NHibernate;
using NHibernate.Criterion;

namespace Lanrinix.InfoPower.TechnologicalConnection.Dialogs
{
    public abstract class ChooseOrNewDialog<T> : Form where T : class
    {
        private readonly T preselected;
        private readonly TabControl tabControl = new TabControl();
        private readonly TabPage tabChoose = new TabPage("Выбрать");
        private readonly TabPage tabNew = new TabPage();
        private readonly TextBox txtSearch = new TextBox();
        private readonly ListBox lstFound = new ListBox();
        /// <summary>
        /// Y position for the next row on the new-object tab; AddRow advances it by 26 pixels and
        /// AddAddress by 102.
        /// </summary>
        private int fieldTop = 8;
        private T result;

        protected ChooseOrNewDialog(T preselected, string title, string newTitle, Size size)
        {
            this.preselected = preselected;
            SuspendLayout();
            // Widths derive from the requested size, e.g. a 510-wide dialog gets a 400-wide search
            // box and the search button at x = 412.
            Panel panelSearch = new Panel { Dock = DockStyle.Top, Size = new Size(size.Width - 16, 34) };
            txtSearch.Location = new Point(6, 8);
            txtSearch.Size = new Size(size.Width - 110, 20);
            Button btnSearch = new Button { Location = new Point(size.Width - 98, 6), Size = new Size(75, 23), Text = "Найти", UseVisualStyleBackColor = true };
            btnSearch.Click += delegate { Search(); };
            panelSearch.Controls.Add(txtSearch);
            panelSearch.Controls.Add(btnSearch);
            // Items show their Name property, the same property the search filters on.
            lstFound.DisplayMember = "Name";
            lstFound.Dock = DockStyle.Fill;
            lstFound.IntegralHeight = false;
            lstFound.DoubleClick += new EventHandler(Accept);
            tabChoose.Controls.Add(lstFound);
            tabChoose.Controls.Add(panelSearch);
            tabChoose.UseVisualStyleBackColor = true;
            tabNew.AutoScroll = true;
            tabNew.Text = newTitle;
            tabNew.UseVisualStyleBackColor = true;
            tabControl.Controls.Add(tabChoose);
            tabControl.Controls.Add(tabNew);
            tabControl.Dock = DockStyle.Fill;
            Panel panelButtons = new Panel { Dock = DockStyle.Bottom, Size = new Size(size.Width, 36) };
            // OK and Cancel sit at fixed offsets from the right edge, e.g. x = 342 and 423 for a
            // 510-wide form.
            Button btnOK = new Button { Anchor = AnchorStyles.Top | AnchorStyles.Right, Location = new Point(size.Width - 168, 6), Size = new Size(75, 23), Text = "OK", UseVisualStyleBackColor = true };
            btnOK.Click += new EventHandler(Accept);
            Button btnCancel = new Button { Anchor = AnchorStyles.Top | AnchorStyles.Right, DialogResult = DialogResult.Cancel, Location = new Point(size.Width - 87, 6), Size = new Size(75, 23), Text = "Отмена", UseVisualStyleBackColor = true };
            panelButtons.Controls.Add(btnOK);
            panelButtons.Controls.Add(btnCancel);
            // Cancel carries DialogResult.Cancel and is the CancelButton, so Escape also closes
            // the form with Cancel.
            CancelButton = btnCancel;
            ClientSize = size;
            Controls.Add(tabControl);
            Controls.Add(panelButtons);
            StartPosition = FormStartPosition.CenterParent;
            Text = title;
            ResumeLayout(false);
        }

        /// <summary>
        /// Must be set before the form loads: OnLoad, Search, Store and subclass overrides all read
        /// it.
        /// </summary>
        public ISession Session { protected get; set; }

        public T Result
        {
            get { return result; }
        }

        protected virtual T Chosen
        {
            // Null when nothing is selected or the item is not a T, which makes Accept leave the
            // dialog open.
            get { return lstFound.SelectedItem as T; }
        }

        protected abstract T CreateNew();

        protected abstract string SaveError { get; }

        protected virtual void Store(T created)
        {
            // Runs inside the transaction Accept opens, so an override can save related objects in
            // the same commit.
            Session.Save(created);
        }

        protected virtual void LoadChooser()
        {
            // Runs once from OnLoad. A preselected object seeds the search box with its display
            // text to narrow the list, and is then selected if it is among the results.
            if (preselected != null)
                txtSearch.Text = lstFound.GetItemText(preselected);
            Search();
            if (preselected != null)
                lstFound.SelectedItem = preselected;
        }

        protected void SetChooser(Control chooser)
        {
            // Replaces the search panel and list box with the subclass control. The base Chosen
            // still reads the detached list box, so a subclass using this also overrides Chosen,
            // as ConsumingObjectDialog does.
            tabChoose.Controls.Clear();
            chooser.Dock = DockStyle.Fill;
            tabChoose.Controls.Add(chooser);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Only AddressControl children placed directly on the new-object tab get the session;
            // controls nested deeper are not visited.
            foreach (Control control in tabNew.Controls)
            {
                if (control is AddressControl)
                    ((AddressControl)control).Session = Session;
            }
            LoadChooser();
        }

        private void Search()
        {
            lstFound.Items.Clear();
            // Case-insensitive substring match on Name, sorted by Name; an empty box matches every
            // row. T must have a mapped Name property, and % or _ typed by the user act as LIKE
            // wildcards.
            foreach (T found in Session.CreateCriteria(typeof(T))
                .Add(Restrictions.InsensitiveLike("Name", "%" + txtSearch.Text + "%"))
                .AddOrder(Order.Asc("Name"))
                .List<T>())
                lstFound.Items.Add(found);
        }

        protected void Accept(object sender, EventArgs e)
        {
            // The visible tab decides the action: take an existing object or create a new one.
            if (tabControl.SelectedTab == tabChoose)
            {
                result = Chosen;
                // Nothing chosen keeps the dialog open.
                if (result == null)
                    return;
            }
            else
            {
                T created = CreateNew();
                // CreateNew returns null after showing its own validation message, and the dialog
                // stays open.
                if (created == null)
                    return;
                ITransaction transaction = Session.BeginTransaction();
                try
                {
                    Store(created);
                    transaction.Commit();
                }
                catch (Exception ex)
                {
                    transaction.Rollback();
                    // On failure the transaction is rolled back, the error is logged under
                    // SaveError and the dialog stays open with Result unchanged.
                    Program.TCLog.Log(SaveError, LogLevel.Error, true, ex);
                    return;
                }
                // Result is set only after a successful commit.
                result = created;
            }
            DialogResult = DialogResult.OK;
        }

        protected TControl AddRow<TControl>(string caption, TControl control, int width) where TControl : Control
        {
            // The caption label goes at x = 6 and the control at x = 150 on the same row, so rows
            // start at y = 8, 34, 60 and so on.
            tabNew.Controls.Add(new Label { AutoSize = true, Location = new Point(6, fieldTop + 3), Text = caption });
            control.Location = new Point(150, fieldTop);
            control.Width = width;
            tabNew.Controls.Add(control);
            fieldTop += 26;
            return control;
        }

        protected TextBox AddField(string caption, int maxLength)
        {
            return AddRow(caption, new TextBox { MaxLength = maxLength }, 340);
        }

        protected DateTimePicker AddDate(string caption)
        {
            // Starts unchecked, so DateOrNull returns null until the user ticks the box.
            return AddRow(caption, new DateTimePicker { Checked = false, Format = DateTimePickerFormat.Short, ShowCheckBox = true }, 120);
        }

        protected AddressControl AddAddress(string caption)
        {
            tabNew.Controls.Add(new Label { AutoSize = true, Location = new Point(6, fieldTop + 3), Text = caption });
            // An address block takes 102 pixels: the caption on one line and the AddressControl 20
            // pixels below it.
            AddressControl address = new AddressControl { Location = new Point(10, fieldTop + 20) };
            tabNew.Controls.Add(address);
            fieldTop += 102;
            return address;
        }

        protected static string TextOrNull(TextBox text)
        {
            // Whitespace-only input counts as empty; otherwise the trimmed text is returned, e.g.
            // "  abc " gives "abc".
            return text.Text.Trim() == string.Empty ? null : text.Text.Trim();
        }

        protected static DateTime? DateOrNull(DateTimePicker dtp)
        {
            // An unchecked picker means no date, and Date drops the time part.
            return dtp.Checked ? dtp.Value.Date : (DateTime?)null;
        }
    }
}
