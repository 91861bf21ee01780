using System;
using System.Drawing;
using System.Windows.Forms;
using Lanrinix.InfoPower.Hibernate.Objects;
using Lanrinix.InfoPower.TechnologicalConnection.Controls;
using NHibernate;
using NHibernate.Criterion;

namespace Lanrinix.InfoPower.TechnologicalConnection.Dialogs
{
    public class IndividualDialog : Form
    {
        private readonly Individual individual;
        private ISession session;
        private Individual result;
        private TabControl tabControl;
        private TabPage tabChoose;
        private TabPage tabNew;
        private TextBox txtSearch;
        private Button btnSearch;
        private ListBox lstFound;
        private Panel panelSearch;
        private TextBox txtName;
        private TextBox txtPassportNumber;
        private DateTimePicker dtpPassportDate;
        private TextBox txtPassportIssuer;
        private TextBox txtINN;
        private TextBox txtContactInfo;
        private TextBox txtIERegCertificateNumber;
        private DateTimePicker dtpIERegCertificateDate;
        private AddressControl addressRegistration;
        private AddressControl addressReal;
        private Panel panelButtons;
        private Button btnOK;
        private Button btnCancel;

        public IndividualDialog(Individual individual)
        {
            this.individual = individual;
            InitializeComponent();
        }

        public ISession Session
        {
            set { session = value; }
        }

        public Individual Result
        {
            get { return result; }
        }

        private void IndividualDialog_Load(object sender, EventArgs e)
        {
            addressRegistration.Session = session;
            addressReal.Session = session;
            if (individual != null)
                txtSearch.Text = individual.Name;
            Search();
            if (individual != null)
                lstFound.SelectedItem = individual;
        }

        private void Search()
        {
            lstFound.Items.Clear();
            foreach (Individual found in session.CreateCriteria(typeof(Individual))
                .Add(Restrictions.InsensitiveLike("Name", "%" + txtSearch.Text + "%"))
                .AddOrder(Order.Asc("Name"))
                .List<Individual>())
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
                result = lstFound.SelectedItem as Individual;
                if (result == null)
                    return;
            }
            else
            {
                if (txtName.Text.Trim() == string.Empty)
                {
                    MessageBox.Show("Укажите ФИО.");
                    return;
                }
                Individual created = new Individual();
                created.Name = txtName.Text.Trim();
                created.PassportNumber = TextOrNull(txtPassportNumber);
                created.PassportDate = DateOrNull(dtpPassportDate);
                created.PassportIssuer = TextOrNull(txtPassportIssuer);
                created.INN = TextOrNull(txtINN);
                created.ContactInfo = TextOrNull(txtContactInfo);
                created.IERegCertificateNumber = TextOrNull(txtIERegCertificateNumber);
                created.IERegCertificateDate = DateOrNull(dtpIERegCertificateDate);
                created.RegistrationAddress = addressRegistration.Address;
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
                    Program.TCLog.Log("Не удалось сохранить физическое лицо!", LogLevel.Error, true, ex);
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

        private static DateTime? DateOrNull(DateTimePicker dtp)
        {
            return dtp.Checked ? dtp.Value.Date : (DateTime?)null;
        }

        private static DateTimePicker AddDate(Control parent, string caption, ref int y)
        {
            parent.Controls.Add(new Label { AutoSize = true, Location = new Point(6, y + 3), Text = caption });
            DateTimePicker dtp = new DateTimePicker();
            dtp.Checked = false;
            dtp.Format = DateTimePickerFormat.Short;
            dtp.Location = new Point(150, y);
            dtp.ShowCheckBox = true;
            dtp.Size = new Size(120, 20);
            parent.Controls.Add(dtp);
            y += 26;
            return dtp;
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
            txtName = AddField(tabNew, "ФИО", 200, ref y);
            txtPassportNumber = AddField(tabNew, "Паспорт", 20, ref y);
            dtpPassportDate = AddDate(tabNew, "Дата выдачи", ref y);
            txtPassportIssuer = AddField(tabNew, "Кем выдан", 200, ref y);
            txtINN = AddField(tabNew, "ИНН", 12, ref y);
            txtContactInfo = AddField(tabNew, "Контакты", 200, ref y);
            txtIERegCertificateNumber = AddField(tabNew, "Свидетельство ИП", 200, ref y);
            dtpIERegCertificateDate = AddDate(tabNew, "Дата свидетельства", ref y);
            addressRegistration = AddAddress(tabNew, "Адрес регистрации", ref y);
            addressReal = AddAddress(tabNew, "Фактический адрес", ref y);
            tabNew.AutoScroll = true;
            tabNew.Text = "Новое физическое лицо";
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
            ClientSize = new Size(510, 560);
            Controls.Add(tabControl);
            Controls.Add(panelButtons);
            StartPosition = FormStartPosition.CenterParent;
            Text = "Физическое лицо";
            Load += new EventHandler(IndividualDialog_Load);
            ResumeLayout(false);
        }
    }
}
