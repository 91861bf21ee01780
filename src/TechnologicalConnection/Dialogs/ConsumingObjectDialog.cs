/*
 * Chooses or creates a consuming object. The choose tab is replaced by a ConsumingObjectsControl
 * grid, whose Choose event either accepts its current row or cancels the dialog. The new tab asks
 * for name, type, category and address. Saving a new object links it to a building found by the
 * same address, or to a new building saved first when none matches. When the dialog is opened for
 * an existing object, the grid's current row moves to it once the form is shown.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Lanrinix.InfoPower.Hibernate.Objects;
using Lanrinix.InfoPower.TechnologicalConnection.Controls;
using Lanrinix.InfoPower.TechnologicalConnection.Forms.ListControls;
using NHibernate.Criterion;

namespace Lanrinix.InfoPower.TechnologicalConnection.Dialogs
{
    public class ConsumingObjectDialog : ChooseOrNewDialog<ConsumingObject>
    {
        private readonly ConsumingObject openFor;
        private TCApplication application;
        private readonly ConsumingObjectsControl consumingObjectsControl = new ConsumingObjectsControl();
        private readonly TextBox txtName;
        private readonly ComboBox comboType;
        private readonly NumericUpDown numCategory;
        private readonly AddressControl addressControl;

        public ConsumingObjectDialog(ConsumingObject openFor)
            : base(openFor, "Объект электроснабжения", "Новый объект", new Size(700, 450))
        {
            this.openFor = openFor;
            consumingObjectsControl.Choose += new EventHandler<ChooseResult>(consumingObjectsControl_Choose);
            // Installs the grid in place of the base search list, which is why Chosen and
            // LoadChooser are overridden below.
            SetChooser(consumingObjectsControl);
            txtName = AddField("Наименование", 200);
            comboType = AddRow("Тип", new ComboBox { DisplayMember = "DictDescr", DropDownStyle = ComboBoxStyle.DropDownList }, 340);
            // Category is limited to 1 through 3 and defaults to 3.
            numCategory = AddRow("Категория", new NumericUpDown { Minimum = 1, Maximum = 3, Value = 3 }, 50);
            addressControl = AddAddress("Адрес");
            Shown += new EventHandler(ConsumingObjectDialog_Shown);
        }

        public TCApplication OpenFor
        {
            set { application = value; }
        }

        protected override ConsumingObject Chosen
        {
            get { return consumingObjectsControl.CurrentSelected; }
        }

        protected override string SaveError
        {
            get { return "Не удалось сохранить объект!"; }
        }

        protected override void LoadChooser()
        {
            // Replaces the base search, so the preselected object is located in the grid by id on
            // Shown rather than by name.
            consumingObjectsControl.Session = Session;
            consumingObjectsControl.InitReflect();
            // An empty string is the first entry, so the combo starts with no type and CreateNew
            // rejects it until a real type is picked.
            comboType.Items.Add(string.Empty);
            foreach (ConsumingObjectType type in Session.CreateCriteria(typeof(ConsumingObjectType))
                .AddOrder(Order.Asc("Description")).List<ConsumingObjectType>())
                comboType.Items.Add(type);
            comboType.SelectedIndex = 0;
        }

        private void ConsumingObjectDialog_Shown(object sender, EventArgs e)
        {
            // Runs on Shown, after OnLoad has filled the grid; every row is scanned, and a
            // matching row's Name cell becomes current.
            if (openFor == null)
                return;
            foreach (DataGridViewRow row in consumingObjectsControl.Grid.Rows)
            {
                // The ID cell is cast to int, so each row must hold an int there.
                if ((int)row.Cells["ID"].Value == openFor.ID)
                    consumingObjectsControl.Grid.CurrentCell = row.Cells["Name"];
            }
        }

        private void consumingObjectsControl_Choose(object sender, ChooseResult e)
        {
            // A choice made in the grid goes through the same Accept as the OK button; any other
            // result cancels the dialog.
            if (e.DialogResult == DialogResult.OK)
                Accept(sender, e);
            else
                DialogResult = DialogResult.Cancel;
        }

        protected override ConsumingObject CreateNew()
        {
            ConsumingObjectType type = comboType.SelectedItem as ConsumingObjectType;
            // A true result from ValidError counts as an invalid address and blocks creation
            // together with a blank name or no type.
            if (txtName.Text.Trim() == string.Empty || type == null || addressControl.ValidError())
            {
                MessageBox.Show("Укажите наименование, тип и адрес объекта.");
                return null;
            }
            ConsumingObject created = new ConsumingObject();
            created.Name = txtName.Text.Trim();
            created.Type = type;
            created.Category = (int)numCategory.Value;
            created.Address = addressControl.Address;
            return created;
        }

        protected override void Store(ConsumingObject created)
        {
            // Finds buildings matching the new object's address through criteria built from it;
            // the first match is reused.
            IList<Building> buildings = Utils.AddressControlToBuilding(created.Address)
                .GetExecutableCriteria(Session).List<Building>();
            Building building;
            if (buildings.Count > 0)
                building = buildings[0];
            else
            {
                building = new Building();
                building.Address = created.Address;
                Session.Save(building);
            }
            created.Building = building;
            // Both sides of the building link are set before the object is saved, all within the
            // transaction Accept opened.
            building.ConsumingObjects.Add(created);
            Session.Save(created);
        }
    }
}
