/*
 * Read-only display of an employee's full name, position and work phone. Assigning Employee
 * refills the three boxes, blanking them for null, and raises ObjectChange only when a different
 * instance was assigned.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Lanrinix.InfoPower.Hibernate.Objects;

namespace Lanrinix.InfoPower.TechnologicalConnection.Controls
{
    public class ExecutorControl2 : UserControl, IExecutorControl, IOBjectChange
    {
        private TextBox textName;
        private Label labelPosition;
        private TextBox textPosition;
        private Label labelPhone;
        private TextBox textPhone;
        private Employee employee;

        public ExecutorControl2()
        {
            InitializeComponent();
        }

        public event EventHandler ObjectChange;

        public Employee Employee
        {
            get { return employee; }
            set
            {
                // Compared before the field is overwritten; reassigning the same instance
                // refreshes the text but raises no event.
                bool changed = value != employee;
                employee = value;
                textName.Text = value == null ? string.Empty : value.FullName;
                textPosition.Text = value == null ? string.Empty : value.Position;
                textPhone.Text = value == null ? string.Empty : value.WorkingPhone;
                if (changed && ObjectChange != null)
                    ObjectChange(this, EventArgs.Empty);
            }
        }

        private void InitializeComponent()
        {
            textName = new TextBox();
            labelPosition = new Label();
            textPosition = new TextBox();
            labelPhone = new Label();
            textPhone = new TextBox();
            SuspendLayout();
            Size = new Size(400, 115);
            textName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            textName.Location = new Point(0, 0);
            textName.ReadOnly = true;
            textName.Size = new Size(400, 20);
            textName.TabIndex = 0;
            labelPosition.AutoSize = true;
            labelPosition.Location = new Point(0, 33);
            labelPosition.Text = "Должность:";
            textPosition.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            textPosition.Location = new Point(75, 30);
            textPosition.ReadOnly = true;
            textPosition.Size = new Size(325, 20);
            textPosition.TabIndex = 1;
            labelPhone.AutoSize = true;
            labelPhone.Location = new Point(0, 63);
            labelPhone.Text = "Телефон:";
            textPhone.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            textPhone.Location = new Point(75, 60);
            textPhone.ReadOnly = true;
            textPhone.Size = new Size(325, 20);
            textPhone.TabIndex = 2;
            Controls.Add(textName);
            Controls.Add(labelPosition);
            Controls.Add(textPosition);
            Controls.Add(labelPhone);
            Controls.Add(textPhone);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
