/*
 * Collects an individual person's details in a choose-or-create dialog and turns them into a new
 * Individual. The constructor adds labelled inputs in display order and keeps each one in a field.
 * CreateNew later reads those fields back into the entity. SaveError supplies the failure text to
 * the base dialog.
 */
using System.Drawing;
using System.Windows.Forms;
using Lanrinix.InfoPower.Hibernate.Objects;
using Lanrinix.InfoPower.TechnologicalConnection.Controls;

namespace Lanrinix.InfoPower.TechnologicalConnection.Dialogs
{
    public class IndividualDialog : ChooseOrNewDialog<Individual>
    {
        private readonly TextBox txtName;
        private readonly TextBox txtPassportNumber;
        private readonly DateTimePicker dtpPassportDate;
        private readonly TextBox txtPassportIssuer;
        private readonly TextBox txtINN;
        private readonly TextBox txtContactInfo;
        private readonly TextBox txtIERegCertificateNumber;
        private readonly DateTimePicker dtpIERegCertificateDate;
        private readonly AddressControl addressRegistration;
        private readonly AddressControl addressReal;

        public IndividualDialog(Individual individual)
            : base(individual, "Физическое лицо", "Новое физическое лицо", new Size(510, 560))
        {
            txtName = AddField("ФИО", 200);
            txtPassportNumber = AddField("Паспорт", 20);
            dtpPassportDate = AddDate("Дата выдачи");
            txtPassportIssuer = AddField("Кем выдан", 200);
            txtINN = AddField("ИНН", 12);
            txtContactInfo = AddField("Контакты", 200);
            txtIERegCertificateNumber = AddField("Свидетельство ИП", 200);
            dtpIERegCertificateDate = AddDate("Дата свидетельства");
            addressRegistration = AddAddress("Адрес регистрации");
            addressReal = AddAddress("Фактический адрес");
        }

        /// <summary>
        /// Supplies this entity's save-failure message to the base dialog.
        /// </summary>
        protected override string SaveError
        {
            get { return "Не удалось сохранить физическое лицо!"; }
        }

        /// <summary>
        /// Builds an unsaved Individual from the inputs, or shows a prompt and returns null when
        /// the name is blank.
        /// </summary>
        protected override Individual CreateNew()
        {
            // The value is trimmed before the check, so a name made only of spaces, such as "   ",
            // counts as missing and no person is built.
            if (txtName.Text.Trim() == string.Empty)
            {
                MessageBox.Show("Укажите ФИО.");
                return null;
            }
            Individual created = new Individual();
            created.Name = txtName.Text.Trim();
            // Only the name is checked; every other input is copied through the base helpers
            // without any validation here.
            created.PassportNumber = TextOrNull(txtPassportNumber);
            created.PassportDate = DateOrNull(dtpPassportDate);
            created.PassportIssuer = TextOrNull(txtPassportIssuer);
            created.INN = TextOrNull(txtINN);
            created.ContactInfo = TextOrNull(txtContactInfo);
            created.IERegCertificateNumber = TextOrNull(txtIERegCertificateNumber);
            created.IERegCertificateDate = DateOrNull(dtpIERegCertificateDate);
            // Both addresses are taken from their address controls as they stand, with no check
            // that they are filled.
            created.RegistrationAddress = addressRegistration.Address;
            created.Address = addressReal.Address;
            return created;
        }
    }
}
