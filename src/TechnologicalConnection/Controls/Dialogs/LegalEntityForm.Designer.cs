using Lanrinix.InfoPower.Hibernate.Objects;
using NHibernate;
namespace Lanrinix.InfoPower.TechnologicalConnection.Controls.Dialogs
{
    partial class LegalEntityForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            this.btnOrganization = new System.Windows.Forms.Button();
            this.btnIndividual = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btnOrganization
            // 
            this.btnOrganization.Location = new System.Drawing.Point(12, 12);
            this.btnOrganization.Name = "btnOrganization";
            this.btnOrganization.Size = new System.Drawing.Size(110, 23);
            this.btnOrganization.TabIndex = 0;
            this.btnOrganization.Text = "Юридическое лицо";
            this.btnOrganization.UseVisualStyleBackColor = true;
            this.btnOrganization.Click += new System.EventHandler(this.btnOrganization_Click);
            // 
            // btnIndividual
            // 
            this.btnIndividual.Location = new System.Drawing.Point(128, 12);
            this.btnIndividual.Name = "btnIndividual";
            this.btnIndividual.Size = new System.Drawing.Size(122, 23);
            this.btnIndividual.TabIndex = 1;
            this.btnIndividual.Text = "Физическое лицо";
            this.btnIndividual.UseVisualStyleBackColor = true;
            this.btnIndividual.Click += new System.EventHandler(this.btnIndividual_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(256, 12);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Отмена";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // LegalEntityForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(335, 41);
            this.ControlBox = false;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnIndividual);
            this.Controls.Add(this.btnOrganization);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LegalEntityForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Выбор лица";
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Form parentForm;
        private System.Windows.Forms.Button btnOrganization;
        private System.Windows.Forms.Button btnIndividual;
        private System.Windows.Forms.Button btnCancel;
        private LegalEntity legalentity = null;
        private ISession session = null;
    }
}
