/*
 * Exposes the row picked in a contract list dialog as a typed Contract, read from the base
 * dialog's Selected value.
 */
using Lanrinix.InfoPower.Hibernate.Objects;
using Lanrinix.InfoPower.TechnologicalConnection.Forms.ListControls;

namespace Lanrinix.InfoPower.TechnologicalConnection.Dialogs
{
    public class ContractDialog : ChooseDialog<ContractsControl, Contract>
    {
        public Contract Contract
        {
            get { return Selected; }
        }
    }
}
