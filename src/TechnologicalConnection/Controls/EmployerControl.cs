/*
 * A choose-object control for an Employee, displayed by full name, which opens an employee search
 * dialog over the control's session, narrowed to the organization set through the write-only
 * property; cancelling returns KeepObject.
 */
using System.Windows.Forms;
using Lanrinix.InfoPower.Hibernate.Objects;
using Lanrinix.InfoPower.TechnologicalConnection.Dialogs;

namespace Lanrinix.InfoPower.TechnologicalConnection.Controls
{
    public class EmployerControl : BaseChooseObjectControl<Employee>
    {
        private Organization organization;

        public EmployerControl()
            : base(e => e == null ? string.Empty : e.FullName)
        {
        }

        public Organization Organization
        {
            set { organization = value; }
        }

        public override Employee ChooseObject()
        {
            using (FindEmployersDialog dialog = new FindEmployersDialog(Session))
            {
                dialog.SetOrganization(organization);
                if (dialog.ShowDialog() == DialogResult.OK)
                    return dialog.Selected;
            }
            return KeepObject;
        }
    }
}
