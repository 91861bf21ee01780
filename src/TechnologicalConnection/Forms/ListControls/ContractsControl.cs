/*
 * Adds contract-number and application-number text filters to the contract list; FilterValues keys
 * them ContractNumber and TCApplication_TCApplicationNumber.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Lanrinix.InfoPower.TechnologicalConnection.Forms.ListControls
{
    public class ContractsControl : ContractsControlProxy
    {
        private TextBox txtContractNumber;
        private TextBox txtTCApplication_TCApplicationNumber;

        public ContractsControl()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            txtContractNumber = new TextBox();
            txtTCApplication_TCApplicationNumber = new TextBox();
            txtContractNumber.Name = "txtContractNumber";
            txtContractNumber.Size = new Size(120, 20);
            txtTCApplication_TCApplicationNumber.Name = "txtTCApplication_TCApplicationNumber";
            txtTCApplication_TCApplicationNumber.Size = new Size(120, 20);
            AddFilter("Номер договора", txtContractNumber);
            AddFilter("Заявка", txtTCApplication_TCApplicationNumber);
        }
    }
}
