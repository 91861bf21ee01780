/*
 * Gives the generic editor base a concrete Contract form type; both constructors pass straight
 * through to the base.
 */
using System;
using Lanrinix.InfoPower.Hibernate.Frameworks;
using Lanrinix.InfoPower.Hibernate.Objects;

namespace Lanrinix.InfoPower.TechnologicalConnection.Forms
{
    public class ContractFormProxy : BaseEditorFormGeneric<Contract>
    {
        public ContractFormProxy() : base()
        {
        }

        public ContractFormProxy(Int32 id) : base(id)
        {
        }
    }
}
