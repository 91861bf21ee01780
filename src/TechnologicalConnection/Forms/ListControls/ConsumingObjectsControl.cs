/*
 * Filters consuming objects by name and by a three-state connected checkbox. The checkbox starts
 * indeterminate, so FilterValues reports it empty until it is set.
 */
using System.Drawing;
using System.Windows.Forms;
using Lanrinix.InfoPower.Hibernate.Objects;

namespace Lanrinix.InfoPower.TechnologicalConnection.Forms.ListControls
{
    public class ConsumingObjectsControl : BaseListControl<ConsumingObject>
    {
        private TextBox txtName;
        private CheckBox chkIsConnected;

        public ConsumingObjectsControl()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            txtName = new TextBox();
            chkIsConnected = new CheckBox();
            txtName.Name = "txtName";
            txtName.Size = new Size(200, 20);
            chkIsConnected.AutoSize = true;
            chkIsConnected.CheckState = CheckState.Indeterminate;
            chkIsConnected.Margin = new Padding(6, 5, 3, 3);
            chkIsConnected.Name = "chkIsConnected";
            chkIsConnected.Text = "Потребитель подключен";
            chkIsConnected.ThreeState = true;
            AddFilter("Наименование", txtName);
            AddFilter(null, chkIsConnected);
        }
    }
}
