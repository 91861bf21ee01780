/*
 * Edits an Act, either one loaded by ID or a new one tied to an application. From a saved act it
 * opens the PIRAndSMR form for that act's application.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Lanrinix.InfoPower.Hibernate.Frameworks;
using Lanrinix.InfoPower.Hibernate.Objects;

namespace Lanrinix.InfoPower.TechnologicalConnection.Forms
{
    public class ActForm : BaseEditorFormGeneric<Act>
    {
        private TCApplication application;
        private Label labelNumber;
        private TextBox txtTCApplication_TCApplicationNumber;
        private Label labelObject;
        private TextBox txtTCApplication_ConsumingObject_Name;
        private CheckBox chkTCApplication_IsExecuteComplite;
        private Button btnPIRAndSMR;

        public ActForm(int actId)
            : base(actId)
        {
            InitializeComponent();
        }

        /// <summary>
        /// Fetches the application again by ID through this form's Session, and the form starts
        /// with no Act.
        /// </summary>
        public ActForm(TCApplication app)
            : base((Act)null)
        {
            application = Session.Get<TCApplication>(app.TCApplicationID);
            InitializeComponent();
        }

        protected override void AdditionalLoad()
        {
            // With no saved act, a fresh Act built from the application fills the controls, and
            // the PIR button stays disabled until the act exists.
            if (EditObject == null)
                reflector.ReflectObjectToControls(new Act(application));
            btnPIRAndSMR.Enabled = EditObject != null;
        }

        protected override Act NewObject()
        {
            return new Act(application);
        }

        protected override bool GetAccessRights()
        {
            return Utils.GetAccessFor(Edited.Act);
        }

        private void btnPIRAndSMR_Click(object sender, EventArgs e)
        {
            // PIRAndSMR is looked up by the application's ID. If a record exists, it opens by that
            // ID; otherwise a new form is started from the application.
            int id = EditObject.TCApplication.TCApplicationID;
            if (Session.Get<PIRAndSMR>(id) != null)
                new PIRAndSMRForm(id).Show(this);
            else
                new PIRAndSMRForm(EditObject.TCApplication).Show(this);
        }

        private void InitializeComponent()
        {
            labelNumber = new Label();
            txtTCApplication_TCApplicationNumber = new TextBox();
            labelObject = new Label();
            txtTCApplication_ConsumingObject_Name = new TextBox();
            chkTCApplication_IsExecuteComplite = new CheckBox();
            btnPIRAndSMR = new Button();
            SuspendLayout();
            labelNumber.AutoSize = true;
            labelNumber.Location = new Point(12, 15);
            labelNumber.Text = "Заявка №";
            txtTCApplication_TCApplicationNumber.Location = new Point(110, 12);
            txtTCApplication_TCApplicationNumber.Name = "txtTCApplication_TCApplicationNumber";
            txtTCApplication_TCApplicationNumber.ReadOnly = true;
            txtTCApplication_TCApplicationNumber.Size = new Size(150, 20);
            labelObject.AutoSize = true;
            labelObject.Location = new Point(12, 41);
            labelObject.Text = "Объект";
            txtTCApplication_ConsumingObject_Name.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            txtTCApplication_ConsumingObject_Name.Location = new Point(110, 38);
            txtTCApplication_ConsumingObject_Name.Name = "txtTCApplication_ConsumingObject_Name";
            txtTCApplication_ConsumingObject_Name.ReadOnly = true;
            txtTCApplication_ConsumingObject_Name.Size = new Size(298, 20);
            chkTCApplication_IsExecuteComplite.AutoSize = true;
            chkTCApplication_IsExecuteComplite.Location = new Point(110, 66);
            chkTCApplication_IsExecuteComplite.Name = "chkTCApplication_IsExecuteComplite";
            chkTCApplication_IsExecuteComplite.Text = "Выполнено";
            chkTCApplication_IsExecuteComplite.UseVisualStyleBackColor = true;
            btnPIRAndSMR.Location = new Point(110, 92);
            btnPIRAndSMR.Name = "btnPIRAndSMR";
            btnPIRAndSMR.Size = new Size(100, 23);
            btnPIRAndSMR.Text = "ПИР и СМР";
            btnPIRAndSMR.UseVisualStyleBackColor = true;
            btnPIRAndSMR.Click += new EventHandler(btnPIRAndSMR_Click);
            ClientSize = new Size(420, 160);
            Controls.Add(labelNumber);
            Controls.Add(txtTCApplication_TCApplicationNumber);
            Controls.Add(labelObject);
            Controls.Add(txtTCApplication_ConsumingObject_Name);
            Controls.Add(chkTCApplication_IsExecuteComplite);
            Controls.Add(btnPIRAndSMR);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            Name = "ActForm";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Контроль выполнения";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
