/*
 * Gives the generic list control for TCApplication a concrete type, hidden from designer
 * toolboxes.
 */
using Lanrinix.InfoPower.Hibernate.Objects;
using System.ComponentModel;

namespace Lanrinix.InfoPower.TechnologicalConnection.Forms.ListControls
{
    [DesignTimeVisible(false)]
    public class TCApplicationsControlProxy : BaseListControl<TCApplication>
    {
        public TCApplicationsControlProxy()
        {
        }
    }
}
