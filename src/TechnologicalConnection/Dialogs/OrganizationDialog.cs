using System;
using System.Drawing;
using System.Windows.Forms;
using Lanrinix.InfoPower.Hibernate.Objects;
using Lanrinix.InfoPower.TechnologicalConnection.Controls;
using NHibernate;
using NHibernate.Criterion;

namespace Lanrinix.InfoPower.TechnologicalConnection.Dialogs
{
    public class OrganizationDialog : Form
    {
        private readonly Organization organization;
        private ISession session;
        private Organization result;
        private TabControl tabControl;
        private TabPage tabChoose;
        private TabPage tabNew;
        private TextBox txtSearch;
        private Button btnSearch;
        private ListBox lstFound;
        private Panel panelSearch;
        private TextBox txtName;
        private TextBox txtLongName;
        private TextBox txtINN;
        private TextBox txtKPP;
        private TextBox txtOKPO;
        private TextBox txtOKVED;
        private TextBox txtOGRN;
        private TextBox txtBIK;
        private TextBox txtSettlementAccount;
        private TextBox txtLoroAccount;
        private TextBox txtContactInfo;
        private AddressControl addressLegal;
        private AddressControl addressReal;
        private Panel panelButtons;
        private Button btnOK;
        private Button btnCancel;

        public OrganizationDialog(Organization organization)
        {
            this.organization = organization;
            InitializeComponent();
        }

        public ISession Session
        {
            set { session = value; }
        }

        public Organization Result
        {
            get { return result; }
        }

        private void OrganizationDialog_Load(object sender, EventArgs e)
        {
            addressLegal.Session = session;
            addressReal.Session = session;
            if (organization != null)
                txtSearch.Text = organization.Name;
            Search();
            if (organization != null)
                lstFound.SelectedItem = organization;
        }

        private void Search()
        {
            lstFound.Items.Clear();
            foreach (Organization found in session.CreateCriteria(typeof(Organization))
                .Add(Restrictions.InsensitiveLike("Name", "%" + txtSearch.Text + "%"))
                .AddOrder(Order.Asc("Name"))
                .List<Organization>())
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
                result = lstFound.SelectedItem as Organization;
                if (result == null)
                    return;
            }
            else
            {
                if (txtName.Text.Trim() == string.Empty)
                {
                    MessageBox.Show("Укажите наименование организации.");
                    return;
                }
                Organization created = new Organization();
                created.Name = txtName.Text.Trim();
                created.LongName = TextOrNull(txtLongName);
                created.INN = TextOrNull(txtINN);
                created.KPP = TextOrNull(txtKPP);
                created.OKPO = TextOrNull(txtOKPO);
                created.OKVED = TextOrNull(txtOKVED);
                created.OGRN = TextOrNull(txtOGRN);
                created.BIK = TextOrNull(txtBIK);
                created.SettlementAccount = TextOrNull(txtSettlementAccount);
                created.LoroAccount = TextOrNull(txtLoroAccount);
                created.ContactInfo = TextOrNull(txtContactInfo);
                created.LegalAddress = addressLegal.Address;
                created.Address = addressReal.Address;
                ITransaction transaction = session.BeginTransaction();
                try
                {
                    session.Save(created);
                    transaction.Commit();
                }
                catch (Exception ex)
                {
                    transaction.Rollback();
                    Program.TCLog.Log("Не удалось сохранить организацию!", LogLevel.Error, true, ex);
                    return;
                }
                result = created;
            }
            DialogResult = DialogResult.OK;
        }

        private static string TextOrNull(TextBox text)
        {
            return text.Text.Trim() == string.Empty ? null : text.Text.Trim();
        }

        private static TextBox AddField(Control parent, string caption, int maxLength, ref int y)
        {
            parent.Controls.Add(new Label { AutoSize = true, Location = new Point(6, y + 3), Text = caption });
            TextBox text = new TextBox();
            text.Location = new Point(150, y);
            text.MaxLength = maxLength;
            text.Size = new Size(340, 20);
            parent.Controls.Add(text);
            y += 26;
            return text;
        }

        private static AddressControl AddAddress(Control parent, string caption, ref int y)
        {
            parent.Controls.Add(new Label { AutoSize = true, Location = new Point(6, y + 3), Text = caption });
            AddressControl address = new AddressControl();
            address.Location = new Point(10, y + 20);
            parent.Controls.Add(address);
            y += 102;
            return address;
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
            panelButtons = new Panel();
            btnOK = new Button();
            btnCancel = new Button();
            SuspendLayout();
            panelSearch.Dock = DockStyle.Top;
            panelSearch.Size = new Size(494, 34);
            txtSearch.Location = new Point(6, 8);
            txtSearch.Size = new Size(400, 20);
            btnSearch.Location = new Point(412, 6);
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
            int y = 8;
            txtName = AddField(tabNew, "Наименование", 200, ref y);
            txtLongName = AddField(tabNew, "Полное наименование", 500, ref y);
            txtINN = AddField(tabNew, "ИНН", 12, ref y);
            txtKPP = AddField(tabNew, "КПП", 20, ref y);
            txtOKPO = AddField(tabNew, "ОКПО", 20, ref y);
            txtOKVED = AddField(tabNew, "ОКВЭД", 20, ref y);
            txtOGRN = AddField(tabNew, "ОГРН", 20, ref y);
            txtBIK = AddField(tabNew, "БИК", 20, ref y);
            txtSettlementAccount = AddField(tabNew, "Расчетный счет", 30, ref y);
            txtLoroAccount = AddField(tabNew, "Корр. счет", 30, ref y);
            txtContactInfo = AddField(tabNew, "Контакты", 200, ref y);
            addressLegal = AddAddress(tabNew, "Юридический адрес", ref y);
            addressReal = AddAddress(tabNew, "Фактический адрес", ref y);
            tabNew.AutoScroll = true;
            tabNew.Text = "Новая организация";
            tabNew.UseVisualStyleBackColor = true;
            tabControl.Controls.Add(tabChoose);
            tabControl.Controls.Add(tabNew);
            tabControl.Dock = DockStyle.Fill;
            tabControl.SelectedIndex = 0;
            panelButtons.Dock = DockStyle.Bottom;
            panelButtons.Size = new Size(510, 36);
            btnOK.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnOK.Location = new Point(342, 6);
            btnOK.Size = new Size(75, 23);
            btnOK.Text = "OK";
            btnOK.UseVisualStyleBackColor = true;
            btnOK.Click += new EventHandler(btnOK_Click);
            btnCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(423, 6);
            btnCancel.Size = new Size(75, 23);
            btnCancel.Text = "Отмена";
            btnCancel.UseVisualStyleBackColor = true;
            panelButtons.Controls.Add(btnOK);
            panelButtons.Controls.Add(btnCancel);
            CancelButton = btnCancel;
            ClientSize = new Size(510, 620);
            Controls.Add(tabControl);
            Controls.Add(panelButtons);
            StartPosition = FormStartPosition.CenterParent;
            Text = "Организация";
            Load += new EventHandler(OrganizationDialog_Load);
            ResumeLayout(false);
        }
    }
}
