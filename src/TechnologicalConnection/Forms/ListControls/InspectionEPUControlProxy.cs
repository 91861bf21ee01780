/*
 * Gives BaseListControl<InspectionEPU> a concrete non-generic type that adds no members of its
 * own.
 */
using System.Windows.Forms;
using Lanrinix.InfoPower.Hibernate.Objects;

namespace Lanrinix.InfoPower.TechnologicalConnection.Forms.ListControls
{
    public class InspectionEPUControlProxy : BaseListControl<InspectionEPU>
    {
        public InspectionEPUControlProxy()
        {

        }
    }
}
