using System;
using System.Drawing;
using System.Windows.Forms;
using Lanrinix.InfoPower.Hibernate.Objects;
using NHibernate;
using NHibernate.Criterion;

namespace Lanrinix.InfoPower.TechnologicalConnection.Dialogs
{
    public class ConsumerDialog : Form
    {
        private Consumer selected;
        private TabControl tabControl;
        private TabPage tabChoose;
        private TabPage tabNew;
        private TextBox txtSearch;
        private Button btnSearch;
        private ListBox lstFound;
        private Panel panelSearch;
        private TextBox txtName;
        private NumericUpDown numUnom;
        private NumericUpDown numPnom;
        private Panel panelButtons;
        private Button btnOK;
        private Button btnCancel;

        public ConsumerDialog()
        {
            InitializeComponent();
        }

        public Consumer Selected
        {
            get { return selected; }
        }

        private void Search()
        {
            lstFound.Items.Clear();
            foreach (Consumer found in Program.InfoPowerRepository.Session.CreateCriteria(typeof(Consumer))
                .Add(Restrictions.InsensitiveLike("Name", "%" + txtSearch.Text + "%"))
                .AddOrder(Order.Asc("Name"))
                .List<Consumer>())
                lstFound.Items.Add(found);
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            Search();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (tabControl.SelectedTab == tabChoose)
            {
                selected = lstFound.SelectedItem as Consumer;
                if (selected == null)
                    return;
            }
            else
            {
                if (txtName.Text.Trim() == string.Empty)
                {
                    MessageBox.Show("Укажите наименование ЭПУ.");
                    return;
                }
                Consumer created = new Consumer();
                created.Name = txtName.Text.Trim();
                created.Unom = (double)numUnom.Value;
                created.Pnom = (double)numPnom.Value;
                ISession session = Program.InfoPowerRepository.Session;
                ITransaction transaction = session.BeginTransaction();
                try
                {
                    session.Save(created);
                    transaction.Commit();
                }
                catch (Exception ex)
                {
                    transaction.Rollback();
                    Program.TCLog.Log("Не удалось сохранить ЭПУ!", LogLevel.Error, true, ex);
                    return;
                }
                selected = created;
            }
            DialogResult = DialogResult.OK;
        }

        private static NumericUpDown AddNumber(Control parent, string caption, int y)
        {
            parent.Controls.Add(new Label { AutoSize = true, Location = new Point(6, y + 3), Text = caption });
            NumericUpDown number = new NumericUpDown();
            number.DecimalPlaces = 3;
            number.Location = new Point(150, y);
            number.Maximum = 1000000;
            number.Size = new Size(120, 20);
            parent.Controls.Add(number);
            return number;
        }

        private void InitializeComponent()
        {
            tabControl = new TabControl();
            tabChoose = new TabPage();
            tabNew = new TabPage();
            txtSearch = new TextBox();
            btnSearch = new Button();
            lstFound = new ListBox();
            panelSearch = new Panel();
            txtName = new TextBox();
            panelButtons = new Panel();
            btnOK = new Button();
            btnCancel = new Button();
            SuspendLayout();
            panelSearch.Dock = DockStyle.Top;
            panelSearch.Size = new Size(394, 34);
            txtSearch.Location = new Point(6, 8);
            txtSearch.Size = new Size(300, 20);
            btnSearch.Location = new Point(312, 6);
            btnSearch.Size = new Size(75, 23);
            btnSearch.Text = "Найти";
            btnSearch.UseVisualStyleBackColor = true;
            btnSearch.Click += new EventHandler(btnSearch_Click);
            panelSearch.Controls.Add(txtSearch);
            panelSearch.Controls.Add(btnSearch);
            lstFound.DisplayMember = "Name";
            lstFound.Dock = DockStyle.Fill;
            lstFound.IntegralHeight = false;
            lstFound.DoubleClick += new EventHandler(btnOK_Click);
            tabChoose.Controls.Add(lstFound);
            tabChoose.Controls.Add(panelSearch);
            tabChoose.Text = "Выбрать";
            tabChoose.UseVisualStyleBackColor = true;
            tabNew.Controls.Add(new Label { AutoSize = true, Location = new Point(6, 11), Text = "Наименование" });
            txtName.Location = new Point(150, 8);
            txtName.MaxLength = 200;
            txtName.Size = new Size(230, 20);
            tabNew.Controls.Add(txtName);
            numUnom = AddNumber(tabNew, "Uном", 34);
            numPnom = AddNumber(tabNew, "Pном", 60);
            tabNew.Text = "Новое ЭПУ";
            tabNew.UseVisualStyleBackColor = true;
            tabControl.Controls.Add(tabChoose);
            tabControl.Controls.Add(tabNew);
            tabControl.Dock = DockStyle.Fill;
            panelButtons.Dock = DockStyle.Bottom;
            panelButtons.Size = new Size(410, 36);
            btnOK.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnOK.Location = new Point(242, 6);
            btnOK.Size = new Size(75, 23);
            btnOK.Text = "OK";
            btnOK.UseVisualStyleBackColor = true;
            btnOK.Click += new EventHandler(btnOK_Click);
            btnCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(323, 6);
            btnCancel.Size = new Size(75, 23);
            btnCancel.Text = "Отмена";
            btnCancel.UseVisualStyleBackColor = true;
            panelButtons.Controls.Add(btnOK);
            panelButtons.Controls.Add(btnCancel);
            CancelButton = btnCancel;
            ClientSize = new Size(410, 320);
            Controls.Add(tabControl);
            Controls.Add(panelButtons);
            StartPosition = FormStartPosition.CenterParent;
            Text = "ЭПУ";
            Load += delegate { Search(); };
            ResumeLayout(false);
        }
    }
}
