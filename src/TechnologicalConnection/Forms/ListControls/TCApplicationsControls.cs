/*
 * Filters applications by number, object name, applicant name and a filing-date range set by two
 * date pickers. The pickers start unchecked, so FilterValues reports them empty until they are
 * ticked.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Lanrinix.InfoPower.TechnologicalConnection.Forms.ListControls
{
    public class TCApplicationsControls : TCApplicationsControlProxy
    {
        private TextBox txtTCApplicationNumber;
        private DateTimePicker dtpgeFilingDate;
        private DateTimePicker dtpleFilingDate;
        private TextBox txtConsumingObject_Name;
        private TextBox txtLegalEntity_Name;

        public TCApplicationsControls()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            txtTCApplicationNumber = new TextBox();
            dtpgeFilingDate = new DateTimePicker();
            dtpleFilingDate = new DateTimePicker();
            txtConsumingObject_Name = new TextBox();
            txtLegalEntity_Name = new TextBox();
            txtTCApplicationNumber.Name = "txtTCApplicationNumber";
            txtTCApplicationNumber.Size = new Size(90, 20);
            dtpgeFilingDate.Checked = false;
            dtpgeFilingDate.Format = DateTimePickerFormat.Short;
            dtpgeFilingDate.Name = "dtpgeFilingDate";
            dtpgeFilingDate.ShowCheckBox = true;
            dtpgeFilingDate.Size = new Size(110, 20);
            dtpleFilingDate.Checked = false;
            dtpleFilingDate.Format = DateTimePickerFormat.Short;
            dtpleFilingDate.Name = "dtpleFilingDate";
            dtpleFilingDate.ShowCheckBox = true;
            dtpleFilingDate.Size = new Size(110, 20);
            txtConsumingObject_Name.Name = "txtConsumingObject_Name";
            txtConsumingObject_Name.Size = new Size(150, 20);
            txtLegalEntity_Name.Name = "txtLegalEntity_Name";
            txtLegalEntity_Name.Size = new Size(150, 20);
            AddFilter("Номер", txtTCApplicationNumber);
            AddFilter("Подана с", dtpgeFilingDate);
            AddFilter("по", dtpleFilingDate);
            AddFilter("Объект", txtConsumingObject_Name);
            AddFilter("Заявитель", txtLegalEntity_Name);
        }
    }
}
