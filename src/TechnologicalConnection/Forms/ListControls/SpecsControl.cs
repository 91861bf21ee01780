/*
 * Creates two named, sized text boxes and passes each, with its caption, to the inherited
 * AddFilter, spec number first.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Lanrinix.InfoPower.TechnologicalConnection.Forms.ListControls
{
    public class SpecsControl : SpecsControlProxy
    {
        private TextBox txtSpecNumber;
        private TextBox txtTCApplication_TCApplicationNumber;

        public SpecsControl()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            txtSpecNumber = new TextBox();
            txtTCApplication_TCApplicationNumber = new TextBox();
            txtSpecNumber.Name = "txtSpecNumber";
            txtSpecNumber.Size = new Size(120, 20);
            txtTCApplication_TCApplicationNumber.Name = "txtTCApplication_TCApplicationNumber";
            txtTCApplication_TCApplicationNumber.Size = new Size(120, 20);
            AddFilter("Номер ТУ", txtSpecNumber);
            AddFilter("Заявка", txtTCApplication_TCApplicationNumber);
        }
    }
}
