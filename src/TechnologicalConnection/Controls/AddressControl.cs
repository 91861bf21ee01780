/*
 * WinForms control for editing an address. Locality and street come from lists loaded through an
 * NHibernate session; text fields hold building parts, note, flat and entrance. Setting Address,
 * AddressBase or AddressExtra copies that object into the fields. Reading them writes the fields
 * back into the same object, creating one only when some field is filled. Every edit raises
 * ObjectChange, except while the control fills its own fields.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Lanrinix.InfoPower.Hibernate.Objects;
using NHibernate;
using NHibernate.Criterion;

namespace Lanrinix.InfoPower.TechnologicalConnection.Controls
{
    public class AddressControl : UserControl, IAddressControl, IAddressBaseControl, IAddressExtraControl, IOBjectChange
    {
        private Label labelLocality;
        private ComboBox comboLocality;
        private Label labelStreet;
        private ComboBox comboStreet;
        private Label labelBuilding;
        private TextBox textBuilding;
        private Label labelHousing;
        private TextBox textHousing;
        private Label labelEstate;
        private TextBox textEstate;
        private Label labelFraction;
        private TextBox textFraction;
        private Label labelEntrance;
        private TextBox textEntrance;
        private Label labelFlat;
        private TextBox textFlat;
        private Label labelNote;
        private TextBox textNote;
        /// <summary>
        /// The objects being edited. Getters write into these instances, so references the caller
        /// holds see the edits.
        /// </summary>
        private AddressBase addressBase;
        private AddressExtra addressExtra;
        /// <summary>
        /// True while ShowAddress fills the fields, so Value_Changed does not report those
        /// programmatic changes.
        /// </summary>
        private bool showing;

        public AddressControl()
        {
            InitializeComponent();
        }

        public event EventHandler ObjectChange;

        public ISession Session
        {
            // Write-only. It loads both lists sorted by Name, then redisplays the current address
            // so its locality and street are selected in the fresh lists.
            set
            {
                Fill(comboLocality, value.CreateCriteria(typeof(Locality)).AddOrder(Order.Asc("Name")).List<Locality>());
                Fill(comboStreet, value.CreateCriteria(typeof(Street)).AddOrder(Order.Asc("Name")).List<Street>());
                ShowAddress();
            }
        }

        public Address Address
        {
            get
            {
                // With no object and every field blank, the result is null rather than an empty
                // address.
                if (addressBase == null && IsEmpty())
                    return null;
                Address address = addressBase as Address;
                // If addressBase is an AddressBase but not an Address, a new Address replaces it,
                // and the earlier object no longer receives edits.
                if (address == null)
                {
                    address = new Address();
                    addressBase = address;
                }
                WriteBase(address);
                // The AddressExtra getter returns null when flat and entrance are blank and no
                // extra object is held.
                address.AddressExtra = AddressExtra;
                return address;
            }
            set
            {
                addressBase = value;
                addressExtra = value == null ? null : value.AddressExtra;
                ShowAddress();
            }
        }

        public AddressBase AddressBase
        {
            get
            {
                if (addressBase == null && IsEmpty())
                    return null;
                if (addressBase == null)
                    addressBase = new AddressBase();
                WriteBase(addressBase);
                return addressBase;
            }
            set
            {
                addressBase = value;
                // Setting a base address discards any extra part, so flat and entrance show empty.
                addressExtra = null;
                ShowAddress();
            }
        }

        public AddressExtra AddressExtra
        {
            get
            {
                // Only flat and entrance count here; null means neither was entered and no extra
                // object was set.
                if (addressExtra == null && textFlat.Text == string.Empty && textEntrance.Text == string.Empty)
                    return null;
                if (addressExtra == null)
                    addressExtra = new AddressExtra();
                addressExtra.Flat = TextOrNull(textFlat);
                addressExtra.Entrance = TextOrNull(textEntrance);
                return addressExtra;
            }
            set
            {
                addressExtra = value;
                ShowAddress();
            }
        }

        public bool ValidError()
        {
            // True when no locality is chosen, the empty first item included; the other fields are
            // not checked.
            return !(comboLocality.SelectedItem is Locality);
        }

        private bool IsEmpty()
        {
            return !(comboLocality.SelectedItem is Locality) && !(comboStreet.SelectedItem is Street)
                && textBuilding.Text == string.Empty && textHousing.Text == string.Empty
                && textEstate.Text == string.Empty && textFraction.Text == string.Empty
                && textNote.Text == string.Empty && textFlat.Text == string.Empty && textEntrance.Text == string.Empty;
        }

        private void WriteBase(AddressBase address)
        {
            // The empty first item is a string, so the as-casts store null for it.
            address.Localition = comboLocality.SelectedItem as Locality;
            address.Street = comboStreet.SelectedItem as Street;
            address.Building = TextOrNull(textBuilding);
            address.Housing = TextOrNull(textHousing);
            address.Estate = TextOrNull(textEstate);
            address.Fraction = TextOrNull(textFraction);
            address.Note = TextOrNull(textNote);
        }

        private void ShowAddress()
        {
            showing = true;
            // An id of 0 selects the empty first item, because SelectItem keeps index 0 when
            // nothing matches.
            SelectItem(comboLocality, addressBase == null || addressBase.Localition == null ? 0 : addressBase.Localition.LocalityID);
            SelectItem(comboStreet, addressBase == null || addressBase.Street == null ? 0 : addressBase.Street.StreetID);
            textBuilding.Text = addressBase == null ? string.Empty : addressBase.Building;
            textHousing.Text = addressBase == null ? string.Empty : addressBase.Housing;
            textEstate.Text = addressBase == null ? string.Empty : addressBase.Estate;
            textFraction.Text = addressBase == null ? string.Empty : addressBase.Fraction;
            textNote.Text = addressBase == null ? string.Empty : addressBase.Note;
            textFlat.Text = addressExtra == null ? string.Empty : addressExtra.Flat;
            textEntrance.Text = addressExtra == null ? string.Empty : addressExtra.Entrance;
            showing = false;
        }

        /// <summary>
        /// Index 0 always holds an empty string to stand for no selection. Setting SelectedIndex
        /// here happens while showing is false, so the resulting SelectedIndexChanged goes on to
        /// Value_Changed.
        /// </summary>
        private static void Fill<TItem>(ComboBox combo, IList<TItem> items)
        {
            combo.Items.Clear();
            combo.Items.Add(string.Empty);
            foreach (TItem item in items)
                combo.Items.Add(item);
            combo.SelectedIndex = 0;
        }

        /// <summary>
        /// Scans from index 1, past the empty item, and tests each entry as both Locality and
        /// Street so one method serves both lists. The last match wins; with no match, for example
        /// id 0, index stays 0.
        /// </summary>
        private static void SelectItem(ComboBox combo, int id)
        {
            int index = 0;
            for (int i = 1; i < combo.Items.Count; i++)
            {
                Locality locality = combo.Items[i] as Locality;
                Street street = combo.Items[i] as Street;
                if ((locality != null && locality.LocalityID == id) || (street != null && street.StreetID == id))
                    index = i;
            }
            // An empty combo, as before Session is set, is left alone, since index 0 would be out
            // of range.
            if (combo.Items.Count > 0)
                combo.SelectedIndex = index;
        }

        private static string TextOrNull(TextBox text)
        {
            // Blank text becomes null, so empty fields are stored as null rather than as empty
            // strings.
            return text.Text == string.Empty ? null : text.Text;
        }

        private void Value_Changed(object sender, EventArgs e)
        {
            // Skipped while showing, so only user edits reach subscribers.
            if (!showing && ObjectChange != null)
                ObjectChange(this, EventArgs.Empty);
        }

        /// <summary>
        /// Builds a three-row layout and wires every combo and text box to Value_Changed. The
        /// combos are drop-down lists showing Name, so only loaded entries can be chosen.
        /// </summary>
        private void InitializeComponent()
        {
            labelLocality = new Label();
            comboLocality = new ComboBox();
            labelStreet = new Label();
            comboStreet = new ComboBox();
            labelBuilding = new Label();
            textBuilding = new TextBox();
            labelHousing = new Label();
            textHousing = new TextBox();
            labelEstate = new Label();
            textEstate = new TextBox();
            labelFraction = new Label();
            textFraction = new TextBox();
            labelEntrance = new Label();
            textEntrance = new TextBox();
            labelFlat = new Label();
            textFlat = new TextBox();
            labelNote = new Label();
            textNote = new TextBox();
            SuspendLayout();
            Size = new Size(485, 76);
            labelLocality.AutoSize = true;
            labelLocality.Location = new Point(0, 4);
            labelLocality.Text = "Нас. пункт";
            comboLocality.DisplayMember = "Name";
            comboLocality.DropDownStyle = ComboBoxStyle.DropDownList;
            comboLocality.Location = new Point(75, 0);
            comboLocality.Size = new Size(150, 21);
            comboLocality.TabIndex = 0;
            comboLocality.SelectedIndexChanged += new EventHandler(Value_Changed);
            labelStreet.AutoSize = true;
            labelStreet.Location = new Point(233, 4);
            labelStreet.Text = "Улица";
            comboStreet.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            comboStreet.DisplayMember = "Name";
            comboStreet.DropDownStyle = ComboBoxStyle.DropDownList;
            comboStreet.Location = new Point(275, 0);
            comboStreet.Size = new Size(210, 21);
            comboStreet.TabIndex = 1;
            comboStreet.SelectedIndexChanged += new EventHandler(Value_Changed);
            labelBuilding.AutoSize = true;
            labelBuilding.Location = new Point(0, 31);
            labelBuilding.Text = "Дом";
            textBuilding.Location = new Point(75, 27);
            textBuilding.Size = new Size(45, 20);
            textBuilding.TabIndex = 2;
            textBuilding.TextChanged += new EventHandler(Value_Changed);
            labelHousing.AutoSize = true;
            labelHousing.Location = new Point(125, 31);
            labelHousing.Text = "Корп.";
            textHousing.Location = new Point(160, 27);
            textHousing.Size = new Size(40, 20);
            textHousing.TabIndex = 3;
            textHousing.TextChanged += new EventHandler(Value_Changed);
            labelEstate.AutoSize = true;
            labelEstate.Location = new Point(205, 31);
            labelEstate.Text = "Влад.";
            textEstate.Location = new Point(243, 27);
            textEstate.Size = new Size(40, 20);
            textEstate.TabIndex = 4;
            textEstate.TextChanged += new EventHandler(Value_Changed);
            labelFraction.AutoSize = true;
            labelFraction.Location = new Point(288, 31);
            labelFraction.Text = "Дробь";
            textFraction.Location = new Point(330, 27);
            textFraction.Size = new Size(35, 20);
            textFraction.TabIndex = 5;
            textFraction.TextChanged += new EventHandler(Value_Changed);
            labelEntrance.AutoSize = true;
            labelEntrance.Location = new Point(370, 31);
            labelEntrance.Text = "Под.";
            textEntrance.Location = new Point(400, 27);
            textEntrance.Size = new Size(30, 20);
            textEntrance.TabIndex = 6;
            textEntrance.TextChanged += new EventHandler(Value_Changed);
            labelFlat.AutoSize = true;
            labelFlat.Location = new Point(433, 31);
            labelFlat.Text = "Кв.";
            textFlat.Location = new Point(455, 27);
            textFlat.Size = new Size(30, 20);
            textFlat.TabIndex = 7;
            textFlat.TextChanged += new EventHandler(Value_Changed);
            labelNote.AutoSize = true;
            labelNote.Location = new Point(0, 58);
            labelNote.Text = "Примечание";
            textNote.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            textNote.Location = new Point(75, 54);
            textNote.Size = new Size(410, 20);
            textNote.TabIndex = 8;
            textNote.TextChanged += new EventHandler(Value_Changed);
            Controls.Add(labelLocality);
            Controls.Add(comboLocality);
            Controls.Add(labelStreet);
            Controls.Add(comboStreet);
            Controls.Add(labelBuilding);
            Controls.Add(textBuilding);
            Controls.Add(labelHousing);
            Controls.Add(textHousing);
            Controls.Add(labelEstate);
            Controls.Add(textEstate);
            Controls.Add(labelFraction);
            Controls.Add(textFraction);
            Controls.Add(labelEntrance);
            Controls.Add(textEntrance);
            Controls.Add(labelFlat);
            Controls.Add(textFlat);
            Controls.Add(labelNote);
            Controls.Add(textNote);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
