/*
 * Generic base for a read-only box plus "..." button that holds one chosen object of type T. A
 * subclass supplies ChooseObject to pick the object, and the constructor takes a GetShowing
 * delegate that turns the held object into the displayed text. Setting KeepObject updates the text
 * and raises ObjectChange.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using NHibernate;

namespace Lanrinix.InfoPower.TechnologicalConnection.Controls
{
    public abstract class BaseChooseObjectControl<T> : UserControl, IOBjectChange where T : class
    {
        public delegate string GetShowing(T obj);

        private readonly GetShowing getShowing;
        private TextBox textObject;
        private Button buttonChoose;
        private T keepObject;

        protected BaseChooseObjectControl(GetShowing getShowing)
        {
            this.getShowing = getShowing;
            InitializeComponent();
        }

        public event EventHandler ObjectChange;

        public T KeepObject
        {
            get { return keepObject; }
            set
            {
                keepObject = value;
                // The delegate is also called with null when KeepObject is cleared, so it has to
                // accept null.
                textObject.Text = getShowing(value);
                if (ObjectChange != null)
                    ObjectChange(this, EventArgs.Empty);
            }
        }

        public ISession Session { get; set; }

        public abstract T ChooseObject();

        private void buttonChoose_Click(object sender, EventArgs e)
        {
            T chosen = ChooseObject();
            // Reference comparison: the setter and its event run only when a different instance
            // comes back, including a switch to or from null.
            if (chosen != KeepObject)
                KeepObject = chosen;
        }

        private void InitializeComponent()
        {
            textObject = new TextBox();
            buttonChoose = new Button();
            SuspendLayout();
            textObject.Dock = DockStyle.Fill;
            textObject.ReadOnly = true;
            textObject.TabIndex = 0;
            buttonChoose.Dock = DockStyle.Right;
            buttonChoose.Font = new Font(buttonChoose.Font.FontFamily, 7f);
            buttonChoose.Size = new Size(25, 20);
            buttonChoose.TabIndex = 1;
            buttonChoose.Text = "...";
            buttonChoose.UseVisualStyleBackColor = true;
            buttonChoose.Click += new EventHandler(buttonChoose_Click);
            Controls.Add(textObject);
            Controls.Add(buttonChoose);
            Size = new Size(200, 20);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
