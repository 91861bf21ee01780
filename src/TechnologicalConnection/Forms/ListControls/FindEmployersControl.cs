/*
 * Searches employees by full name, with an optional organization kept in a hidden button's Tag.
 * SetOrganization stores the organization there and reruns the search. FilterValues skips buttons,
 * so the organization never appears in it.
 */
using System.Drawing;
using System.Windows.Forms;
using Lanrinix.InfoPower.Hibernate.Objects;

namespace Lanrinix.InfoPower.TechnologicalConnection.Forms.ListControls
{
    public class FindEmployersControl : BaseListControl<Employee>
    {
        private TextBox txtFullName;
        private Button btnOrganization;

        public FindEmployersControl()
        {
            InitializeComponent();
        }

        public void SetOrganization(Organization organization)
        {
            btnOrganization.Tag = organization;
            Search();
        }

        private void InitializeComponent()
        {
            txtFullName = new TextBox();
            btnOrganization = new Button();
            txtFullName.Name = "txtFullName";
            txtFullName.Size = new Size(250, 20);
            btnOrganization.Name = "btnOrganization";
            btnOrganization.Visible = false;
            AddFilter("ФИО", txtFullName);
            AddFilter(null, btnOrganization);
        }
    }
}
