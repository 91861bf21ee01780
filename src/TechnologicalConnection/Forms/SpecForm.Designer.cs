namespace Lanrinix.InfoPower.TechnologicalConnection.Forms
{
    partial class SpecForm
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tpCommon = new System.Windows.Forms.TabPage();
            this.label21 = new System.Windows.Forms.Label();
            this.dtpTrkDate = new System.Windows.Forms.DateTimePicker();
            this.textInnerNote = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.executorControl = new Lanrinix.InfoPower.TechnologicalConnection.Controls.ExecutorControl2();
            this.btnInfoList = new System.Windows.Forms.Button();
            this.btnContractShow = new System.Windows.Forms.Button();
            this.label23 = new System.Windows.Forms.Label();
            this.txtContractNumber = new System.Windows.Forms.TextBox();
            this.dtpContractDate = new System.Windows.Forms.DateTimePicker();
            this.label24 = new System.Windows.Forms.Label();
            this.dtpFulfilmentDate = new System.Windows.Forms.DateTimePicker();
            this.label27 = new System.Windows.Forms.Label();
            this.btnShowTCApplication = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.txtTCApplication_TCApplicationNumber = new System.Windows.Forms.TextBox();
            this.txtTRKSpecNumber = new System.Windows.Forms.TextBox();
            this.label22 = new System.Windows.Forms.Label();
            this.chkPrintAdditionalInfo = new System.Windows.Forms.CheckBox();
            this.chkIsConfirmation = new System.Windows.Forms.CheckBox();
            this.chkIsTemporary = new System.Windows.Forms.CheckBox();
            this.dtpSigningDate = new System.Windows.Forms.DateTimePicker();
            this.label17 = new System.Windows.Forms.Label();
            this.dtpTCApplication_FilingDate = new System.Windows.Forms.DateTimePicker();
            this.label16 = new System.Windows.Forms.Label();
            this.txtAdditionalInfo = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.dtpExpDate = new System.Windows.Forms.DateTimePicker();
            this.label3 = new System.Windows.Forms.Label();
            this.dtpIssueDate = new System.Windows.Forms.DateTimePicker();
            this.label2 = new System.Windows.Forms.Label();
            this.txtSpecNumber = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tpTCApplication = new System.Windows.Forms.TabPage();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.btn500m = new System.Windows.Forms.Button();
            this.btn300m = new System.Windows.Forms.Button();
            this.chkCountryG500 = new System.Windows.Forms.CheckBox();
            this.chkCountryL500 = new System.Windows.Forms.CheckBox();
            this.chkTownG300 = new System.Windows.Forms.CheckBox();
            this.label28 = new System.Windows.Forms.Label();
            this.label32 = new System.Windows.Forms.Label();
            this.chkTownL300 = new System.Windows.Forms.CheckBox();
            this.textReservePowerSource = new System.Windows.Forms.TextBox();
            this.label26 = new System.Windows.Forms.Label();
            this.textMainPowerSource = new System.Windows.Forms.TextBox();
            this.label25 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.txtLegalEntity_Name = new System.Windows.Forms.TextBox();
            this.rbtnLegalEntity_IsIndividual = new System.Windows.Forms.RadioButton();
            this.rbtnLegalEntity_notIsIndividual = new System.Windows.Forms.RadioButton();
            this.numConsumingObject_Category = new System.Windows.Forms.NumericUpDown();
            this.txtPowerSource = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.txtConsumingObject_Address = new System.Windows.Forms.TextBox();
            this.txtConsumingObject_Name = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.numQmin = new System.Windows.Forms.NumericUpDown();
            this.numPmin = new System.Windows.Forms.NumericUpDown();
            this.numQmax = new System.Windows.Forms.NumericUpDown();
            this.numPmax = new System.Windows.Forms.NumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.tpItems = new System.Windows.Forms.TabPage();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.dgvTCSpecItems = new Lanrinix.InfoPower.TechnologicalConnection.Controls.DataGridViewH();
            this.pgItemProps = new System.Windows.Forms.PropertyGrid();
            this.txtPrinting = new System.Windows.Forms.TextBox();
            this.tpEPU = new System.Windows.Forms.TabPage();
            this.btnChooseEPU = new System.Windows.Forms.Button();
            this.label48 = new System.Windows.Forms.Label();
            this.dgvConsumers = new Lanrinix.InfoPower.TechnologicalConnection.Controls.DataGridViewH();
            this.btnCreateConsumer = new System.Windows.Forms.Button();
            this.label10 = new System.Windows.Forms.Label();
            this.dgvTCApplication_PowerOutlets = new Lanrinix.InfoPower.TechnologicalConnection.Controls.DataGridViewH();
            this.cmsTCSpecItems = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.miInsertTCItem = new System.Windows.Forms.ToolStripMenuItem();
            this.miRemoveTCItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnPrint = new System.Windows.Forms.ToolStripButton();
            this.btnPrintAs = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsmiAttachment = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiConfirmation = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiTemporary = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiBuildingObject = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tpCommon.SuspendLayout();
            this.tpTCApplication.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numConsumingObject_Category)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numQmin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPmin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numQmax)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPmax)).BeginInit();
            this.tpItems.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTCSpecItems)).BeginInit();
            this.tpEPU.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvConsumers)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTCApplication_PowerOutlets)).BeginInit();
            this.cmsTCSpecItems.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.tpCommon);
            this.tabControl1.Controls.Add(this.tpTCApplication);
            this.tabControl1.Controls.Add(this.tpItems);
            this.tabControl1.Controls.Add(this.tpEPU);
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(463, 474);
            this.tabControl1.TabIndex = 2;
            // 
            // tpCommon
            // 
            this.tpCommon.Controls.Add(this.label21);
            this.tpCommon.Controls.Add(this.dtpTrkDate);
            this.tpCommon.Controls.Add(this.textInnerNote);
            this.tpCommon.Controls.Add(this.label20);
            this.tpCommon.Controls.Add(this.executorControl);
            this.tpCommon.Controls.Add(this.btnInfoList);
            this.tpCommon.Controls.Add(this.btnContractShow);
            this.tpCommon.Controls.Add(this.label23);
            this.tpCommon.Controls.Add(this.txtContractNumber);
            this.tpCommon.Controls.Add(this.dtpContractDate);
            this.tpCommon.Controls.Add(this.label24);
            this.tpCommon.Controls.Add(this.dtpFulfilmentDate);
            this.tpCommon.Controls.Add(this.label27);
            this.tpCommon.Controls.Add(this.btnShowTCApplication);
            this.tpCommon.Controls.Add(this.label4);
            this.tpCommon.Controls.Add(this.txtTCApplication_TCApplicationNumber);
            this.tpCommon.Controls.Add(this.txtTRKSpecNumber);
            this.tpCommon.Controls.Add(this.label22);
            this.tpCommon.Controls.Add(this.chkPrintAdditionalInfo);
            this.tpCommon.Controls.Add(this.chkIsConfirmation);
            this.tpCommon.Controls.Add(this.chkIsTemporary);
            this.tpCommon.Controls.Add(this.dtpSigningDate);
            this.tpCommon.Controls.Add(this.label17);
            this.tpCommon.Controls.Add(this.dtpTCApplication_FilingDate);
            this.tpCommon.Controls.Add(this.label16);
            this.tpCommon.Controls.Add(this.txtAdditionalInfo);
            this.tpCommon.Controls.Add(this.label12);
            this.tpCommon.Controls.Add(this.dtpExpDate);
            this.tpCommon.Controls.Add(this.label3);
            this.tpCommon.Controls.Add(this.dtpIssueDate);
            this.tpCommon.Controls.Add(this.label2);
            this.tpCommon.Controls.Add(this.txtSpecNumber);
            this.tpCommon.Controls.Add(this.label1);
            this.tpCommon.Location = new System.Drawing.Point(4, 22);
            this.tpCommon.Name = "tpCommon";
            this.tpCommon.Padding = new System.Windows.Forms.Padding(3);
            this.tpCommon.Size = new System.Drawing.Size(455, 448);
            this.tpCommon.TabIndex = 0;
            this.tpCommon.Text = "Общая информация";
            this.tpCommon.UseVisualStyleBackColor = true;
            // 
            // label21
            // 
            this.label21.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(293, 349);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(18, 13);
            this.label21.TabIndex = 80;
            this.label21.Text = "от";
            // 
            // dtpTrkDate
            // 
            this.dtpTrkDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.dtpTrkDate.CausesValidation = false;
            this.dtpTrkDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpTrkDate.Location = new System.Drawing.Point(317, 346);
            this.dtpTrkDate.Name = "dtpTrkDate";
            this.dtpTrkDate.ShowCheckBox = true;
            this.dtpTrkDate.Size = new System.Drawing.Size(108, 20);
            this.dtpTrkDate.TabIndex = 79;
            // 
            // textInnerNote
            // 
            this.textInnerNote.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.textInnerNote.Location = new System.Drawing.Point(178, 395);
            this.textInnerNote.Multiline = true;
            this.textInnerNote.Name = "textInnerNote";
            this.textInnerNote.Size = new System.Drawing.Size(247, 47);
            this.textInnerNote.TabIndex = 78;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(5, 398);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(167, 13);
            this.label20.TabIndex = 77;
            this.label20.Text = "Примечание (для сотрудников):";
            // 
            // executorControl
            // 
            this.executorControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.executorControl.Employee = null;
            this.executorControl.Location = new System.Drawing.Point(11, 152);
            this.executorControl.Name = "executorControl";
            this.executorControl.Size = new System.Drawing.Size(414, 115);
            this.executorControl.TabIndex = 76;
            // 
            // btnInfoList
            // 
            this.btnInfoList.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnInfoList.Location = new System.Drawing.Point(301, 4);
            this.btnInfoList.Name = "btnInfoList";
            this.btnInfoList.Size = new System.Drawing.Size(146, 23);
            this.btnInfoList.TabIndex = 13;
            this.btnInfoList.Text = "Информационный лист";
            this.btnInfoList.UseVisualStyleBackColor = true;
            this.btnInfoList.Click += new System.EventHandler(this.btnInfoList_Click);
            // 
            // btnContractShow
            // 
            this.btnContractShow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnContractShow.Location = new System.Drawing.Point(203, 132);
            this.btnContractShow.Name = "btnContractShow";
            this.btnContractShow.Size = new System.Drawing.Size(30, 20);
            this.btnContractShow.TabIndex = 74;
            this.btnContractShow.Text = "...";
            this.btnContractShow.UseVisualStyleBackColor = true;
            this.btnContractShow.Click += new System.EventHandler(this.btnContractShow_Click);
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(8, 135);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(54, 13);
            this.label23.TabIndex = 75;
            this.label23.Text = "Договор:";
            // 
            // txtContractNumber
            // 
            this.txtContractNumber.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtContractNumber.CausesValidation = false;
            this.txtContractNumber.Location = new System.Drawing.Point(63, 132);
            this.txtContractNumber.Name = "txtContractNumber";
            this.txtContractNumber.ReadOnly = true;
            this.txtContractNumber.Size = new System.Drawing.Size(137, 20);
            this.txtContractNumber.TabIndex = 73;
            // 
            // dtpContractDate
            // 
            this.dtpContractDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.dtpContractDate.CausesValidation = false;
            this.dtpContractDate.Enabled = false;
            this.dtpContractDate.Location = new System.Drawing.Point(257, 132);
            this.dtpContractDate.Name = "dtpContractDate";
            this.dtpContractDate.ShowCheckBox = true;
            this.dtpContractDate.Size = new System.Drawing.Size(168, 20);
            this.dtpContractDate.TabIndex = 71;
            // 
            // label24
            // 
            this.label24.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(236, 136);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(18, 13);
            this.label24.TabIndex = 72;
            this.label24.Text = "от";
            // 
            // dtpFulfilmentDate
            // 
            this.dtpFulfilmentDate.Checked = false;
            this.dtpFulfilmentDate.Location = new System.Drawing.Point(209, 89);
            this.dtpFulfilmentDate.Name = "dtpFulfilmentDate";
            this.dtpFulfilmentDate.ShowCheckBox = true;
            this.dtpFulfilmentDate.Size = new System.Drawing.Size(137, 20);
            this.dtpFulfilmentDate.TabIndex = 69;
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(8, 93);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(198, 13);
            this.label27.TabIndex = 70;
            this.label27.Text = "Срок осуществления присоединения:";
            // 
            // btnShowTCApplication
            // 
            this.btnShowTCApplication.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnShowTCApplication.Location = new System.Drawing.Point(203, 111);
            this.btnShowTCApplication.Name = "btnShowTCApplication";
            this.btnShowTCApplication.Size = new System.Drawing.Size(30, 20);
            this.btnShowTCApplication.TabIndex = 67;
            this.btnShowTCApplication.Text = "...";
            this.btnShowTCApplication.UseVisualStyleBackColor = true;
            this.btnShowTCApplication.Click += new System.EventHandler(this.btnShowTCApplication_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(8, 114);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(47, 13);
            this.label4.TabIndex = 68;
            this.label4.Text = "Заявка:";
            // 
            // txtTCApplication_TCApplicationNumber
            // 
            this.txtTCApplication_TCApplicationNumber.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtTCApplication_TCApplicationNumber.CausesValidation = false;
            this.txtTCApplication_TCApplicationNumber.Location = new System.Drawing.Point(63, 109);
            this.txtTCApplication_TCApplicationNumber.Name = "txtTCApplication_TCApplicationNumber";
            this.txtTCApplication_TCApplicationNumber.ReadOnly = true;
            this.txtTCApplication_TCApplicationNumber.Size = new System.Drawing.Size(137, 20);
            this.txtTCApplication_TCApplicationNumber.TabIndex = 66;
            // 
            // txtTRKSpecNumber
            // 
            this.txtTRKSpecNumber.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtTRKSpecNumber.Location = new System.Drawing.Point(150, 346);
            this.txtTRKSpecNumber.MaxLength = 50;
            this.txtTRKSpecNumber.Name = "txtTRKSpecNumber";
            this.txtTRKSpecNumber.Size = new System.Drawing.Size(137, 20);
            this.txtTRKSpecNumber.TabIndex = 64;
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(7, 349);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(137, 13);
            this.label22.TabIndex = 65;
            this.label22.Text = "Разрешение ОАО ТРК №:";
            // 
            // chkPrintAdditionalInfo
            // 
            this.chkPrintAdditionalInfo.AutoSize = true;
            this.chkPrintAdditionalInfo.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
            this.chkPrintAdditionalInfo.Location = new System.Drawing.Point(172, 269);
            this.chkPrintAdditionalInfo.Name = "chkPrintAdditionalInfo";
            this.chkPrintAdditionalInfo.Size = new System.Drawing.Size(167, 17);
            this.chkPrintAdditionalInfo.TabIndex = 7;
            this.chkPrintAdditionalInfo.Text = "использовать при печати ) :";
            this.chkPrintAdditionalInfo.UseVisualStyleBackColor = true;
            // 
            // chkIsConfirmation
            // 
            this.chkIsConfirmation.AutoSize = true;
            this.chkIsConfirmation.Location = new System.Drawing.Point(9, 372);
            this.chkIsConfirmation.Name = "chkIsConfirmation";
            this.chkIsConfirmation.Size = new System.Drawing.Size(185, 17);
            this.chkIsConfirmation.TabIndex = 11;
            this.chkIsConfirmation.Text = "Являются подтверждением ТУ";
            this.chkIsConfirmation.UseVisualStyleBackColor = true;
            // 
            // chkIsTemporary
            // 
            this.chkIsTemporary.AutoSize = true;
            this.chkIsTemporary.Location = new System.Drawing.Point(200, 372);
            this.chkIsTemporary.Name = "chkIsTemporary";
            this.chkIsTemporary.Size = new System.Drawing.Size(146, 17);
            this.chkIsTemporary.TabIndex = 12;
            this.chkIsTemporary.Text = "Являются временными";
            this.chkIsTemporary.UseVisualStyleBackColor = true;
            // 
            // dtpSigningDate
            // 
            this.dtpSigningDate.Checked = false;
            this.dtpSigningDate.Location = new System.Drawing.Point(114, 68);
            this.dtpSigningDate.Name = "dtpSigningDate";
            this.dtpSigningDate.ShowCheckBox = true;
            this.dtpSigningDate.Size = new System.Drawing.Size(168, 20);
            this.dtpSigningDate.TabIndex = 2;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(8, 71);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(96, 13);
            this.label17.TabIndex = 61;
            this.label17.Text = "Дата готовности:";
            // 
            // dtpTCApplication_FilingDate
            // 
            this.dtpTCApplication_FilingDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.dtpTCApplication_FilingDate.CausesValidation = false;
            this.dtpTCApplication_FilingDate.Enabled = false;
            this.dtpTCApplication_FilingDate.Location = new System.Drawing.Point(257, 111);
            this.dtpTCApplication_FilingDate.Name = "dtpTCApplication_FilingDate";
            this.dtpTCApplication_FilingDate.ShowCheckBox = true;
            this.dtpTCApplication_FilingDate.Size = new System.Drawing.Size(168, 20);
            this.dtpTCApplication_FilingDate.TabIndex = 5;
            // 
            // label16
            // 
            this.label16.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(236, 115);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(18, 13);
            this.label16.TabIndex = 57;
            this.label16.Text = "от";
            // 
            // txtAdditionalInfo
            // 
            this.txtAdditionalInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtAdditionalInfo.Location = new System.Drawing.Point(8, 286);
            this.txtAdditionalInfo.MaxLength = 1000;
            this.txtAdditionalInfo.Multiline = true;
            this.txtAdditionalInfo.Name = "txtAdditionalInfo";
            this.txtAdditionalInfo.Size = new System.Drawing.Size(417, 58);
            this.txtAdditionalInfo.TabIndex = 8;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(8, 270);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(166, 13);
            this.label12.TabIndex = 20;
            this.label12.Text = "Дополнительная информация (";
            // 
            // dtpExpDate
            // 
            this.dtpExpDate.Checked = false;
            this.dtpExpDate.Location = new System.Drawing.Point(114, 47);
            this.dtpExpDate.Name = "dtpExpDate";
            this.dtpExpDate.ShowCheckBox = true;
            this.dtpExpDate.Size = new System.Drawing.Size(168, 20);
            this.dtpExpDate.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(8, 50);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(106, 13);
            this.label3.TabIndex = 11;
            this.label3.Text = "Действительны до:";
            // 
            // dtpIssueDate
            // 
            this.dtpIssueDate.Checked = false;
            this.dtpIssueDate.Location = new System.Drawing.Point(114, 26);
            this.dtpIssueDate.Name = "dtpIssueDate";
            this.dtpIssueDate.ShowCheckBox = true;
            this.dtpIssueDate.Size = new System.Drawing.Size(168, 20);
            this.dtpIssueDate.TabIndex = 1;
            this.dtpIssueDate.ValueChanged += new System.EventHandler(this.dtpIssueDate_ValueChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(8, 30);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(103, 13);
            this.label2.TabIndex = 9;
            this.label2.Text = "Дата регистрации:";
            // 
            // txtSpecNumber
            // 
            this.txtSpecNumber.Location = new System.Drawing.Point(74, 4);
            this.txtSpecNumber.MaxLength = 50;
            this.txtSpecNumber.Name = "txtSpecNumber";
            this.txtSpecNumber.Size = new System.Drawing.Size(208, 20);
            this.txtSpecNumber.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 7);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(62, 13);
            this.label1.TabIndex = 7;
            this.label1.Text = "Номер ТУ:";
            // 
            // tpTCApplication
            // 
            this.tpTCApplication.Controls.Add(this.groupBox3);
            this.tpTCApplication.Controls.Add(this.textReservePowerSource);
            this.tpTCApplication.Controls.Add(this.label26);
            this.tpTCApplication.Controls.Add(this.textMainPowerSource);
            this.tpTCApplication.Controls.Add(this.label25);
            this.tpTCApplication.Controls.Add(this.label18);
            this.tpTCApplication.Controls.Add(this.txtLegalEntity_Name);
            this.tpTCApplication.Controls.Add(this.rbtnLegalEntity_IsIndividual);
            this.tpTCApplication.Controls.Add(this.rbtnLegalEntity_notIsIndividual);
            this.tpTCApplication.Controls.Add(this.numConsumingObject_Category);
            this.tpTCApplication.Controls.Add(this.txtPowerSource);
            this.tpTCApplication.Controls.Add(this.label19);
            this.tpTCApplication.Controls.Add(this.txtConsumingObject_Address);
            this.tpTCApplication.Controls.Add(this.txtConsumingObject_Name);
            this.tpTCApplication.Controls.Add(this.label5);
            this.tpTCApplication.Controls.Add(this.groupBox1);
            this.tpTCApplication.Controls.Add(this.label14);
            this.tpTCApplication.Controls.Add(this.label15);
            this.tpTCApplication.Location = new System.Drawing.Point(4, 22);
            this.tpTCApplication.Name = "tpTCApplication";
            this.tpTCApplication.Padding = new System.Windows.Forms.Padding(3);
            this.tpTCApplication.Size = new System.Drawing.Size(455, 448);
            this.tpTCApplication.TabIndex = 2;
            this.tpTCApplication.Text = "Данные заявителя";
            this.tpTCApplication.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.tableLayoutPanel1);
            this.groupBox3.Location = new System.Drawing.Point(7, 249);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(432, 112);
            this.groupBox3.TabIndex = 55;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Расположение";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.btn500m, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.btn300m, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.chkCountryG500, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.chkCountryL500, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.chkTownG300, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.label28, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.label32, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.chkTownL300, 1, 0);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(6, 19);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(420, 87);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // btn500m
            // 
            this.btn500m.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btn500m.Location = new System.Drawing.Point(195, 60);
            this.btn500m.Name = "btn500m";
            this.btn500m.Size = new System.Drawing.Size(107, 23);
            this.btn500m.TabIndex = 57;
            this.btn500m.Text = "Акт более 500м";
            this.btn500m.UseVisualStyleBackColor = true;
            this.btn500m.Click += new System.EventHandler(this.btn500m_Click);
            // 
            // btn300m
            // 
            this.btn300m.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btn300m.Location = new System.Drawing.Point(4, 60);
            this.btn300m.Name = "btn300m";
            this.btn300m.Size = new System.Drawing.Size(116, 23);
            this.btn300m.TabIndex = 56;
            this.btn300m.Text = "Акт более 300м";
            this.btn300m.UseVisualStyleBackColor = true;
            this.btn300m.Click += new System.EventHandler(this.btn300m_Click);
            // 
            // chkCountryG500
            // 
            this.chkCountryG500.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.chkCountryG500.AutoSize = true;
            this.chkCountryG500.Location = new System.Drawing.Point(309, 34);
            this.chkCountryG500.Name = "chkCountryG500";
            this.chkCountryG500.Size = new System.Drawing.Size(95, 17);
            this.chkCountryG500.TabIndex = 5;
            this.chkCountryG500.Text = "свыше 500 м.";
            this.chkCountryG500.UseVisualStyleBackColor = true;
            // 
            // chkCountryL500
            // 
            this.chkCountryL500.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.chkCountryL500.AutoSize = true;
            this.chkCountryL500.Location = new System.Drawing.Point(195, 34);
            this.chkCountryL500.Name = "chkCountryL500";
            this.chkCountryL500.Size = new System.Drawing.Size(73, 17);
            this.chkCountryL500.TabIndex = 4;
            this.chkCountryL500.Text = "до 500 м.";
            this.chkCountryL500.UseVisualStyleBackColor = true;
            // 
            // chkTownG300
            // 
            this.chkTownG300.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.chkTownG300.AutoSize = true;
            this.chkTownG300.Location = new System.Drawing.Point(309, 6);
            this.chkTownG300.Name = "chkTownG300";
            this.chkTownG300.Size = new System.Drawing.Size(95, 17);
            this.chkTownG300.TabIndex = 3;
            this.chkTownG300.Text = "свыше 300 м.";
            this.chkTownG300.UseVisualStyleBackColor = true;
            // 
            // label28
            // 
            this.label28.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(4, 8);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(114, 13);
            this.label28.TabIndex = 0;
            this.label28.Text = "Раcстояние в городе";
            // 
            // label32
            // 
            this.label32.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(4, 36);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(184, 13);
            this.label32.TabIndex = 1;
            this.label32.Text = "Расcтояние в сельской местности";
            // 
            // chkTownL300
            // 
            this.chkTownL300.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.chkTownL300.AutoSize = true;
            this.chkTownL300.Location = new System.Drawing.Point(195, 6);
            this.chkTownL300.Name = "chkTownL300";
            this.chkTownL300.Size = new System.Drawing.Size(73, 17);
            this.chkTownL300.TabIndex = 2;
            this.chkTownL300.Text = "до 300 м.";
            this.chkTownL300.UseVisualStyleBackColor = true;
            // 
            // textReservePowerSource
            // 
            this.textReservePowerSource.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.textReservePowerSource.Location = new System.Drawing.Point(169, 419);
            this.textReservePowerSource.Name = "textReservePowerSource";
            this.textReservePowerSource.Size = new System.Drawing.Size(270, 20);
            this.textReservePowerSource.TabIndex = 53;
            this.textReservePowerSource.Tag = "";
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(3, 422);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(160, 13);
            this.label26.TabIndex = 54;
            this.label26.Text = "Резервный источник питания:";
            // 
            // textMainPowerSource
            // 
            this.textMainPowerSource.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.textMainPowerSource.Location = new System.Drawing.Point(169, 393);
            this.textMainPowerSource.Name = "textMainPowerSource";
            this.textMainPowerSource.Size = new System.Drawing.Size(270, 20);
            this.textMainPowerSource.TabIndex = 51;
            this.textMainPowerSource.Tag = "";
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(3, 396);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(153, 13);
            this.label25.TabIndex = 52;
            this.label25.Text = "Основной источник питания:";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(8, 30);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(64, 13);
            this.label18.TabIndex = 44;
            this.label18.Text = "Заявитель:";
            // 
            // txtLegalEntity_Name
            // 
            this.txtLegalEntity_Name.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtLegalEntity_Name.Enabled = false;
            this.txtLegalEntity_Name.Location = new System.Drawing.Point(75, 26);
            this.txtLegalEntity_Name.Name = "txtLegalEntity_Name";
            this.txtLegalEntity_Name.ReadOnly = true;
            this.txtLegalEntity_Name.Size = new System.Drawing.Size(364, 20);
            this.txtLegalEntity_Name.TabIndex = 2;
            this.txtLegalEntity_Name.Tag = "txtLegalEntity[as]Organization_Name";
            // 
            // rbtnLegalEntity_IsIndividual
            // 
            this.rbtnLegalEntity_IsIndividual.AutoSize = true;
            this.rbtnLegalEntity_IsIndividual.Enabled = false;
            this.rbtnLegalEntity_IsIndividual.Location = new System.Drawing.Point(192, 6);
            this.rbtnLegalEntity_IsIndividual.Name = "rbtnLegalEntity_IsIndividual";
            this.rbtnLegalEntity_IsIndividual.Size = new System.Drawing.Size(175, 17);
            this.rbtnLegalEntity_IsIndividual.TabIndex = 1;
            this.rbtnLegalEntity_IsIndividual.Text = "Является физическим лицом";
            this.rbtnLegalEntity_IsIndividual.UseVisualStyleBackColor = true;
            // 
            // rbtnLegalEntity_notIsIndividual
            // 
            this.rbtnLegalEntity_notIsIndividual.AutoSize = true;
            this.rbtnLegalEntity_notIsIndividual.Enabled = false;
            this.rbtnLegalEntity_notIsIndividual.Location = new System.Drawing.Point(8, 6);
            this.rbtnLegalEntity_notIsIndividual.Name = "rbtnLegalEntity_notIsIndividual";
            this.rbtnLegalEntity_notIsIndividual.Size = new System.Drawing.Size(181, 17);
            this.rbtnLegalEntity_notIsIndividual.TabIndex = 0;
            this.rbtnLegalEntity_notIsIndividual.Text = "Является юридическим лицом";
            this.rbtnLegalEntity_notIsIndividual.UseVisualStyleBackColor = true;
            // 
            // numConsumingObject_Category
            // 
            this.numConsumingObject_Category.Enabled = false;
            this.numConsumingObject_Category.Location = new System.Drawing.Point(315, 121);
            this.numConsumingObject_Category.Maximum = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.numConsumingObject_Category.Name = "numConsumingObject_Category";
            this.numConsumingObject_Category.ReadOnly = true;
            this.numConsumingObject_Category.Size = new System.Drawing.Size(60, 20);
            this.numConsumingObject_Category.TabIndex = 5;
            // 
            // txtPowerSource
            // 
            this.txtPowerSource.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPowerSource.Location = new System.Drawing.Point(169, 367);
            this.txtPowerSource.Name = "txtPowerSource";
            this.txtPowerSource.Size = new System.Drawing.Size(270, 20);
            this.txtPowerSource.TabIndex = 48;
            this.txtPowerSource.Tag = "";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(3, 370);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(121, 13);
            this.label19.TabIndex = 50;
            this.label19.Text = "Точка присоединения:";
            // 
            // txtConsumingObject_Address
            // 
            this.txtConsumingObject_Address.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtConsumingObject_Address.Enabled = false;
            this.txtConsumingObject_Address.Location = new System.Drawing.Point(36, 62);
            this.txtConsumingObject_Address.Name = "txtConsumingObject_Address";
            this.txtConsumingObject_Address.ReadOnly = true;
            this.txtConsumingObject_Address.Size = new System.Drawing.Size(404, 20);
            this.txtConsumingObject_Address.TabIndex = 3;
            // 
            // txtConsumingObject_Name
            // 
            this.txtConsumingObject_Name.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtConsumingObject_Name.Enabled = false;
            this.txtConsumingObject_Name.Location = new System.Drawing.Point(36, 99);
            this.txtConsumingObject_Name.Name = "txtConsumingObject_Name";
            this.txtConsumingObject_Name.ReadOnly = true;
            this.txtConsumingObject_Name.Size = new System.Drawing.Size(404, 20);
            this.txtConsumingObject_Name.TabIndex = 4;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(8, 83);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(244, 13);
            this.label5.TabIndex = 41;
            this.label5.Text = "Наименование энергопринимающих устроств:";
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.numQmin);
            this.groupBox1.Controls.Add(this.numPmin);
            this.groupBox1.Controls.Add(this.numQmax);
            this.groupBox1.Controls.Add(this.numPmax);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.label11);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.label13);
            this.groupBox1.Location = new System.Drawing.Point(7, 147);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(433, 126);
            this.groupBox1.TabIndex = 6;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Характеристики:";
            // 
            // numQmin
            // 
            this.numQmin.DecimalPlaces = 3;
            this.numQmin.Enabled = false;
            this.numQmin.Location = new System.Drawing.Point(245, 75);
            this.numQmin.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numQmin.Name = "numQmin";
            this.numQmin.ReadOnly = true;
            this.numQmin.Size = new System.Drawing.Size(73, 20);
            this.numQmin.TabIndex = 3;
            // 
            // numPmin
            // 
            this.numPmin.DecimalPlaces = 3;
            this.numPmin.Enabled = false;
            this.numPmin.Location = new System.Drawing.Point(88, 75);
            this.numPmin.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numPmin.Name = "numPmin";
            this.numPmin.ReadOnly = true;
            this.numPmin.Size = new System.Drawing.Size(73, 20);
            this.numPmin.TabIndex = 2;
            // 
            // numQmax
            // 
            this.numQmax.DecimalPlaces = 3;
            this.numQmax.Enabled = false;
            this.numQmax.Location = new System.Drawing.Point(245, 34);
            this.numQmax.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.numQmax.Name = "numQmax";
            this.numQmax.ReadOnly = true;
            this.numQmax.Size = new System.Drawing.Size(73, 20);
            this.numQmax.TabIndex = 1;
            // 
            // numPmax
            // 
            this.numPmax.DecimalPlaces = 3;
            this.numPmax.Enabled = false;
            this.numPmax.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.numPmax.Location = new System.Drawing.Point(88, 34);
            this.numPmax.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.numPmax.Name = "numPmax";
            this.numPmax.ReadOnly = true;
            this.numPmax.Size = new System.Drawing.Size(73, 20);
            this.numPmax.TabIndex = 0;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(176, 37);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(69, 13);
            this.label6.TabIndex = 1;
            this.label6.Text = "Qmax, кВАр:";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(28, 37);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(60, 13);
            this.label11.TabIndex = 5;
            this.label11.Text = "Pmax, кВт:";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(176, 78);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(66, 13);
            this.label9.TabIndex = 3;
            this.label9.Text = "Qmin, кВАр:";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(28, 78);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(57, 13);
            this.label8.TabIndex = 2;
            this.label8.Text = "Pmin, кВт:";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(8, 56);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(246, 13);
            this.label7.TabIndex = 1;
            this.label7.Text = "Величина технологической и аварийной брони:";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(8, 15);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(142, 13);
            this.label13.TabIndex = 0;
            this.label13.Text = "Максимальная мощность:";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(8, 124);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(305, 13);
            this.label14.TabIndex = 37;
            this.label14.Text = "Заявленная категория по надёжности электроснабжения:";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(8, 47);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(199, 13);
            this.label15.TabIndex = 36;
            this.label15.Text = "Адрес энергопринимающих устроств:";
            // 
            // tpItems
            // 
            this.tpItems.Controls.Add(this.splitContainer2);
            this.tpItems.Location = new System.Drawing.Point(4, 22);
            this.tpItems.Name = "tpItems";
            this.tpItems.Padding = new System.Windows.Forms.Padding(3);
            this.tpItems.Size = new System.Drawing.Size(455, 448);
            this.tpItems.TabIndex = 1;
            this.tpItems.Text = "Пункты ТУ";
            this.tpItems.UseVisualStyleBackColor = true;
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Location = new System.Drawing.Point(3, 3);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.splitContainer1);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.txtPrinting);
            this.splitContainer2.Size = new System.Drawing.Size(449, 442);
            this.splitContainer2.SplitterDistance = 365;
            this.splitContainer2.TabIndex = 11;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.dgvTCSpecItems);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.pgItemProps);
            this.splitContainer1.Size = new System.Drawing.Size(449, 365);
            this.splitContainer1.SplitterDistance = 181;
            this.splitContainer1.TabIndex = 10;
            // 
            // dgvTCSpecItems
            // 
            this.dgvTCSpecItems.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvTCSpecItems.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvTCSpecItems.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvTCSpecItems.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvTCSpecItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvTCSpecItems.Location = new System.Drawing.Point(0, 0);
            this.dgvTCSpecItems.Name = "dgvTCSpecItems";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvTCSpecItems.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvTCSpecItems.Size = new System.Drawing.Size(449, 181);
            this.dgvTCSpecItems.TabIndex = 2;
            this.dgvTCSpecItems.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dgvTCSpecItems_MouseDown);
            this.dgvTCSpecItems.UserAddedRow += new System.Windows.Forms.DataGridViewRowEventHandler(this.dgvTCSpecItems_UserAddedRow);
            this.dgvTCSpecItems.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvTCSpecItems_RowEnter);
            this.dgvTCSpecItems.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvTCSpecItems_CellEndEdit);
            this.dgvTCSpecItems.RowsRemoved += new System.Windows.Forms.DataGridViewRowsRemovedEventHandler(this.dgvTCSpecItems_RowsRemoved);
            // 
            // pgItemProps
            // 
            this.pgItemProps.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pgItemProps.Location = new System.Drawing.Point(0, 0);
            this.pgItemProps.Name = "pgItemProps";
            this.pgItemProps.PropertySort = System.Windows.Forms.PropertySort.NoSort;
            this.pgItemProps.Size = new System.Drawing.Size(449, 180);
            this.pgItemProps.TabIndex = 0;
            this.pgItemProps.ToolbarVisible = false;
            this.pgItemProps.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.pgItemProps_PropertyValueChanged);
            // 
            // txtPrinting
            // 
            this.txtPrinting.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtPrinting.Location = new System.Drawing.Point(0, 0);
            this.txtPrinting.Multiline = true;
            this.txtPrinting.Name = "txtPrinting";
            this.txtPrinting.ReadOnly = true;
            this.txtPrinting.Size = new System.Drawing.Size(449, 73);
            this.txtPrinting.TabIndex = 9;
            // 
            // tpEPU
            // 
            this.tpEPU.Controls.Add(this.btnChooseEPU);
            this.tpEPU.Controls.Add(this.label48);
            this.tpEPU.Controls.Add(this.dgvConsumers);
            this.tpEPU.Controls.Add(this.btnCreateConsumer);
            this.tpEPU.Controls.Add(this.label10);
            this.tpEPU.Controls.Add(this.dgvTCApplication_PowerOutlets);
            this.tpEPU.Location = new System.Drawing.Point(4, 22);
            this.tpEPU.Name = "tpEPU";
            this.tpEPU.Size = new System.Drawing.Size(455, 448);
            this.tpEPU.TabIndex = 3;
            this.tpEPU.Text = "ЭПУ потребителя";
            this.tpEPU.UseVisualStyleBackColor = true;
            // 
            // btnChooseEPU
            // 
            this.btnChooseEPU.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnChooseEPU.Location = new System.Drawing.Point(11, 328);
            this.btnChooseEPU.Name = "btnChooseEPU";
            this.btnChooseEPU.Size = new System.Drawing.Size(122, 23);
            this.btnChooseEPU.TabIndex = 54;
            this.btnChooseEPU.Text = "Выбрать ЭПУ";
            this.btnChooseEPU.UseVisualStyleBackColor = true;
            this.btnChooseEPU.Click += new System.EventHandler(this.btnChooseEPU_Click);
            // 
            // label48
            // 
            this.label48.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label48.AutoSize = true;
            this.label48.Location = new System.Drawing.Point(8, 138);
            this.label48.Name = "label48";
            this.label48.Size = new System.Drawing.Size(100, 13);
            this.label48.TabIndex = 53;
            this.label48.Text = "ЭПУ потребителя:";
            // 
            // dgvConsumers
            // 
            this.dgvConsumers.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvConsumers.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.ColumnHeader;
            this.dgvConsumers.Location = new System.Drawing.Point(11, 154);
            this.dgvConsumers.Name = "dgvConsumers";
            this.dgvConsumers.Size = new System.Drawing.Size(429, 168);
            this.dgvConsumers.TabIndex = 52;
            // 
            // btnCreateConsumer
            // 
            this.btnCreateConsumer.Location = new System.Drawing.Point(11, 115);
            this.btnCreateConsumer.Name = "btnCreateConsumer";
            this.btnCreateConsumer.Size = new System.Drawing.Size(217, 20);
            this.btnCreateConsumer.TabIndex = 51;
            this.btnCreateConsumer.Text = "Создать ЭПУ по заявке.";
            this.btnCreateConsumer.UseVisualStyleBackColor = true;
            this.btnCreateConsumer.Click += new System.EventHandler(this.btnCreateConsumer_Click);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(8, 9);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(201, 13);
            this.label10.TabIndex = 49;
            this.label10.Text = "Описание ЭПУ потребителя в заявке:";
            // 
            // dgvTCApplication_PowerOutlets
            // 
            this.dgvTCApplication_PowerOutlets.AllowUserToAddRows = false;
            this.dgvTCApplication_PowerOutlets.AllowUserToDeleteRows = false;
            this.dgvTCApplication_PowerOutlets.AllowUserToOrderColumns = true;
            this.dgvTCApplication_PowerOutlets.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvTCApplication_PowerOutlets.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.dgvTCApplication_PowerOutlets.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvTCApplication_PowerOutlets.DefaultCellStyle = dataGridViewCellStyle5;
            this.dgvTCApplication_PowerOutlets.Enabled = false;
            this.dgvTCApplication_PowerOutlets.Location = new System.Drawing.Point(11, 25);
            this.dgvTCApplication_PowerOutlets.Name = "dgvTCApplication_PowerOutlets";
            this.dgvTCApplication_PowerOutlets.ReadOnly = true;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvTCApplication_PowerOutlets.RowHeadersDefaultCellStyle = dataGridViewCellStyle6;
            this.dgvTCApplication_PowerOutlets.Size = new System.Drawing.Size(429, 84);
            this.dgvTCApplication_PowerOutlets.TabIndex = 47;
            // 
            // cmsTCSpecItems
            // 
            this.cmsTCSpecItems.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miInsertTCItem,
            this.miRemoveTCItem});
            this.cmsTCSpecItems.Name = "cmsTCSpecItems";
            this.cmsTCSpecItems.Size = new System.Drawing.Size(174, 48);
            // 
            // miInsertTCItem
            // 
            this.miInsertTCItem.Name = "miInsertTCItem";
            this.miInsertTCItem.Size = new System.Drawing.Size(173, 22);
            this.miInsertTCItem.Text = "Вставить пункт ТУ";
            this.miInsertTCItem.Click += new System.EventHandler(this.miInsertLine_Click);
            // 
            // miRemoveTCItem
            // 
            this.miRemoveTCItem.Name = "miRemoveTCItem";
            this.miRemoveTCItem.Size = new System.Drawing.Size(173, 22);
            this.miRemoveTCItem.Text = "Удалить пункт ТУ";
            this.miRemoveTCItem.Click += new System.EventHandler(this.miRemoveTCItem_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.toolStrip1.AutoSize = false;
            this.toolStrip1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnPrint,
            this.btnPrintAs});
            this.toolStrip1.Location = new System.Drawing.Point(0, 473);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(291, 25);
            this.toolStrip1.TabIndex = 12;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // btnPrint
            // 
            this.btnPrint.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnPrint.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(50, 22);
            this.btnPrint.Text = "Печать";
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // btnPrintAs
            // 
            this.btnPrintAs.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnPrintAs.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiAttachment,
            this.tsmiConfirmation,
            this.tsmiTemporary,
            this.tsmiBuildingObject});
            this.btnPrintAs.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnPrintAs.Name = "btnPrintAs";
            this.btnPrintAs.Size = new System.Drawing.Size(117, 22);
            this.btnPrintAs.Text = "Печать по форме";
            // 
            // tsmiAttachment
            // 
            this.tsmiAttachment.Name = "tsmiAttachment";
            this.tsmiAttachment.Size = new System.Drawing.Size(290, 22);
            this.tsmiAttachment.Tag = "Attachment";
            this.tsmiAttachment.Text = "ТУ приложение";
            this.tsmiAttachment.Click += new System.EventHandler(this.tsmiPrintAs_Click);
            // 
            // tsmiConfirmation
            // 
            this.tsmiConfirmation.Name = "tsmiConfirmation";
            this.tsmiConfirmation.Size = new System.Drawing.Size(290, 22);
            this.tsmiConfirmation.Tag = "Confirmation";
            this.tsmiConfirmation.Text = "Подтверждение ТУ";
            this.tsmiConfirmation.Click += new System.EventHandler(this.tsmiPrintAs_Click);
            // 
            // tsmiTemporary
            // 
            this.tsmiTemporary.Name = "tsmiTemporary";
            this.tsmiTemporary.Size = new System.Drawing.Size(290, 22);
            this.tsmiTemporary.Tag = "Temporary";
            this.tsmiTemporary.Text = "Временные ТУ приложение";
            this.tsmiTemporary.Click += new System.EventHandler(this.tsmiPrintAs_Click);
            // 
            // tsmiBuildingObject
            // 
            this.tsmiBuildingObject.Name = "tsmiBuildingObject";
            this.tsmiBuildingObject.Size = new System.Drawing.Size(290, 22);
            this.tsmiBuildingObject.Tag = "BuildingObject";
            this.tsmiBuildingObject.Text = "ТУ объект капитального строительства";
            this.tsmiBuildingObject.Click += new System.EventHandler(this.tsmiPrintAs_Click);
            // 
            // SpecForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(463, 526);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.tabControl1);
            this.Icon = Lanrinix.InfoPower.TechnologicalConnection.Properties.Resources.Технические_условия;
            this.MinimumSize = new System.Drawing.Size(479, 503);
            this.Name = "SpecForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Технические условия";
            this.Controls.SetChildIndex(this.tabControl1, 0);
            this.Controls.SetChildIndex(this.toolStrip1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tpCommon.ResumeLayout(false);
            this.tpCommon.PerformLayout();
            this.tpTCApplication.ResumeLayout(false);
            this.tpTCApplication.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numConsumingObject_Category)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numQmin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPmin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numQmax)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPmax)).EndInit();
            this.tpItems.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.Panel2.PerformLayout();
            this.splitContainer2.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvTCSpecItems)).EndInit();
            this.tpEPU.ResumeLayout(false);
            this.tpEPU.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvConsumers)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTCApplication_PowerOutlets)).EndInit();
            this.cmsTCSpecItems.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tpCommon;
        private System.Windows.Forms.TabPage tpItems;
        private Lanrinix.InfoPower.TechnologicalConnection.Controls.DataGridViewH dgvTCSpecItems;
        private System.Windows.Forms.TextBox txtSpecNumber;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TabPage tpTCApplication;
        private System.Windows.Forms.DateTimePicker dtpExpDate;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.DateTimePicker dtpIssueDate;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtAdditionalInfo;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.NumericUpDown numConsumingObject_Category;
        private System.Windows.Forms.TextBox txtConsumingObject_Address;
        private System.Windows.Forms.TextBox txtConsumingObject_Name;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.NumericUpDown numQmin;
        private System.Windows.Forms.NumericUpDown numPmin;
        private System.Windows.Forms.NumericUpDown numQmax;
        private System.Windows.Forms.NumericUpDown numPmax;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.RadioButton rbtnLegalEntity_notIsIndividual;
        private System.Windows.Forms.TextBox txtLegalEntity_Name;
        private System.Windows.Forms.RadioButton rbtnLegalEntity_IsIndividual;
        private System.Windows.Forms.PropertyGrid pgItemProps;
        private System.Windows.Forms.DateTimePicker dtpTCApplication_FilingDate;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.DateTimePicker dtpSigningDate;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.ContextMenuStrip cmsTCSpecItems;
        private System.Windows.Forms.ToolStripMenuItem miInsertTCItem;
        private System.Windows.Forms.ToolStripMenuItem miRemoveTCItem;
        private System.Windows.Forms.CheckBox chkIsConfirmation;
        private System.Windows.Forms.CheckBox chkIsTemporary;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.TextBox txtPrinting;
        private System.Windows.Forms.CheckBox chkPrintAdditionalInfo;
        private System.Windows.Forms.TextBox txtTRKSpecNumber;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton btnPrint;
        private System.Windows.Forms.ToolStripDropDownButton btnPrintAs;
        private System.Windows.Forms.ToolStripMenuItem tsmiAttachment;
        private System.Windows.Forms.ToolStripMenuItem tsmiConfirmation;
        private System.Windows.Forms.ToolStripMenuItem tsmiTemporary;
        private System.Windows.Forms.ToolStripMenuItem tsmiBuildingObject;
        private System.Windows.Forms.Button btnShowTCApplication;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtTCApplication_TCApplicationNumber;
        private System.Windows.Forms.DateTimePicker dtpFulfilmentDate;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Button btnContractShow;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.TextBox txtContractNumber;
        private System.Windows.Forms.DateTimePicker dtpContractDate;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Button btnInfoList;
        private System.Windows.Forms.TabPage tpEPU;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TextBox txtPowerSource;
        private System.Windows.Forms.Label label10;
        private Lanrinix.InfoPower.TechnologicalConnection.Controls.DataGridViewH dgvTCApplication_PowerOutlets;
        private System.Windows.Forms.Button btnCreateConsumer;
        private System.Windows.Forms.Button btnChooseEPU;
        private System.Windows.Forms.Label label48;
        private Lanrinix.InfoPower.TechnologicalConnection.Controls.DataGridViewH dgvConsumers;
        private System.Windows.Forms.TextBox textReservePowerSource;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.TextBox textMainPowerSource;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.CheckBox chkTownL300;
        private System.Windows.Forms.CheckBox chkCountryG500;
        private System.Windows.Forms.CheckBox chkCountryL500;
        private System.Windows.Forms.CheckBox chkTownG300;
        private Lanrinix.InfoPower.TechnologicalConnection.Controls.ExecutorControl2 executorControl;
        private System.Windows.Forms.Button btn300m;
        private System.Windows.Forms.Button btn500m;
        private System.Windows.Forms.TextBox textInnerNote;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.DateTimePicker dtpTrkDate;
    }
}
