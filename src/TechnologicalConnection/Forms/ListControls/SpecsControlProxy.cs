/*
 * Spec list control that adds nothing beyond what BaseListControl<Spec> provides.
 */
using System.Windows.Forms;
using Lanrinix.InfoPower.Hibernate.Objects;

namespace Lanrinix.InfoPower.TechnologicalConnection.Forms.ListControls
{
    public class SpecsControlProxy : BaseListControl<Spec>
    {
        public SpecsControlProxy()
        {
        }
    }
}
