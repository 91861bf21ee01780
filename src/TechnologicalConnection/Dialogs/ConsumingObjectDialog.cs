using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Lanrinix.InfoPower.Hibernate.Objects;
using Lanrinix.InfoPower.TechnologicalConnection.Controls;
using Lanrinix.InfoPower.TechnologicalConnection.Forms.ListControls;
using NHibernate;
using NHibernate.Criterion;

namespace Lanrinix.InfoPower.TechnologicalConnection.Dialogs
{
    public class ConsumingObjectDialog : Form
    {
        private readonly ConsumingObject openFor;
        private TCApplication application;
        private ISession session;
        private ConsumingObject result;
        private TabControl tabControl;
        private TabPage tabChoose;
        private TabPage tabNew;
        private ConsumingObjectsControl consumingObjectsControl;
        private Label labelName;
        private TextBox txtName;
        private Label labelType;
        private ComboBox comboType;
        private Label labelCategory;
        private NumericUpDown numCategory;
        private Label labelAddress;
        private AddressControl addressControl;
        private Panel panelButtons;
        private Button btnOK;
        private Button btnCancel;

        public ConsumingObjectDialog(ConsumingObject openFor)
        {
            this.openFor = openFor;
            InitializeComponent();
        }

        public TCApplication OpenFor
        {
            set { application = value; }
        }

        public ISession Session
        {
            set { session = value; }
        }

        public ConsumingObject Result
        {
            get { return result; }
        }

        private void ConsumingObjectDialog_Load(object sender, EventArgs e)
        {
            consumingObjectsControl.Session = session;
            consumingObjectsControl.InitReflect();
            comboType.Items.Add(string.Empty);
            foreach (ConsumingObjectType type in session.CreateCriteria(typeof(ConsumingObjectType))
                .AddOrder(Order.Asc("Description")).List<ConsumingObjectType>())
                comboType.Items.Add(type);
            comboType.SelectedIndex = 0;
            addressControl.Session = session;
        }

        private void ConsumingObjectDialog_Shown(object sender, EventArgs e)
        {
            if (openFor == null)
                return;
            foreach (DataGridViewRow row in consumingObjectsControl.Grid.Rows)
            {
                if ((int)row.Cells["ID"].Value == openFor.ID)
                    consumingObjectsControl.Grid.CurrentCell = row.Cells["Name"];
            }
        }

        private void consumingObjectsControl_Choose(object sender, ChooseResult e)
        {
            if (e.DialogResult == DialogResult.OK)
                btnOK_Click(sender, e);
            else
                DialogResult = DialogResult.Cancel;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (tabControl.SelectedTab == tabChoose)
            {
                result = consumingObjectsControl.CurrentSelected;
                if (result == null)
                    return;
            }
            else
            {
                ConsumingObjectType type = comboType.SelectedItem as ConsumingObjectType;
                if (txtName.Text.Trim() == string.Empty || type == null || addressControl.ValidError())
                {
                    MessageBox.Show("Укажите наименование, тип и адрес объекта.");
                    return;
                }
                ConsumingObject created = new ConsumingObject();
                created.Name = txtName.Text.Trim();
                created.Type = type;
                created.Category = (int)numCategory.Value;
                created.Address = addressControl.Address;
                ITransaction transaction = session.BeginTransaction();
                try
                {
                    IList<Building> buildings = Utils.AddressControlToBuilding(created.Address)
                        .GetExecutableCriteria(session).List<Building>();
                    Building building;
                    if (buildings.Count > 0)
                        building = buildings[0];
                    else
                    {
                        building = new Building();
                        building.Address = created.Address;
                        session.Save(building);
                    }
                    created.Building = building;
                    building.ConsumingObjects.Add(created);
                    session.Save(created);
                    transaction.Commit();
                }
                catch (Exception ex)
                {
                    transaction.Rollback();
                    Program.TCLog.Log("Не удалось сохранить объект!", LogLevel.Error, true, ex);
                    return;
                }
                result = created;
            }
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            tabControl = new TabControl();
            tabChoose = new TabPage();
            tabNew = new TabPage();
            consumingObjectsControl = new ConsumingObjectsControl();
            labelName = new Label();
            txtName = new TextBox();
            labelType = new Label();
            comboType = new ComboBox();
            labelCategory = new Label();
            numCategory = new NumericUpDown();
            labelAddress = new Label();
            addressControl = new AddressControl();
            panelButtons = new Panel();
            btnOK = new Button();
            btnCancel = new Button();
            ((System.ComponentModel.ISupportInitialize)numCategory).BeginInit();
            SuspendLayout();
            consumingObjectsControl.Dock = DockStyle.Fill;
            consumingObjectsControl.Choose += new EventHandler<ChooseResult>(consumingObjectsControl_Choose);
            tabChoose.Controls.Add(consumingObjectsControl);
            tabChoose.Text = "Выбрать";
            tabChoose.UseVisualStyleBackColor = true;
            labelName.AutoSize = true;
            labelName.Location = new Point(6, 11);
            labelName.Text = "Наименование";
            txtName.Location = new Point(100, 8);
            txtName.MaxLength = 200;
            txtName.Size = new Size(390, 20);
            labelType.AutoSize = true;
            labelType.Location = new Point(6, 37);
            labelType.Text = "Тип";
            comboType.DisplayMember = "DictDescr";
            comboType.DropDownStyle = ComboBoxStyle.DropDownList;
            comboType.Location = new Point(100, 34);
            comboType.Size = new Size(390, 21);
            labelCategory.AutoSize = true;
            labelCategory.Location = new Point(6, 63);
            labelCategory.Text = "Категория";
            numCategory.Location = new Point(100, 60);
            numCategory.Maximum = 3;
            numCategory.Minimum = 1;
            numCategory.Size = new Size(50, 20);
            numCategory.Value = 3;
            labelAddress.AutoSize = true;
            labelAddress.Location = new Point(6, 89);
            labelAddress.Text = "Адрес";
            addressControl.Location = new Point(10, 108);
            tabNew.Controls.Add(labelName);
            tabNew.Controls.Add(txtName);
            tabNew.Controls.Add(labelType);
            tabNew.Controls.Add(comboType);
            tabNew.Controls.Add(labelCategory);
            tabNew.Controls.Add(numCategory);
            tabNew.Controls.Add(labelAddress);
            tabNew.Controls.Add(addressControl);
            tabNew.Text = "Новый объект";
            tabNew.UseVisualStyleBackColor = true;
            tabControl.Controls.Add(tabChoose);
            tabControl.Controls.Add(tabNew);
            tabControl.Dock = DockStyle.Fill;
            tabControl.SelectedIndex = 0;
            panelButtons.Dock = DockStyle.Bottom;
            panelButtons.Size = new Size(700, 36);
            btnOK.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnOK.Location = new Point(532, 6);
            btnOK.Size = new Size(75, 23);
            btnOK.Text = "OK";
            btnOK.UseVisualStyleBackColor = true;
            btnOK.Click += new EventHandler(btnOK_Click);
            btnCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(613, 6);
            btnCancel.Size = new Size(75, 23);
            btnCancel.Text = "Отмена";
            btnCancel.UseVisualStyleBackColor = true;
            panelButtons.Controls.Add(btnOK);
            panelButtons.Controls.Add(btnCancel);
            CancelButton = btnCancel;
            ClientSize = new Size(700, 450);
            Controls.Add(tabControl);
            Controls.Add(panelButtons);
            StartPosition = FormStartPosition.CenterParent;
            Text = "Объект электроснабжения";
            Load += new EventHandler(ConsumingObjectDialog_Load);
            Shown += new EventHandler(ConsumingObjectDialog_Shown);
            ((System.ComponentModel.ISupportInitialize)numCategory).EndInit();
            ResumeLayout(false);
        }
    }
}
