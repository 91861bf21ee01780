using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Lanrinix.InfoPower.Hibernate;
using Lanrinix.InfoPower.Hibernate.Objects;
using NHibernate;
using Lanrinix.InfoPower.TechnologicalConnection.Forms.ListControls;

namespace Lanrinix.InfoPower.TechnologicalConnection.Dialogs
{
    /// <summary>
    ///  Диалоговое окно поиска сотрудников, возвращяет сотрудника
    /// </summary>
    public class FindEmployersDialog : Form
    {
        private Lanrinix.InfoPower.TechnologicalConnection.Forms.ListControls.FindEmployersControl findEmployersControl;
        private Employee employee = null;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Инициализатор
        /// </summary>
        /// <param name="sesion"></param>
        public FindEmployersDialog(ISession sesion)
        {
            // The control is created here, so this must run before findEmployersControl is used.
            InitializeComponent();
            findEmployersControl.Session = sesion;
            findEmployersControl.InitReflect();
        }

        /// <summary>
        /// Выбранный работник
        /// </summary>
        public Employee Selected { get { return employee; } }

        /// <summary>
        /// Устанавливает организацию для поиска сотрудников
        /// </summary>
        /// <param name="organization"></param>
        public void SetOrganization(Organization organization)
        {
            findEmployersControl.SetOrganization(organization);
            // The name is appended to the current caption, so each call with an organization adds
            // it again; null leaves the caption as is.
            if (organization != null)
                Text += " " + organization.Name;
        }
        /// <summary>
        /// Выбран работник
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void findEmployersControl_Choose(object sender, Lanrinix.InfoPower.TechnologicalConnection.Forms.ListControls.ChooseResult e)
        {
            if (e.DialogResult == DialogResult.OK)
            {                
                // Only an OK result stores the choice; otherwise Selected keeps its previous
                // value, null if nothing was confirmed.
                employee = findEmployersControl.CurrentSelected;
            }
            // Assigning DialogResult closes a form shown with ShowDialog, so any result from the
            // control, OK or not, ends the dialog.
            this.DialogResult = e.DialogResult;
        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.findEmployersControl = new Lanrinix.InfoPower.TechnologicalConnection.Forms.ListControls.FindEmployersControl();
            this.SuspendLayout();
            // 
            // findEmployersControl
            // 
            this.findEmployersControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.findEmployersControl.Location = new System.Drawing.Point(0, 0);
            this.findEmployersControl.MinimumSize = new System.Drawing.Size(600, 361);
            this.findEmployersControl.Name = "findEmployersControl";
            this.findEmployersControl.Size = new System.Drawing.Size(736, 455);
            this.findEmployersControl.TabIndex = 0;
            this.findEmployersControl.Choose += new EventHandler<ChooseResult>(findEmployersControl_Choose);
            // 
            // FindEmployersDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(736, 455);
            this.Controls.Add(this.findEmployersControl);
            this.Name = "FindEmployersDialog";
            this.Text = "Выбор сотрудника";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
