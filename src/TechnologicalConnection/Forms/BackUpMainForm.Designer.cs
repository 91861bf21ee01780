namespace Lanrinix.InfoPower.TechnologicalConnection.Forms
{
    partial class BackUpMainForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.btnChooseBD = new System.Windows.Forms.Button();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.настройкаToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnContracts = new System.Windows.Forms.Button();
            this.btnSpecs = new System.Windows.Forms.Button();
            this.btnApplications = new System.Windows.Forms.Button();
            this.btnBuildings = new System.Windows.Forms.Button();
            this.btnConsumingObjects = new System.Windows.Forms.Button();
            this.menuStrip1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnChooseBD
            // 
            this.btnChooseBD.Location = new System.Drawing.Point(193, 27);
            this.btnChooseBD.Name = "btnChooseBD";
            this.btnChooseBD.Size = new System.Drawing.Size(28, 23);
            this.btnChooseBD.TabIndex = 0;
            this.btnChooseBD.Text = "...";
            this.btnChooseBD.UseVisualStyleBackColor = true;
            this.btnChooseBD.Click += new System.EventHandler(this.btnChooseBD_Click);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem1,
            this.настройкаToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(237, 24);
            this.menuStrip1.TabIndex = 1;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(12, 20);
            // 
            // настройкаToolStripMenuItem
            // 
            this.настройкаToolStripMenuItem.Name = "настройкаToolStripMenuItem";
            this.настройкаToolStripMenuItem.Size = new System.Drawing.Size(78, 20);
            this.настройкаToolStripMenuItem.Text = "Настройка";
            this.настройкаToolStripMenuItem.Click += new System.EventHandler(this.настройкаToolStripMenuItem_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 32);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(172, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Выберете базу источник данных";
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.btnConsumingObjects);
            this.groupBox1.Controls.Add(this.btnBuildings);
            this.groupBox1.Controls.Add(this.btnContracts);
            this.groupBox1.Controls.Add(this.btnSpecs);
            this.groupBox1.Controls.Add(this.btnApplications);
            this.groupBox1.Location = new System.Drawing.Point(0, 56);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(237, 179);
            this.groupBox1.TabIndex = 6;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Востановление";
            // 
            // btnContracts
            // 
            this.btnContracts.Location = new System.Drawing.Point(12, 147);
            this.btnContracts.Name = "btnContracts";
            this.btnContracts.Size = new System.Drawing.Size(209, 23);
            this.btnContracts.TabIndex = 8;
            this.btnContracts.Text = "Договора";
            this.btnContracts.UseVisualStyleBackColor = true;
            this.btnContracts.Visible = false;
            this.btnContracts.Click += new System.EventHandler(this.btnContracts_Click);
            // 
            // btnSpecs
            // 
            this.btnSpecs.Location = new System.Drawing.Point(12, 115);
            this.btnSpecs.Name = "btnSpecs";
            this.btnSpecs.Size = new System.Drawing.Size(209, 23);
            this.btnSpecs.TabIndex = 7;
            this.btnSpecs.Text = "Технических условий";
            this.btnSpecs.UseVisualStyleBackColor = true;
            this.btnSpecs.Visible = false;
            this.btnSpecs.Click += new System.EventHandler(this.btnSpecs_Click);
            // 
            // btnApplications
            // 
            this.btnApplications.Location = new System.Drawing.Point(12, 83);
            this.btnApplications.Name = "btnApplications";
            this.btnApplications.Size = new System.Drawing.Size(209, 23);
            this.btnApplications.TabIndex = 6;
            this.btnApplications.Text = "Заявки";
            this.btnApplications.UseVisualStyleBackColor = true;
            this.btnApplications.Visible = false;
            this.btnApplications.Click += new System.EventHandler(this.btnApplications_Click);
            // 
            // btnBuildings
            // 
            this.btnBuildings.Location = new System.Drawing.Point(12, 19);
            this.btnBuildings.Name = "btnBuildings";
            this.btnBuildings.Size = new System.Drawing.Size(209, 23);
            this.btnBuildings.TabIndex = 9;
            this.btnBuildings.Text = "Здания";
            this.btnBuildings.UseVisualStyleBackColor = true;
            this.btnBuildings.Visible = false;
            this.btnBuildings.Click += new System.EventHandler(this.btnBuildings_Click);
            // 
            // btnConsumingObjects
            // 
            this.btnConsumingObjects.Location = new System.Drawing.Point(12, 51);
            this.btnConsumingObjects.Name = "btnConsumingObjects";
            this.btnConsumingObjects.Size = new System.Drawing.Size(209, 23);
            this.btnConsumingObjects.TabIndex = 10;
            this.btnConsumingObjects.Text = "Объекты электроснабжения";
            this.btnConsumingObjects.UseVisualStyleBackColor = true;
            this.btnConsumingObjects.Visible = false;
            this.btnConsumingObjects.Click += new System.EventHandler(this.btnConsumingObjects_Click);
            // 
            // BackUpMainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(237, 235);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnChooseBD);
            this.Controls.Add(this.menuStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MainMenuStrip = this.menuStrip1;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BackUpMainForm";
            this.Text = "Востановление";
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Button btnChooseBD;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem настройкаToolStripMenuItem;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnContracts;
        private System.Windows.Forms.Button btnSpecs;
        private System.Windows.Forms.Button btnApplications;
        private System.Windows.Forms.Button btnConsumingObjects;
        private System.Windows.Forms.Button btnBuildings;
    }
}
