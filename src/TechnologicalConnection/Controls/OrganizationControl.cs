/*
 * A choose-object control for an Organization, shown by its name, which opens an organization
 * dialog seeded with KeepObject and given the control's session, returning its Result on OK and
 * KeepObject otherwise.
 */
using System.Windows.Forms;
using Lanrinix.InfoPower.Hibernate.Objects;
using Lanrinix.InfoPower.TechnologicalConnection.Dialogs;

namespace Lanrinix.InfoPower.TechnologicalConnection.Controls
{
    public class OrganizationControl : BaseChooseObjectControl<Organization>
    {
        public OrganizationControl()
            : base(o => o == null ? string.Empty : o.Name)
        {
        }

        public bool DefaultEnergoSeller { get; set; }

        public override Organization ChooseObject()
        {
            using (OrganizationDialog dialog = new OrganizationDialog(KeepObject) { Session = Session })
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                    return dialog.Result;
            }
            return KeepObject;
        }
    }
}
