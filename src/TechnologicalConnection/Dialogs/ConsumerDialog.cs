/*
 * Chooses an existing consumer by name search or creates a new one from a name and two nominal
 * values, relying on the base dialog for saving and the result.
 */
using System.Drawing;
using System.Windows.Forms;
using Lanrinix.InfoPower.Hibernate.Objects;

namespace Lanrinix.InfoPower.TechnologicalConnection.Dialogs
{
    public class ConsumerDialog : ChooseOrNewDialog<Consumer>
    {
        private readonly TextBox txtName;
        private readonly NumericUpDown numUnom;
        private readonly NumericUpDown numPnom;

        public ConsumerDialog()
            : base(null, "ЭПУ", "Новое ЭПУ", new Size(510, 320))
        {
            // Session comes from the program-wide repository in the constructor, so callers need
            // not assign it before showing the dialog.
            Session = Program.InfoPowerRepository.Session;
            txtName = AddField("Наименование", 200);
            numUnom = AddRow("Uном", new NumericUpDown { DecimalPlaces = 3, Maximum = 1000000 }, 120);
            numPnom = AddRow("Pном", new NumericUpDown { DecimalPlaces = 3, Maximum = 1000000 }, 120);
        }

        public Consumer Selected
        {
            // Same value as Result: null until Accept succeeds.
            get { return Result; }
        }

        protected override string SaveError
        {
            get { return "Не удалось сохранить ЭПУ!"; }
        }

        protected override Consumer CreateNew()
        {
            // A blank name blocks creation, and Accept then leaves the dialog open.
            if (txtName.Text.Trim() == string.Empty)
            {
                MessageBox.Show("Укажите наименование ЭПУ.");
                return null;
            }
            Consumer created = new Consumer();
            created.Name = txtName.Text.Trim();
            // Both nominal values range from 0 to 1,000,000 with three decimals and are stored as
            // double.
            created.Unom = (double)numUnom.Value;
            created.Pnom = (double)numPnom.Value;
            return created;
        }
    }
}
