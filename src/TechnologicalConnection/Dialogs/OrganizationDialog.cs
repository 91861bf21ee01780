/*
 * Collects an organization's name, several code and account fields, contacts and two addresses in
 * a choose-or-create dialog, and turns them into a new Organization. The constructor adds labelled
 * inputs and keeps each one in a field. CreateNew reads those fields back into the entity.
 * SaveError supplies the failure text to the base dialog.
 */
using System.Drawing;
using System.Windows.Forms;
using Lanrinix.InfoPower.Hibernate.Objects;
using Lanrinix.InfoPower.TechnologicalConnection.Controls;

namespace Lanrinix.InfoPower.TechnologicalConnection.Dialogs
{
    public class OrganizationDialog : ChooseOrNewDialog<Organization>
    {
        private readonly TextBox txtName;
        private readonly TextBox txtLongName;
        private readonly TextBox txtINN;
        private readonly TextBox txtKPP;
        private readonly TextBox txtOKPO;
        private readonly TextBox txtOKVED;
        private readonly TextBox txtOGRN;
        private readonly TextBox txtBIK;
        private readonly TextBox txtSettlementAccount;
        private readonly TextBox txtLoroAccount;
        private readonly TextBox txtContactInfo;
        private readonly AddressControl addressLegal;
        private readonly AddressControl addressReal;

        public OrganizationDialog(Organization organization)
            : base(organization, "Организация", "Новая организация", new Size(510, 620))
        {
            txtName = AddField("Наименование", 200);
            txtLongName = AddField("Полное наименование", 500);
            txtINN = AddField("ИНН", 12);
            txtKPP = AddField("КПП", 20);
            txtOKPO = AddField("ОКПО", 20);
            txtOKVED = AddField("ОКВЭД", 20);
            txtOGRN = AddField("ОГРН", 20);
            txtBIK = AddField("БИК", 20);
            txtSettlementAccount = AddField("Расчетный счет", 30);
            txtLoroAccount = AddField("Корр. счет", 30);
            txtContactInfo = AddField("Контакты", 200);
            addressLegal = AddAddress("Юридический адрес");
            addressReal = AddAddress("Фактический адрес");
        }

        /// <summary>
        /// Supplies this entity's save-failure message to the base dialog.
        /// </summary>
        protected override string SaveError
        {
            get { return "Не удалось сохранить организацию!"; }
        }

        /// <summary>
        /// Builds an unsaved Organization from the inputs, or shows a prompt and returns null when
        /// Name is blank.
        /// </summary>
        protected override Organization CreateNew()
        {
            // Only Name is required: a blank or all-space value stops creation, while an empty
            // long name does not.
            if (txtName.Text.Trim() == string.Empty)
            {
                MessageBox.Show("Укажите наименование организации.");
                return null;
            }
            Organization created = new Organization();
            // Name is stored trimmed, so "  Alpha " is saved as "Alpha"; the other text inputs go
            // through TextOrNull.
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
            // addressLegal feeds LegalAddress and addressReal feeds Address; swapping the two
            // controls here would swap the saved addresses.
            created.LegalAddress = addressLegal.Address;
            created.Address = addressReal.Address;
            return created;
        }
    }
}
