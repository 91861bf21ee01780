using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using Lanrinix.InfoPower.Hibernate.Objects;
using Lanrinix.InfoPower.TechnologicalConnection.Controls;
using Lanrinix.InfoPower.TechnologicalConnection.Dialogs;
using Lanrinix.InfoPower.TechnologicalConnection.Properties;
using NHibernate.Criterion;

namespace Lanrinix.InfoPower.TechnologicalConnection.Forms
{
    partial class PIRAndSMRForm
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

        private void InitializeComponent()
        {
            System.Windows.Forms.GroupBox groupBox15;
            System.Windows.Forms.GroupBox groupBox1;
            System.Windows.Forms.Panel panel1;
            System.Windows.Forms.GroupBox groupBox13;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PIRAndSMRForm));
            this.radioProjectNotNeed = new System.Windows.Forms.RadioButton();
            this.radioProjectNeed = new System.Windows.Forms.RadioButton();
            this.radioWorksNotNeed = new System.Windows.Forms.RadioButton();
            this.radioWorksNeed = new System.Windows.Forms.RadioButton();
            this.orgSMR = new Lanrinix.InfoPower.TechnologicalConnection.Controls.OrganizationControl();
            this.btnDefSMR = new System.Windows.Forms.Button();
            this.rdProjectApplicantNotNeed = new System.Windows.Forms.RadioButton();
            this.rdProjectApplicantNeed = new System.Windows.Forms.RadioButton();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tpProject = new System.Windows.Forms.TabPage();
            this.panelProject = new System.Windows.Forms.Panel();
            this.gbTechWatch = new System.Windows.Forms.GroupBox();
            this.radioProjectWatchNotNeed = new System.Windows.Forms.RadioButton();
            this.radioProjectWatchNeed = new System.Windows.Forms.RadioButton();
            this.label66 = new System.Windows.Forms.Label();
            this.tlpTechWatch = new System.Windows.Forms.TableLayoutPanel();
            this.textProjectTechWatchNumber = new System.Windows.Forms.TextBox();
            this.attachTechWatch = new Lanrinix.InfoPower.TechnologicalConnection.Controls.AttachControl2();
            this.dtpProjectTechWatchGive = new System.Windows.Forms.DateTimePicker();
            this.label64 = new System.Windows.Forms.Label();
            this.label57 = new System.Windows.Forms.Label();
            this.label60 = new System.Windows.Forms.Label();
            this.dtpProjectTechWatchDate = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.tableLayoutPanel18 = new System.Windows.Forms.TableLayoutPanel();
            this.attachProject = new Lanrinix.InfoPower.TechnologicalConnection.Controls.AttachControl2();
            this.numProjectSMRCost = new System.Windows.Forms.NumericUpDown();
            this.numProjectCost = new System.Windows.Forms.NumericUpDown();
            this.label65 = new System.Windows.Forms.Label();
            this.textProjectNumber = new System.Windows.Forms.TextBox();
            this.label41 = new System.Windows.Forms.Label();
            this.label54 = new System.Windows.Forms.Label();
            this.dtpNeedProject = new System.Windows.Forms.DateTimePicker();
            this.label42 = new System.Windows.Forms.Label();
            this.textProjectName = new System.Windows.Forms.TextBox();
            this.dtpProject = new System.Windows.Forms.DateTimePicker();
            this.label53 = new System.Windows.Forms.Label();
            this.empProject = new Lanrinix.InfoPower.TechnologicalConnection.Controls.EmployerControl();
            this.label55 = new System.Windows.Forms.Label();
            this.label46 = new System.Windows.Forms.Label();
            this.dtpProjectGiveTask = new System.Windows.Forms.DateTimePicker();
            this.dtpProjectPlan = new System.Windows.Forms.DateTimePicker();
            this.label47 = new System.Windows.Forms.Label();
            this.label56 = new System.Windows.Forms.Label();
            this.label48 = new System.Windows.Forms.Label();
            this.tpWorks = new System.Windows.Forms.TabPage();
            this.panelWorks = new System.Windows.Forms.Panel();
            this.btnRemoveSMRExecutor = new System.Windows.Forms.Button();
            this.btnAddSMRExecutor = new System.Windows.Forms.Button();
            this.dgvSMRExecutors = new Lanrinix.InfoPower.TechnologicalConnection.Controls.DataGridViewH();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.label72 = new System.Windows.Forms.Label();
            this.textFactMaterialCost = new System.Windows.Forms.TextBox();
            this.textFactAllCost = new System.Windows.Forms.TextBox();
            this.textProjectMechCost = new System.Windows.Forms.TextBox();
            this.textProjectMaterialCost = new System.Windows.Forms.TextBox();
            this.textProjectAllCost = new System.Windows.Forms.TextBox();
            this.textPlanMechCost = new System.Windows.Forms.TextBox();
            this.textPlanMaterialCost = new System.Windows.Forms.TextBox();
            this.label74 = new System.Windows.Forms.Label();
            this.label73 = new System.Windows.Forms.Label();
            this.label68 = new System.Windows.Forms.Label();
            this.label69 = new System.Windows.Forms.Label();
            this.label70 = new System.Windows.Forms.Label();
            this.label71 = new System.Windows.Forms.Label();
            this.textPlanAllCost = new System.Windows.Forms.TextBox();
            this.textFactMechCost = new System.Windows.Forms.TextBox();
            this.label49 = new System.Windows.Forms.Label();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.listWorks = new System.Windows.Forms.ListBox();
            this.label52 = new System.Windows.Forms.Label();
            this.dgvWorks = new System.Windows.Forms.DataGridView();
            this.ColumnName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnCost1 = new Lanrinix.Controls.DecimalUpDownColumn();
            this.ColumnCost2 = new Lanrinix.Controls.DecimalUpDownColumn();
            this.ColumnCost3 = new Lanrinix.Controls.DecimalUpDownColumn();
            this.ColumnPIR = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnAll = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnDetail = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.dtpWorksTechWatch = new System.Windows.Forms.DateTimePicker();
            this.label7 = new System.Windows.Forms.Label();
            this.dtpEndSMR = new System.Windows.Forms.DateTimePicker();
            this.label29 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.dtpStartSMR = new System.Windows.Forms.DateTimePicker();
            this.dtpNeedSMR = new System.Windows.Forms.DateTimePicker();
            this.label67 = new System.Windows.Forms.Label();
            this.dtpPlanSMR = new System.Windows.Forms.DateTimePicker();
            this.tableLayoutPanel11 = new System.Windows.Forms.TableLayoutPanel();
            this.textPayReal = new System.Windows.Forms.TextBox();
            this.label51 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.textContractNumberSMR = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label50 = new System.Windows.Forms.Label();
            this.textPay = new System.Windows.Forms.TextBox();
            this.tpApplicantProject = new System.Windows.Forms.TabPage();
            this.tlpProjectApplicant = new System.Windows.Forms.TableLayoutPanel();
            this.dtpProjectApplicantDateNotAgreement = new System.Windows.Forms.DateTimePicker();
            this.label63 = new System.Windows.Forms.Label();
            this.dtpProjectApplicantDateAgreement = new System.Windows.Forms.DateTimePicker();
            this.dtpProjectApplicantGiving = new System.Windows.Forms.DateTimePicker();
            this.label3 = new System.Windows.Forms.Label();
            this.textProjectApplicantNumber = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.dtpProjectApplicantDateReady = new System.Windows.Forms.DateTimePicker();
            this.label4 = new System.Windows.Forms.Label();
            this.orgProject = new Lanrinix.InfoPower.TechnologicalConnection.Controls.OrganizationControl();
            this.label58 = new System.Windows.Forms.Label();
            this.textProjectApplicantName = new System.Windows.Forms.TextBox();
            this.label59 = new System.Windows.Forms.Label();
            this.label61 = new System.Windows.Forms.Label();
            this.label62 = new System.Windows.Forms.Label();
            this.cbNotAgreement = new System.Windows.Forms.ComboBox();
            this.btnApplication = new System.Windows.Forms.Button();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tableLayoutPanel9 = new System.Windows.Forms.TableLayoutPanel();
            this.label25 = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.btnConnection = new System.Windows.Forms.Button();
            this.dtpConnectionStart = new System.Windows.Forms.DateTimePicker();
            this.dtpConnectionEnd = new System.Windows.Forms.DateTimePicker();
            this.textConectionExecutor = new System.Windows.Forms.TextBox();
            this.executorCtrProject = new Lanrinix.InfoPower.TechnologicalConnection.Controls.ExecutorControl();
            this.executorCtrProjectApplicant = new Lanrinix.InfoPower.TechnologicalConnection.Controls.ExecutorControl();
            this.executorCtrWorks = new Lanrinix.InfoPower.TechnologicalConnection.Controls.ExecutorControl();
            groupBox15 = new System.Windows.Forms.GroupBox();
            groupBox1 = new System.Windows.Forms.GroupBox();
            panel1 = new System.Windows.Forms.Panel();
            groupBox13 = new System.Windows.Forms.GroupBox();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            groupBox15.SuspendLayout();
            groupBox1.SuspendLayout();
            panel1.SuspendLayout();
            groupBox13.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tpProject.SuspendLayout();
            this.panelProject.SuspendLayout();
            this.gbTechWatch.SuspendLayout();
            this.tlpTechWatch.SuspendLayout();
            this.tableLayoutPanel18.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numProjectSMRCost)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numProjectCost)).BeginInit();
            this.tpWorks.SuspendLayout();
            this.panelWorks.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSMRExecutors)).BeginInit();
            this.tableLayoutPanel3.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvWorks)).BeginInit();
            this.tableLayoutPanel2.SuspendLayout();
            this.tableLayoutPanel11.SuspendLayout();
            this.tpApplicantProject.SuspendLayout();
            this.tlpProjectApplicant.SuspendLayout();
            this.tableLayoutPanel9.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox15
            // 
            groupBox15.Controls.Add(this.radioProjectNotNeed);
            groupBox15.Controls.Add(this.radioProjectNeed);
            groupBox15.Location = new System.Drawing.Point(9, 6);
            groupBox15.Name = "groupBox15";
            groupBox15.Size = new System.Drawing.Size(100, 37);
            groupBox15.TabIndex = 6;
            groupBox15.TabStop = false;
            groupBox15.Text = "Нужен проект";
            // 
            // radioProjectNotNeed
            // 
            this.radioProjectNotNeed.AutoSize = true;
            this.radioProjectNotNeed.Location = new System.Drawing.Point(52, 19);
            this.radioProjectNotNeed.Name = "radioProjectNotNeed";
            this.radioProjectNotNeed.Size = new System.Drawing.Size(44, 17);
            this.radioProjectNotNeed.TabIndex = 7;
            this.radioProjectNotNeed.TabStop = true;
            this.radioProjectNotNeed.Text = "Нет";
            this.radioProjectNotNeed.UseVisualStyleBackColor = true;
            this.radioProjectNotNeed.CheckedChanged += new System.EventHandler(this.radioProjectNotNeed_CheckedChanged);
            // 
            // radioProjectNeed
            // 
            this.radioProjectNeed.AutoSize = true;
            this.radioProjectNeed.Location = new System.Drawing.Point(6, 19);
            this.radioProjectNeed.Name = "radioProjectNeed";
            this.radioProjectNeed.Size = new System.Drawing.Size(40, 17);
            this.radioProjectNeed.TabIndex = 6;
            this.radioProjectNeed.TabStop = true;
            this.radioProjectNeed.Text = "Да";
            this.radioProjectNeed.UseVisualStyleBackColor = true;
            this.radioProjectNeed.CheckedChanged += new System.EventHandler(this.radioProjectNotNeed_CheckedChanged);
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(this.radioWorksNotNeed);
            groupBox1.Controls.Add(this.radioWorksNeed);
            groupBox1.Location = new System.Drawing.Point(0, 0);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new System.Drawing.Size(100, 37);
            groupBox1.TabIndex = 10;
            groupBox1.TabStop = false;
            groupBox1.Text = "Нужны СМР";
            // 
            // radioWorksNotNeed
            // 
            this.radioWorksNotNeed.AutoSize = true;
            this.radioWorksNotNeed.Location = new System.Drawing.Point(52, 19);
            this.radioWorksNotNeed.Name = "radioWorksNotNeed";
            this.radioWorksNotNeed.Size = new System.Drawing.Size(44, 17);
            this.radioWorksNotNeed.TabIndex = 7;
            this.radioWorksNotNeed.TabStop = true;
            this.radioWorksNotNeed.Text = "Нет";
            this.radioWorksNotNeed.UseVisualStyleBackColor = true;
            // 
            // radioWorksNeed
            // 
            this.radioWorksNeed.AutoSize = true;
            this.radioWorksNeed.Location = new System.Drawing.Point(6, 19);
            this.radioWorksNeed.Name = "radioWorksNeed";
            this.radioWorksNeed.Size = new System.Drawing.Size(40, 17);
            this.radioWorksNeed.TabIndex = 6;
            this.radioWorksNeed.TabStop = true;
            this.radioWorksNeed.Text = "Да";
            this.radioWorksNeed.UseVisualStyleBackColor = true;
            this.radioWorksNeed.CheckedChanged += new System.EventHandler(this.radioWorksNeed_CheckedChanged);
            // 
            // panel1
            // 
            panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            panel1.Controls.Add(this.orgSMR);
            panel1.Controls.Add(this.btnDefSMR);
            panel1.Location = new System.Drawing.Point(208, 30);
            panel1.Margin = new System.Windows.Forms.Padding(0);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(206, 23);
            panel1.TabIndex = 13;
            // 
            // orgSMR
            // 
            this.orgSMR.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.orgSMR.DefaultEnergoSeller = false;
            this.orgSMR.Location = new System.Drawing.Point(30, 1);
            this.orgSMR.Name = "orgSMR";
            this.orgSMR.Size = new System.Drawing.Size(176, 20);
            this.orgSMR.TabIndex = 8;
            // 
            // btnDefSMR
            // 
            this.btnDefSMR.Location = new System.Drawing.Point(0, 0);
            this.btnDefSMR.Name = "btnDefSMR";
            this.btnDefSMR.Size = new System.Drawing.Size(29, 23);
            this.btnDefSMR.TabIndex = 12;
            this.btnDefSMR.Text = "=>";
            this.btnDefSMR.UseVisualStyleBackColor = true;
            this.btnDefSMR.Click += new System.EventHandler(this.btnDefSMR_Click);
            // 
            // groupBox13
            // 
            groupBox13.Controls.Add(this.rdProjectApplicantNotNeed);
            groupBox13.Controls.Add(this.rdProjectApplicantNeed);
            groupBox13.Location = new System.Drawing.Point(6, 6);
            groupBox13.Name = "groupBox13";
            groupBox13.Size = new System.Drawing.Size(100, 37);
            groupBox13.TabIndex = 5;
            groupBox13.TabStop = false;
            groupBox13.Text = "Есть проект";
            // 
            // rdProjectApplicantNotNeed
            // 
            this.rdProjectApplicantNotNeed.AutoSize = true;
            this.rdProjectApplicantNotNeed.Location = new System.Drawing.Point(52, 19);
            this.rdProjectApplicantNotNeed.Name = "rdProjectApplicantNotNeed";
            this.rdProjectApplicantNotNeed.Size = new System.Drawing.Size(44, 17);
            this.rdProjectApplicantNotNeed.TabIndex = 7;
            this.rdProjectApplicantNotNeed.TabStop = true;
            this.rdProjectApplicantNotNeed.Text = "Нет";
            this.rdProjectApplicantNotNeed.UseVisualStyleBackColor = true;
            this.rdProjectApplicantNotNeed.CheckedChanged += new System.EventHandler(this.rdProjectApplicantNotNeed_CheckedChanged);
            // 
            // rdProjectApplicantNeed
            // 
            this.rdProjectApplicantNeed.AutoSize = true;
            this.rdProjectApplicantNeed.Location = new System.Drawing.Point(6, 19);
            this.rdProjectApplicantNeed.Name = "rdProjectApplicantNeed";
            this.rdProjectApplicantNeed.Size = new System.Drawing.Size(40, 17);
            this.rdProjectApplicantNeed.TabIndex = 6;
            this.rdProjectApplicantNeed.TabStop = true;
            this.rdProjectApplicantNeed.Text = "Да";
            this.rdProjectApplicantNeed.UseVisualStyleBackColor = true;
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.tpProject);
            this.tabControl1.Controls.Add(this.tpWorks);
            this.tabControl1.Controls.Add(this.tpApplicantProject);
            this.tabControl1.Location = new System.Drawing.Point(1, 1);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(681, 459);
            this.tabControl1.TabIndex = 11;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // tpProject
            // 
            this.tpProject.Controls.Add(this.panelProject);
            this.tpProject.Controls.Add(groupBox15);
            this.tpProject.Location = new System.Drawing.Point(4, 22);
            this.tpProject.Name = "tpProject";
            this.tpProject.Padding = new System.Windows.Forms.Padding(3);
            this.tpProject.Size = new System.Drawing.Size(673, 433);
            this.tpProject.TabIndex = 4;
            this.tpProject.Text = "Проектные работы";
            this.tpProject.UseVisualStyleBackColor = true;
            // 
            // panelProject
            // 
            this.panelProject.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelProject.Controls.Add(this.gbTechWatch);
            this.panelProject.Controls.Add(this.tableLayoutPanel18);
            this.panelProject.Location = new System.Drawing.Point(9, 42);
            this.panelProject.Name = "panelProject";
            this.panelProject.Size = new System.Drawing.Size(644, 344);
            this.panelProject.TabIndex = 10;
            // 
            // gbTechWatch
            // 
            this.gbTechWatch.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbTechWatch.Controls.Add(this.radioProjectWatchNotNeed);
            this.gbTechWatch.Controls.Add(this.radioProjectWatchNeed);
            this.gbTechWatch.Controls.Add(this.label66);
            this.gbTechWatch.Controls.Add(this.tlpTechWatch);
            this.gbTechWatch.Location = new System.Drawing.Point(0, 154);
            this.gbTechWatch.Name = "gbTechWatch";
            this.gbTechWatch.Size = new System.Drawing.Size(644, 113);
            this.gbTechWatch.TabIndex = 1;
            this.gbTechWatch.TabStop = false;
            this.gbTechWatch.Text = "Согласование с УТиЭН Ростехнадзор:";
            // 
            // radioProjectWatchNotNeed
            // 
            this.radioProjectWatchNotNeed.AutoSize = true;
            this.radioProjectWatchNotNeed.Location = new System.Drawing.Point(204, 16);
            this.radioProjectWatchNotNeed.Name = "radioProjectWatchNotNeed";
            this.radioProjectWatchNotNeed.Size = new System.Drawing.Size(44, 17);
            this.radioProjectWatchNotNeed.TabIndex = 1;
            this.radioProjectWatchNotNeed.TabStop = true;
            this.radioProjectWatchNotNeed.Text = "Нет";
            this.radioProjectWatchNotNeed.UseVisualStyleBackColor = true;
            this.radioProjectWatchNotNeed.CheckedChanged += new System.EventHandler(this.radioProjectWatchNotNeed_CheckedChanged);
            // 
            // radioProjectWatchNeed
            // 
            this.radioProjectWatchNeed.AutoSize = true;
            this.radioProjectWatchNeed.Location = new System.Drawing.Point(158, 16);
            this.radioProjectWatchNeed.Name = "radioProjectWatchNeed";
            this.radioProjectWatchNeed.Size = new System.Drawing.Size(40, 17);
            this.radioProjectWatchNeed.TabIndex = 0;
            this.radioProjectWatchNeed.TabStop = true;
            this.radioProjectWatchNeed.Text = "Да";
            this.radioProjectWatchNeed.UseVisualStyleBackColor = true;
            // 
            // label66
            // 
            this.label66.AutoSize = true;
            this.label66.Location = new System.Drawing.Point(4, 18);
            this.label66.Name = "label66";
            this.label66.Size = new System.Drawing.Size(147, 13);
            this.label66.TabIndex = 10;
            this.label66.Text = "Необходимо согласование:";
            // 
            // tlpTechWatch
            // 
            this.tlpTechWatch.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tlpTechWatch.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.tlpTechWatch.ColumnCount = 4;
            this.tlpTechWatch.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 26.12753F));
            this.tlpTechWatch.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 23.01711F));
            this.tlpTechWatch.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 31.64392F));
            this.tlpTechWatch.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 18.98636F));
            this.tlpTechWatch.Controls.Add(this.textProjectTechWatchNumber, 0, 1);
            this.tlpTechWatch.Controls.Add(this.attachTechWatch, 3, 1);
            this.tlpTechWatch.Controls.Add(this.dtpProjectTechWatchGive, 1, 1);
            this.tlpTechWatch.Controls.Add(this.label64, 2, 0);
            this.tlpTechWatch.Controls.Add(this.label57, 3, 0);
            this.tlpTechWatch.Controls.Add(this.label60, 1, 0);
            this.tlpTechWatch.Controls.Add(this.dtpProjectTechWatchDate, 2, 1);
            this.tlpTechWatch.Controls.Add(this.label1, 0, 0);
            this.tlpTechWatch.Location = new System.Drawing.Point(0, 39);
            this.tlpTechWatch.Name = "tlpTechWatch";
            this.tlpTechWatch.RowCount = 2;
            this.tlpTechWatch.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpTechWatch.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.tlpTechWatch.Size = new System.Drawing.Size(644, 69);
            this.tlpTechWatch.TabIndex = 9;
            // 
            // textProjectTechWatchNumber
            // 
            this.textProjectTechWatchNumber.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textProjectTechWatchNumber.Location = new System.Drawing.Point(4, 40);
            this.textProjectTechWatchNumber.Name = "textProjectTechWatchNumber";
            this.textProjectTechWatchNumber.Size = new System.Drawing.Size(161, 20);
            this.textProjectTechWatchNumber.TabIndex = 2;
            // 
            // attachTechWatch
            // 
            this.attachTechWatch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.attachTechWatch.Location = new System.Drawing.Point(523, 40);
            this.attachTechWatch.Name = "attachTechWatch";
            this.attachTechWatch.Size = new System.Drawing.Size(117, 20);
            this.attachTechWatch.StoreDocument = ((Lanrinix.InfoPower.Hibernate.Objects.StoreDocument)(resources.GetObject("attachTechWatch.StoreDocument")));
            this.attachTechWatch.TabIndex = 2;
            // 
            // dtpProjectTechWatchGive
            // 
            this.dtpProjectTechWatchGive.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.dtpProjectTechWatchGive.Checked = false;
            this.dtpProjectTechWatchGive.Location = new System.Drawing.Point(172, 40);
            this.dtpProjectTechWatchGive.Name = "dtpProjectTechWatchGive";
            this.dtpProjectTechWatchGive.ShowCheckBox = true;
            this.dtpProjectTechWatchGive.Size = new System.Drawing.Size(141, 20);
            this.dtpProjectTechWatchGive.TabIndex = 0;
            // 
            // label64
            // 
            this.label64.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.label64.AutoSize = true;
            this.label64.Location = new System.Drawing.Point(320, 3);
            this.label64.Name = "label64";
            this.label64.Size = new System.Drawing.Size(158, 26);
            this.label64.TabIndex = 12;
            this.label64.Text = "Дата согласования с УТиЭН Ростехнадзор:";
            // 
            // label57
            // 
            this.label57.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.label57.AutoSize = true;
            this.label57.Location = new System.Drawing.Point(523, 10);
            this.label57.Name = "label57";
            this.label57.Size = new System.Drawing.Size(74, 13);
            this.label57.TabIndex = 7;
            this.label57.Text = "Приложение:";
            // 
            // label60
            // 
            this.label60.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.label60.AutoSize = true;
            this.label60.Location = new System.Drawing.Point(172, 3);
            this.label60.Name = "label60";
            this.label60.Size = new System.Drawing.Size(91, 26);
            this.label60.TabIndex = 0;
            this.label60.Text = "Дата выдачи на согласование:";
            // 
            // dtpProjectTechWatchDate
            // 
            this.dtpProjectTechWatchDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.dtpProjectTechWatchDate.Checked = false;
            this.dtpProjectTechWatchDate.Location = new System.Drawing.Point(320, 40);
            this.dtpProjectTechWatchDate.Name = "dtpProjectTechWatchDate";
            this.dtpProjectTechWatchDate.ShowCheckBox = true;
            this.dtpProjectTechWatchDate.Size = new System.Drawing.Size(196, 20);
            this.dtpProjectTechWatchDate.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(4, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(144, 13);
            this.label1.TabIndex = 13;
            this.label1.Text = "Номер акта согласования:";
            // 
            // tableLayoutPanel18
            // 
            this.tableLayoutPanel18.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel18.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.tableLayoutPanel18.ColumnCount = 4;
            this.tableLayoutPanel18.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20.21773F));
            this.tableLayoutPanel18.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.90358F));
            this.tableLayoutPanel18.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 22.86159F));
            this.tableLayoutPanel18.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 23.48367F));
            this.tableLayoutPanel18.Controls.Add(this.attachProject, 3, 3);
            this.tableLayoutPanel18.Controls.Add(this.numProjectSMRCost, 3, 4);
            this.tableLayoutPanel18.Controls.Add(this.numProjectCost, 1, 4);
            this.tableLayoutPanel18.Controls.Add(this.label65, 0, 4);
            this.tableLayoutPanel18.Controls.Add(this.textProjectNumber, 0, 1);
            this.tableLayoutPanel18.Controls.Add(this.label41, 0, 0);
            this.tableLayoutPanel18.Controls.Add(this.label54, 0, 2);
            this.tableLayoutPanel18.Controls.Add(this.dtpNeedProject, 0, 3);
            this.tableLayoutPanel18.Controls.Add(this.label42, 1, 0);
            this.tableLayoutPanel18.Controls.Add(this.textProjectName, 1, 1);
            this.tableLayoutPanel18.Controls.Add(this.dtpProject, 2, 3);
            this.tableLayoutPanel18.Controls.Add(this.label53, 2, 2);
            this.tableLayoutPanel18.Controls.Add(this.empProject, 3, 1);
            this.tableLayoutPanel18.Controls.Add(this.label55, 3, 0);
            this.tableLayoutPanel18.Controls.Add(this.label46, 2, 0);
            this.tableLayoutPanel18.Controls.Add(this.dtpProjectGiveTask, 2, 1);
            this.tableLayoutPanel18.Controls.Add(this.dtpProjectPlan, 1, 3);
            this.tableLayoutPanel18.Controls.Add(this.label47, 1, 2);
            this.tableLayoutPanel18.Controls.Add(this.label56, 3, 2);
            this.tableLayoutPanel18.Controls.Add(this.label48, 2, 4);
            this.tableLayoutPanel18.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel18.Name = "tableLayoutPanel18";
            this.tableLayoutPanel18.RowCount = 5;
            this.tableLayoutPanel18.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel18.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel18.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel18.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel18.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel18.Size = new System.Drawing.Size(644, 148);
            this.tableLayoutPanel18.TabIndex = 0;
            // 
            // attachProject
            // 
            this.attachProject.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.attachProject.Location = new System.Drawing.Point(495, 92);
            this.attachProject.Name = "attachProject";
            this.attachProject.Size = new System.Drawing.Size(145, 20);
            this.attachProject.StoreDocument = ((Lanrinix.InfoPower.Hibernate.Objects.StoreDocument)(resources.GetObject("attachProject.StoreDocument")));
            this.attachProject.TabIndex = 3;
            // 
            // numProjectSMRCost
            // 
            this.numProjectSMRCost.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.numProjectSMRCost.DecimalPlaces = 2;
            this.numProjectSMRCost.Location = new System.Drawing.Point(495, 122);
            this.numProjectSMRCost.Maximum = new decimal(new int[] {
            1316134912,
            2328,
            0,
            0});
            this.numProjectSMRCost.Name = "numProjectSMRCost";
            this.numProjectSMRCost.Size = new System.Drawing.Size(104, 20);
            this.numProjectSMRCost.TabIndex = 7;
            this.numProjectSMRCost.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // numProjectCost
            // 
            this.numProjectCost.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.numProjectCost.DecimalPlaces = 2;
            this.numProjectCost.Location = new System.Drawing.Point(133, 122);
            this.numProjectCost.Maximum = new decimal(new int[] {
            1316134912,
            2328,
            0,
            0});
            this.numProjectCost.Name = "numProjectCost";
            this.numProjectCost.Size = new System.Drawing.Size(104, 20);
            this.numProjectCost.TabIndex = 6;
            this.numProjectCost.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label65
            // 
            this.label65.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.label65.AutoSize = true;
            this.label65.Location = new System.Drawing.Point(4, 119);
            this.label65.Name = "label65";
            this.label65.Size = new System.Drawing.Size(111, 26);
            this.label65.TabIndex = 21;
            this.label65.Text = "Сметная стоимость проекта:";
            // 
            // textProjectNumber
            // 
            this.textProjectNumber.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textProjectNumber.Location = new System.Drawing.Point(4, 34);
            this.textProjectNumber.Name = "textProjectNumber";
            this.textProjectNumber.Size = new System.Drawing.Size(122, 20);
            this.textProjectNumber.TabIndex = 0;
            // 
            // label41
            // 
            this.label41.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.label41.AutoSize = true;
            this.label41.Location = new System.Drawing.Point(4, 8);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(88, 13);
            this.label41.TabIndex = 13;
            this.label41.Text = "Номер проекта:";
            // 
            // label54
            // 
            this.label54.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.label54.AutoSize = true;
            this.label54.Location = new System.Drawing.Point(4, 60);
            this.label54.Name = "label54";
            this.label54.Size = new System.Drawing.Size(117, 26);
            this.label54.TabIndex = 1;
            this.label54.Text = "Срок осуществления присоединения:";
            // 
            // dtpNeedProject
            // 
            this.dtpNeedProject.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.dtpNeedProject.Enabled = false;
            this.dtpNeedProject.Location = new System.Drawing.Point(4, 92);
            this.dtpNeedProject.Name = "dtpNeedProject";
            this.dtpNeedProject.Size = new System.Drawing.Size(122, 20);
            this.dtpNeedProject.TabIndex = 6;
            // 
            // label42
            // 
            this.label42.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.label42.AutoSize = true;
            this.label42.Location = new System.Drawing.Point(133, 8);
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(104, 13);
            this.label42.TabIndex = 14;
            this.label42.Text = "Название проекта:";
            // 
            // textProjectName
            // 
            this.textProjectName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textProjectName.Location = new System.Drawing.Point(133, 34);
            this.textProjectName.Name = "textProjectName";
            this.textProjectName.Size = new System.Drawing.Size(209, 20);
            this.textProjectName.TabIndex = 1;
            // 
            // dtpProject
            // 
            this.dtpProject.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.dtpProject.Checked = false;
            this.dtpProject.Location = new System.Drawing.Point(349, 92);
            this.dtpProject.Name = "dtpProject";
            this.dtpProject.ShowCheckBox = true;
            this.dtpProject.Size = new System.Drawing.Size(139, 20);
            this.dtpProject.TabIndex = 5;
            // 
            // label53
            // 
            this.label53.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.label53.AutoSize = true;
            this.label53.Location = new System.Drawing.Point(349, 60);
            this.label53.Name = "label53";
            this.label53.Size = new System.Drawing.Size(131, 26);
            this.label53.TabIndex = 2;
            this.label53.Text = "Дата  готовности (согласования) проекта:";
            // 
            // empProject
            // 
            this.empProject.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.empProject.Location = new System.Drawing.Point(495, 34);
            this.empProject.Name = "empProject";
            this.empProject.Size = new System.Drawing.Size(145, 19);
            this.empProject.TabIndex = 3;
            // 
            // label55
            // 
            this.label55.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.label55.AutoSize = true;
            this.label55.Location = new System.Drawing.Point(495, 8);
            this.label55.Name = "label55";
            this.label55.Size = new System.Drawing.Size(121, 13);
            this.label55.TabIndex = 0;
            this.label55.Text = "Исполнитель проекта:";
            // 
            // label46
            // 
            this.label46.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.label46.AutoSize = true;
            this.label46.Location = new System.Drawing.Point(349, 8);
            this.label46.Name = "label46";
            this.label46.Size = new System.Drawing.Size(121, 13);
            this.label46.TabIndex = 16;
            this.label46.Text = "Дата выдачи задания:";
            // 
            // dtpProjectGiveTask
            // 
            this.dtpProjectGiveTask.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.dtpProjectGiveTask.Checked = false;
            this.dtpProjectGiveTask.Location = new System.Drawing.Point(349, 34);
            this.dtpProjectGiveTask.Name = "dtpProjectGiveTask";
            this.dtpProjectGiveTask.ShowCheckBox = true;
            this.dtpProjectGiveTask.Size = new System.Drawing.Size(139, 20);
            this.dtpProjectGiveTask.TabIndex = 2;
            // 
            // dtpProjectPlan
            // 
            this.dtpProjectPlan.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.dtpProjectPlan.Checked = false;
            this.dtpProjectPlan.Location = new System.Drawing.Point(133, 92);
            this.dtpProjectPlan.Name = "dtpProjectPlan";
            this.dtpProjectPlan.ShowCheckBox = true;
            this.dtpProjectPlan.Size = new System.Drawing.Size(209, 20);
            this.dtpProjectPlan.TabIndex = 4;
            // 
            // label47
            // 
            this.label47.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.label47.AutoSize = true;
            this.label47.Location = new System.Drawing.Point(133, 66);
            this.label47.Name = "label47";
            this.label47.Size = new System.Drawing.Size(149, 13);
            this.label47.TabIndex = 19;
            this.label47.Text = "Плановый срок готовности:";
            // 
            // label56
            // 
            this.label56.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.label56.AutoSize = true;
            this.label56.Location = new System.Drawing.Point(495, 66);
            this.label56.Name = "label56";
            this.label56.Size = new System.Drawing.Size(74, 13);
            this.label56.TabIndex = 7;
            this.label56.Text = "Приложение:";
            // 
            // label48
            // 
            this.label48.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.label48.AutoSize = true;
            this.label48.Location = new System.Drawing.Point(349, 119);
            this.label48.Name = "label48";
            this.label48.Size = new System.Drawing.Size(117, 26);
            this.label48.TabIndex = 20;
            this.label48.Text = "Плановая стоимость СМР:";
            // 
            // tpWorks
            // 
            this.tpWorks.Controls.Add(groupBox1);
            this.tpWorks.Controls.Add(this.panelWorks);
            this.tpWorks.Location = new System.Drawing.Point(4, 22);
            this.tpWorks.Name = "tpWorks";
            this.tpWorks.Padding = new System.Windows.Forms.Padding(3);
            this.tpWorks.Size = new System.Drawing.Size(673, 433);
            this.tpWorks.TabIndex = 6;
            this.tpWorks.Text = "СМР";
            this.tpWorks.UseVisualStyleBackColor = true;
            // 
            // panelWorks
            // 
            this.panelWorks.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelWorks.Controls.Add(this.btnRemoveSMRExecutor);
            this.panelWorks.Controls.Add(this.btnAddSMRExecutor);
            this.panelWorks.Controls.Add(this.dgvSMRExecutors);
            this.panelWorks.Controls.Add(this.tableLayoutPanel3);
            this.panelWorks.Controls.Add(this.label49);
            this.panelWorks.Controls.Add(this.splitContainer1);
            this.panelWorks.Controls.Add(this.tableLayoutPanel2);
            this.panelWorks.Controls.Add(this.tableLayoutPanel11);
            this.panelWorks.Location = new System.Drawing.Point(0, 39);
            this.panelWorks.Margin = new System.Windows.Forms.Padding(0);
            this.panelWorks.Name = "panelWorks";
            this.panelWorks.Size = new System.Drawing.Size(673, 392);
            this.panelWorks.TabIndex = 9;
            // 
            // btnRemoveSMRExecutor
            // 
            this.btnRemoveSMRExecutor.Location = new System.Drawing.Point(3, 169);
            this.btnRemoveSMRExecutor.Name = "btnRemoveSMRExecutor";
            this.btnRemoveSMRExecutor.Size = new System.Drawing.Size(130, 23);
            this.btnRemoveSMRExecutor.TabIndex = 12;
            this.btnRemoveSMRExecutor.Text = "Убрать";
            this.btnRemoveSMRExecutor.UseVisualStyleBackColor = true;
            this.btnRemoveSMRExecutor.Click += new System.EventHandler(this.btnRemoveSMRExecutor_Click);
            // 
            // btnAddSMRExecutor
            // 
            this.btnAddSMRExecutor.Location = new System.Drawing.Point(3, 140);
            this.btnAddSMRExecutor.Name = "btnAddSMRExecutor";
            this.btnAddSMRExecutor.Size = new System.Drawing.Size(130, 23);
            this.btnAddSMRExecutor.TabIndex = 11;
            this.btnAddSMRExecutor.Text = "Добавить";
            this.btnAddSMRExecutor.UseVisualStyleBackColor = true;
            this.btnAddSMRExecutor.Click += new System.EventHandler(this.btnAddSMRExecutor_Click);
            // 
            // dgvSMRExecutors
            // 
            this.dgvSMRExecutors.AllowUserToAddRows = false;
            this.dgvSMRExecutors.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvSMRExecutors.Location = new System.Drawing.Point(139, 116);
            this.dgvSMRExecutors.Name = "dgvSMRExecutors";
            this.dgvSMRExecutors.Size = new System.Drawing.Size(532, 85);
            this.dgvSMRExecutors.TabIndex = 10;
            this.dgvSMRExecutors.SelectionChanged += new System.EventHandler(this.dgvSMRExecutors_SelectionChanged);
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel3.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.tableLayoutPanel3.ColumnCount = 4;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 142F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel3.Controls.Add(this.label72, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.textFactMaterialCost, 2, 3);
            this.tableLayoutPanel3.Controls.Add(this.textFactAllCost, 1, 3);
            this.tableLayoutPanel3.Controls.Add(this.textProjectMechCost, 3, 2);
            this.tableLayoutPanel3.Controls.Add(this.textProjectMaterialCost, 2, 2);
            this.tableLayoutPanel3.Controls.Add(this.textProjectAllCost, 1, 2);
            this.tableLayoutPanel3.Controls.Add(this.textPlanMechCost, 3, 1);
            this.tableLayoutPanel3.Controls.Add(this.textPlanMaterialCost, 2, 1);
            this.tableLayoutPanel3.Controls.Add(this.label74, 3, 0);
            this.tableLayoutPanel3.Controls.Add(this.label73, 2, 0);
            this.tableLayoutPanel3.Controls.Add(this.label68, 0, 1);
            this.tableLayoutPanel3.Controls.Add(this.label69, 0, 2);
            this.tableLayoutPanel3.Controls.Add(this.label70, 0, 3);
            this.tableLayoutPanel3.Controls.Add(this.label71, 1, 0);
            this.tableLayoutPanel3.Controls.Add(this.textPlanAllCost, 1, 1);
            this.tableLayoutPanel3.Controls.Add(this.textFactMechCost, 3, 3);
            this.tableLayoutPanel3.Location = new System.Drawing.Point(1, 311);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 4;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(671, 84);
            this.tableLayoutPanel3.TabIndex = 9;
            // 
            // label72
            // 
            this.label72.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.label72.AutoSize = true;
            this.label72.Location = new System.Drawing.Point(4, 4);
            this.label72.Name = "label72";
            this.label72.Size = new System.Drawing.Size(114, 13);
            this.label72.TabIndex = 16;
            this.label72.Text = "Сумарная стоимость";
            // 
            // textFactMaterialCost
            // 
            this.textFactMaterialCost.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textFactMaterialCost.Location = new System.Drawing.Point(319, 64);
            this.textFactMaterialCost.Margin = new System.Windows.Forms.Padding(0);
            this.textFactMaterialCost.Name = "textFactMaterialCost";
            this.textFactMaterialCost.Size = new System.Drawing.Size(174, 20);
            this.textFactMaterialCost.TabIndex = 15;
            // 
            // textFactAllCost
            // 
            this.textFactAllCost.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textFactAllCost.Location = new System.Drawing.Point(144, 64);
            this.textFactAllCost.Margin = new System.Windows.Forms.Padding(0);
            this.textFactAllCost.Name = "textFactAllCost";
            this.textFactAllCost.Size = new System.Drawing.Size(174, 20);
            this.textFactAllCost.TabIndex = 14;
            // 
            // textProjectMechCost
            // 
            this.textProjectMechCost.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textProjectMechCost.Location = new System.Drawing.Point(494, 43);
            this.textProjectMechCost.Margin = new System.Windows.Forms.Padding(0);
            this.textProjectMechCost.Name = "textProjectMechCost";
            this.textProjectMechCost.Size = new System.Drawing.Size(176, 20);
            this.textProjectMechCost.TabIndex = 13;
            // 
            // textProjectMaterialCost
            // 
            this.textProjectMaterialCost.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textProjectMaterialCost.Location = new System.Drawing.Point(319, 43);
            this.textProjectMaterialCost.Margin = new System.Windows.Forms.Padding(0);
            this.textProjectMaterialCost.Name = "textProjectMaterialCost";
            this.textProjectMaterialCost.Size = new System.Drawing.Size(174, 20);
            this.textProjectMaterialCost.TabIndex = 12;
            // 
            // textProjectAllCost
            // 
            this.textProjectAllCost.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textProjectAllCost.Location = new System.Drawing.Point(144, 43);
            this.textProjectAllCost.Margin = new System.Windows.Forms.Padding(0);
            this.textProjectAllCost.Name = "textProjectAllCost";
            this.textProjectAllCost.Size = new System.Drawing.Size(174, 20);
            this.textProjectAllCost.TabIndex = 11;
            // 
            // textPlanMechCost
            // 
            this.textPlanMechCost.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textPlanMechCost.Location = new System.Drawing.Point(494, 22);
            this.textPlanMechCost.Margin = new System.Windows.Forms.Padding(0);
            this.textPlanMechCost.Name = "textPlanMechCost";
            this.textPlanMechCost.Size = new System.Drawing.Size(176, 20);
            this.textPlanMechCost.TabIndex = 10;
            // 
            // textPlanMaterialCost
            // 
            this.textPlanMaterialCost.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textPlanMaterialCost.Location = new System.Drawing.Point(319, 22);
            this.textPlanMaterialCost.Margin = new System.Windows.Forms.Padding(0);
            this.textPlanMaterialCost.Name = "textPlanMaterialCost";
            this.textPlanMaterialCost.Size = new System.Drawing.Size(174, 20);
            this.textPlanMaterialCost.TabIndex = 9;
            // 
            // label74
            // 
            this.label74.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.label74.AutoSize = true;
            this.label74.Location = new System.Drawing.Point(497, 4);
            this.label74.Name = "label74";
            this.label74.Size = new System.Drawing.Size(130, 13);
            this.label74.TabIndex = 6;
            this.label74.Text = "Стоимость (механизмы)";
            // 
            // label73
            // 
            this.label73.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.label73.AutoSize = true;
            this.label73.Location = new System.Drawing.Point(322, 4);
            this.label73.Name = "label73";
            this.label73.Size = new System.Drawing.Size(128, 13);
            this.label73.TabIndex = 5;
            this.label73.Text = "Стоимость (материалы)";
            // 
            // label68
            // 
            this.label68.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.label68.AutoSize = true;
            this.label68.Location = new System.Drawing.Point(4, 25);
            this.label68.Name = "label68";
            this.label68.Size = new System.Drawing.Size(56, 13);
            this.label68.TabIndex = 0;
            this.label68.Text = "По плану:";
            // 
            // label69
            // 
            this.label69.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.label69.AutoSize = true;
            this.label69.Location = new System.Drawing.Point(4, 46);
            this.label69.Name = "label69";
            this.label69.Size = new System.Drawing.Size(67, 13);
            this.label69.TabIndex = 1;
            this.label69.Text = "По проекту:";
            // 
            // label70
            // 
            this.label70.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.label70.AutoSize = true;
            this.label70.Location = new System.Drawing.Point(4, 67);
            this.label70.Name = "label70";
            this.label70.Size = new System.Drawing.Size(57, 13);
            this.label70.TabIndex = 2;
            this.label70.Text = "По факту:";
            // 
            // label71
            // 
            this.label71.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.label71.AutoSize = true;
            this.label71.Location = new System.Drawing.Point(147, 4);
            this.label71.Name = "label71";
            this.label71.Size = new System.Drawing.Size(104, 13);
            this.label71.TabIndex = 3;
            this.label71.Text = "Стоимость (общая)";
            // 
            // textPlanAllCost
            // 
            this.textPlanAllCost.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textPlanAllCost.Location = new System.Drawing.Point(144, 22);
            this.textPlanAllCost.Margin = new System.Windows.Forms.Padding(0);
            this.textPlanAllCost.Name = "textPlanAllCost";
            this.textPlanAllCost.Size = new System.Drawing.Size(174, 20);
            this.textPlanAllCost.TabIndex = 7;
            // 
            // textFactMechCost
            // 
            this.textFactMechCost.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textFactMechCost.Location = new System.Drawing.Point(494, 64);
            this.textFactMechCost.Margin = new System.Windows.Forms.Padding(0);
            this.textFactMechCost.Name = "textFactMechCost";
            this.textFactMechCost.Size = new System.Drawing.Size(176, 20);
            this.textFactMechCost.TabIndex = 8;
            // 
            // label49
            // 
            this.label49.AutoSize = true;
            this.label49.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label49.Location = new System.Drawing.Point(0, 117);
            this.label49.Name = "label49";
            this.label49.Size = new System.Drawing.Size(133, 17);
            this.label49.TabIndex = 8;
            this.label49.Text = "Исполнители СМР:";
            // 
            // splitContainer1
            // 
            this.splitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainer1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.splitContainer1.Location = new System.Drawing.Point(1, 205);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.listWorks);
            this.splitContainer1.Panel1.Controls.Add(this.label52);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.dgvWorks);
            this.splitContainer1.Size = new System.Drawing.Size(670, 106);
            this.splitContainer1.SplitterDistance = 176;
            this.splitContainer1.TabIndex = 8;
            // 
            // listWorks
            // 
            this.listWorks.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.listWorks.FormattingEnabled = true;
            this.listWorks.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.listWorks.Location = new System.Drawing.Point(0, 20);
            this.listWorks.Name = "listWorks";
            this.listWorks.Size = new System.Drawing.Size(172, 82);
            this.listWorks.TabIndex = 1;
            this.listWorks.SelectedIndexChanged += new System.EventHandler(this.listWorks_SelectedIndexChanged);
            // 
            // label52
            // 
            this.label52.AutoSize = true;
            this.label52.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label52.Location = new System.Drawing.Point(4, 0);
            this.label52.Name = "label52";
            this.label52.Size = new System.Drawing.Size(72, 20);
            this.label52.TabIndex = 0;
            this.label52.Text = "Работы";
            // 
            // dgvWorks
            // 
            this.dgvWorks.AllowUserToAddRows = false;
            this.dgvWorks.AllowUserToDeleteRows = false;
            this.dgvWorks.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvWorks.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Sunken;
            this.dgvWorks.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnName,
            this.ColumnCost1,
            this.ColumnCost2,
            this.ColumnCost3,
            this.ColumnPIR,
            this.ColumnAll,
            this.ColumnDetail});
            this.dgvWorks.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvWorks.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgvWorks.Location = new System.Drawing.Point(0, 0);
            this.dgvWorks.Name = "dgvWorks";
            this.dgvWorks.RowHeadersVisible = false;
            this.dgvWorks.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvWorks.Size = new System.Drawing.Size(486, 102);
            this.dgvWorks.TabIndex = 1;
            this.dgvWorks.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvWorks_CellEndEdit);
            // 
            // ColumnName
            // 
            this.ColumnName.HeaderText = "";
            this.ColumnName.Name = "ColumnName";
            this.ColumnName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColumnName.Width = 65;
            // 
            // ColumnCost1
            // 
            this.ColumnCost1.HeaderText = "Стоимость(общая)";
            this.ColumnCost1.Name = "ColumnCost1";
            this.ColumnCost1.Width = 107;
            // 
            // ColumnCost2
            // 
            this.ColumnCost2.HeaderText = "Стоимость (материалы)";
            this.ColumnCost2.Name = "ColumnCost2";
            this.ColumnCost2.Width = 134;
            // 
            // ColumnCost3
            // 
            this.ColumnCost3.HeaderText = "Стоимость (механизмы)";
            this.ColumnCost3.Name = "ColumnCost3";
            this.ColumnCost3.Width = 136;
            // 
            // ColumnPIR
            // 
            this.ColumnPIR.HeaderText = "ПИР";
            this.ColumnPIR.Name = "ColumnPIR";
            // 
            // ColumnAll
            // 
            this.ColumnAll.HeaderText = "Всего";
            this.ColumnAll.Name = "ColumnAll";
            // 
            // ColumnDetail
            // 
            this.ColumnDetail.HeaderText = "Подробности";
            this.ColumnDetail.Name = "ColumnDetail";
            this.ColumnDetail.ReadOnly = true;
            this.ColumnDetail.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColumnDetail.Width = 80;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel2.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Inset;
            this.tableLayoutPanel2.ColumnCount = 5;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 19.04128F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 21.03943F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20.05995F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 19.85935F));
            this.tableLayoutPanel2.Controls.Add(this.dtpWorksTechWatch, 4, 1);
            this.tableLayoutPanel2.Controls.Add(this.label7, 3, 0);
            this.tableLayoutPanel2.Controls.Add(this.dtpEndSMR, 3, 1);
            this.tableLayoutPanel2.Controls.Add(this.label29, 4, 0);
            this.tableLayoutPanel2.Controls.Add(this.label8, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.label22, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.dtpStartSMR, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.dtpNeedSMR, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.label67, 2, 0);
            this.tableLayoutPanel2.Controls.Add(this.dtpPlanSMR, 2, 1);
            this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 2;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 18F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(673, 57);
            this.tableLayoutPanel2.TabIndex = 0;
            // 
            // dtpWorksTechWatch
            // 
            this.dtpWorksTechWatch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.dtpWorksTechWatch.Checked = false;
            this.dtpWorksTechWatch.Location = new System.Drawing.Point(538, 37);
            this.dtpWorksTechWatch.Margin = new System.Windows.Forms.Padding(0);
            this.dtpWorksTechWatch.Name = "dtpWorksTechWatch";
            this.dtpWorksTechWatch.ShowCheckBox = true;
            this.dtpWorksTechWatch.Size = new System.Drawing.Size(133, 20);
            this.dtpWorksTechWatch.TabIndex = 12;
            // 
            // label7
            // 
            this.label7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(407, 12);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(124, 13);
            this.label7.TabIndex = 1;
            this.label7.Text = "Дата  окончания  СМР:";
            // 
            // dtpEndSMR
            // 
            this.dtpEndSMR.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.dtpEndSMR.Checked = false;
            this.dtpEndSMR.Location = new System.Drawing.Point(404, 37);
            this.dtpEndSMR.Margin = new System.Windows.Forms.Padding(0);
            this.dtpEndSMR.Name = "dtpEndSMR";
            this.dtpEndSMR.ShowCheckBox = true;
            this.dtpEndSMR.Size = new System.Drawing.Size(132, 20);
            this.dtpEndSMR.TabIndex = 8;
            // 
            // label29
            // 
            this.label29.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(541, 5);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(120, 26);
            this.label29.TabIndex = 11;
            this.label29.Text = "Дата сдачи СМР в УТиЭН Ростехнадзор:";
            // 
            // label8
            // 
            this.label8.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(132, 12);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(106, 13);
            this.label8.TabIndex = 0;
            this.label8.Text = "Дата  начала  СМР:";
            // 
            // label22
            // 
            this.label22.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(5, 5);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(117, 26);
            this.label22.TabIndex = 9;
            this.label22.Text = "Срок осуществления техприсоединения:";
            // 
            // dtpStartSMR
            // 
            this.dtpStartSMR.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.dtpStartSMR.Checked = false;
            this.dtpStartSMR.Location = new System.Drawing.Point(129, 37);
            this.dtpStartSMR.Margin = new System.Windows.Forms.Padding(0);
            this.dtpStartSMR.Name = "dtpStartSMR";
            this.dtpStartSMR.ShowCheckBox = true;
            this.dtpStartSMR.Size = new System.Drawing.Size(139, 20);
            this.dtpStartSMR.TabIndex = 7;
            this.dtpStartSMR.ValueChanged += new System.EventHandler(this.dtpStartSMR_ValueChanged);
            // 
            // dtpNeedSMR
            // 
            this.dtpNeedSMR.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.dtpNeedSMR.Checked = false;
            this.dtpNeedSMR.Enabled = false;
            this.dtpNeedSMR.Location = new System.Drawing.Point(2, 37);
            this.dtpNeedSMR.Margin = new System.Windows.Forms.Padding(0);
            this.dtpNeedSMR.Name = "dtpNeedSMR";
            this.dtpNeedSMR.Size = new System.Drawing.Size(125, 20);
            this.dtpNeedSMR.TabIndex = 10;
            // 
            // label67
            // 
            this.label67.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.label67.AutoSize = true;
            this.label67.Location = new System.Drawing.Point(273, 12);
            this.label67.Name = "label67";
            this.label67.Size = new System.Drawing.Size(89, 13);
            this.label67.TabIndex = 13;
            this.label67.Text = "Плановый срок:";
            // 
            // dtpPlanSMR
            // 
            this.dtpPlanSMR.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.dtpPlanSMR.Checked = false;
            this.dtpPlanSMR.Location = new System.Drawing.Point(270, 37);
            this.dtpPlanSMR.Margin = new System.Windows.Forms.Padding(0);
            this.dtpPlanSMR.Name = "dtpPlanSMR";
            this.dtpPlanSMR.ShowCheckBox = true;
            this.dtpPlanSMR.Size = new System.Drawing.Size(132, 20);
            this.dtpPlanSMR.TabIndex = 14;
            // 
            // tableLayoutPanel11
            // 
            this.tableLayoutPanel11.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel11.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.tableLayoutPanel11.ColumnCount = 4;
            this.tableLayoutPanel11.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 23.73176F));
            this.tableLayoutPanel11.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 23.73177F));
            this.tableLayoutPanel11.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 13.71653F));
            this.tableLayoutPanel11.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 15.08817F));
            this.tableLayoutPanel11.Controls.Add(this.textPayReal, 3, 1);
            this.tableLayoutPanel11.Controls.Add(this.label51, 3, 0);
            this.tableLayoutPanel11.Controls.Add(panel1, 1, 1);
            this.tableLayoutPanel11.Controls.Add(this.label6, 0, 0);
            this.tableLayoutPanel11.Controls.Add(this.textContractNumberSMR, 0, 1);
            this.tableLayoutPanel11.Controls.Add(this.label9, 1, 0);
            this.tableLayoutPanel11.Controls.Add(this.label50, 2, 0);
            this.tableLayoutPanel11.Controls.Add(this.textPay, 2, 1);
            this.tableLayoutPanel11.Location = new System.Drawing.Point(2, 60);
            this.tableLayoutPanel11.Name = "tableLayoutPanel11";
            this.tableLayoutPanel11.RowCount = 2;
            this.tableLayoutPanel11.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel11.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.tableLayoutPanel11.Size = new System.Drawing.Size(670, 54);
            this.tableLayoutPanel11.TabIndex = 7;
            // 
            // textPayReal
            // 
            this.textPayReal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textPayReal.Location = new System.Drawing.Point(535, 31);
            this.textPayReal.Margin = new System.Windows.Forms.Padding(0);
            this.textPayReal.Name = "textPayReal";
            this.textPayReal.ReadOnly = true;
            this.textPayReal.Size = new System.Drawing.Size(134, 20);
            this.textPayReal.TabIndex = 13;
            // 
            // label51
            // 
            this.label51.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.label51.AutoSize = true;
            this.label51.Location = new System.Drawing.Point(538, 2);
            this.label51.Name = "label51";
            this.label51.Size = new System.Drawing.Size(92, 26);
            this.label51.TabIndex = 11;
            this.label51.Text = "Оплата (осуществленая)";
            // 
            // label6
            // 
            this.label6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(4, 8);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(118, 13);
            this.label6.TabIndex = 2;
            this.label6.Text = "№ договора  на  СМР:";
            // 
            // textContractNumberSMR
            // 
            this.textContractNumberSMR.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textContractNumberSMR.Location = new System.Drawing.Point(1, 31);
            this.textContractNumberSMR.Margin = new System.Windows.Forms.Padding(0);
            this.textContractNumberSMR.Name = "textContractNumberSMR";
            this.textContractNumberSMR.Size = new System.Drawing.Size(206, 20);
            this.textContractNumberSMR.TabIndex = 5;
            // 
            // label9
            // 
            this.label9.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(211, 8);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(177, 13);
            this.label9.TabIndex = 6;
            this.label9.Text = "Организация  исполнитель  СМР:";
            // 
            // label50
            // 
            this.label50.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.label50.AutoSize = true;
            this.label50.Location = new System.Drawing.Point(418, 2);
            this.label50.Name = "label50";
            this.label50.Size = new System.Drawing.Size(65, 26);
            this.label50.TabIndex = 10;
            this.label50.Text = "Оплата (по договору)";
            // 
            // textPay
            // 
            this.textPay.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textPay.Location = new System.Drawing.Point(415, 31);
            this.textPay.Margin = new System.Windows.Forms.Padding(0);
            this.textPay.Name = "textPay";
            this.textPay.ReadOnly = true;
            this.textPay.Size = new System.Drawing.Size(119, 20);
            this.textPay.TabIndex = 12;
            // 
            // tpApplicantProject
            // 
            this.tpApplicantProject.Controls.Add(this.tlpProjectApplicant);
            this.tpApplicantProject.Controls.Add(groupBox13);
            this.tpApplicantProject.Location = new System.Drawing.Point(4, 22);
            this.tpApplicantProject.Name = "tpApplicantProject";
            this.tpApplicantProject.Padding = new System.Windows.Forms.Padding(3);
            this.tpApplicantProject.Size = new System.Drawing.Size(673, 433);
            this.tpApplicantProject.TabIndex = 8;
            this.tpApplicantProject.Text = "Проект заявителя";
            this.tpApplicantProject.UseVisualStyleBackColor = true;
            // 
            // tlpProjectApplicant
            // 
            this.tlpProjectApplicant.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tlpProjectApplicant.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.tlpProjectApplicant.ColumnCount = 4;
            this.tlpProjectApplicant.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25.07645F));
            this.tlpProjectApplicant.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25.99388F));
            this.tlpProjectApplicant.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25.64102F));
            this.tlpProjectApplicant.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 23.07692F));
            this.tlpProjectApplicant.Controls.Add(this.dtpProjectApplicantDateNotAgreement, 2, 3);
            this.tlpProjectApplicant.Controls.Add(this.label63, 3, 2);
            this.tlpProjectApplicant.Controls.Add(this.dtpProjectApplicantDateAgreement, 0, 3);
            this.tlpProjectApplicant.Controls.Add(this.dtpProjectApplicantGiving, 0, 3);
            this.tlpProjectApplicant.Controls.Add(this.label3, 0, 0);
            this.tlpProjectApplicant.Controls.Add(this.textProjectApplicantNumber, 0, 1);
            this.tlpProjectApplicant.Controls.Add(this.label5, 3, 0);
            this.tlpProjectApplicant.Controls.Add(this.dtpProjectApplicantDateReady, 3, 1);
            this.tlpProjectApplicant.Controls.Add(this.label4, 2, 0);
            this.tlpProjectApplicant.Controls.Add(this.orgProject, 2, 1);
            this.tlpProjectApplicant.Controls.Add(this.label58, 1, 0);
            this.tlpProjectApplicant.Controls.Add(this.textProjectApplicantName, 1, 1);
            this.tlpProjectApplicant.Controls.Add(this.label59, 0, 2);
            this.tlpProjectApplicant.Controls.Add(this.label61, 1, 2);
            this.tlpProjectApplicant.Controls.Add(this.label62, 2, 2);
            this.tlpProjectApplicant.Controls.Add(this.cbNotAgreement, 3, 3);
            this.tlpProjectApplicant.Location = new System.Drawing.Point(7, 42);
            this.tlpProjectApplicant.Name = "tlpProjectApplicant";
            this.tlpProjectApplicant.RowCount = 4;
            this.tlpProjectApplicant.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlpProjectApplicant.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlpProjectApplicant.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlpProjectApplicant.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlpProjectApplicant.Size = new System.Drawing.Size(641, 174);
            this.tlpProjectApplicant.TabIndex = 0;
            // 
            // dtpProjectApplicantDateNotAgreement
            // 
            this.dtpProjectApplicantDateNotAgreement.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.dtpProjectApplicantDateNotAgreement.Checked = false;
            this.dtpProjectApplicantDateNotAgreement.Location = new System.Drawing.Point(330, 141);
            this.dtpProjectApplicantDateNotAgreement.Name = "dtpProjectApplicantDateNotAgreement";
            this.dtpProjectApplicantDateNotAgreement.ShowCheckBox = true;
            this.dtpProjectApplicantDateNotAgreement.Size = new System.Drawing.Size(157, 20);
            this.dtpProjectApplicantDateNotAgreement.TabIndex = 15;
            this.dtpProjectApplicantDateNotAgreement.ValueChanged += new System.EventHandler(this.dtpProjectApplicantDateNotAgreement_ValueChanged);
            // 
            // label63
            // 
            this.label63.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.label63.AutoSize = true;
            this.label63.Location = new System.Drawing.Point(494, 101);
            this.label63.Name = "label63";
            this.label63.Size = new System.Drawing.Size(91, 13);
            this.label63.TabIndex = 14;
            this.label63.Text = "Причина отказа:";
            // 
            // dtpProjectApplicantDateAgreement
            // 
            this.dtpProjectApplicantDateAgreement.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.dtpProjectApplicantDateAgreement.Checked = false;
            this.dtpProjectApplicantDateAgreement.Location = new System.Drawing.Point(4, 141);
            this.dtpProjectApplicantDateAgreement.Name = "dtpProjectApplicantDateAgreement";
            this.dtpProjectApplicantDateAgreement.ShowCheckBox = true;
            this.dtpProjectApplicantDateAgreement.Size = new System.Drawing.Size(153, 20);
            this.dtpProjectApplicantDateAgreement.TabIndex = 12;
            this.dtpProjectApplicantDateAgreement.ValueChanged += new System.EventHandler(this.dtpProjectApplicantDateAgreement_ValueChanged);
            // 
            // dtpProjectApplicantGiving
            // 
            this.dtpProjectApplicantGiving.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.dtpProjectApplicantGiving.Checked = false;
            this.dtpProjectApplicantGiving.Location = new System.Drawing.Point(164, 141);
            this.dtpProjectApplicantGiving.Name = "dtpProjectApplicantGiving";
            this.dtpProjectApplicantGiving.ShowCheckBox = true;
            this.dtpProjectApplicantGiving.Size = new System.Drawing.Size(159, 20);
            this.dtpProjectApplicantGiving.TabIndex = 9;
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(4, 15);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(62, 13);
            this.label3.TabIndex = 0;
            this.label3.Text = "№проекта:";
            // 
            // textProjectApplicantNumber
            // 
            this.textProjectApplicantNumber.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textProjectApplicantNumber.Location = new System.Drawing.Point(4, 55);
            this.textProjectApplicantNumber.Name = "textProjectApplicantNumber";
            this.textProjectApplicantNumber.Size = new System.Drawing.Size(153, 20);
            this.textProjectApplicantNumber.TabIndex = 3;
            // 
            // label5
            // 
            this.label5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(494, 9);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(140, 26);
            this.label5.TabIndex = 2;
            this.label5.Text = "Дата  поступления проекта на согласование:";
            // 
            // dtpProjectApplicantDateReady
            // 
            this.dtpProjectApplicantDateReady.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.dtpProjectApplicantDateReady.Checked = false;
            this.dtpProjectApplicantDateReady.Location = new System.Drawing.Point(494, 55);
            this.dtpProjectApplicantDateReady.Name = "dtpProjectApplicantDateReady";
            this.dtpProjectApplicantDateReady.ShowCheckBox = true;
            this.dtpProjectApplicantDateReady.Size = new System.Drawing.Size(143, 20);
            this.dtpProjectApplicantDateReady.TabIndex = 5;
            this.dtpProjectApplicantDateReady.ValueChanged += new System.EventHandler(this.dtpProjectApplicantDateReady_ValueChanged);
            // 
            // label4
            // 
            this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(330, 15);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(136, 13);
            this.label4.TabIndex = 1;
            this.label4.Text = "Проектная  организация:";
            // 
            // orgProject
            // 
            this.orgProject.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.orgProject.DefaultEnergoSeller = false;
            this.orgProject.Location = new System.Drawing.Point(330, 55);
            this.orgProject.Name = "orgProject";
            this.orgProject.Size = new System.Drawing.Size(157, 20);
            this.orgProject.TabIndex = 4;
            // 
            // label58
            // 
            this.label58.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.label58.AutoSize = true;
            this.label58.Location = new System.Drawing.Point(164, 15);
            this.label58.Name = "label58";
            this.label58.Size = new System.Drawing.Size(104, 13);
            this.label58.TabIndex = 6;
            this.label58.Text = "Название проекта:";
            // 
            // textProjectApplicantName
            // 
            this.textProjectApplicantName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textProjectApplicantName.Location = new System.Drawing.Point(164, 55);
            this.textProjectApplicantName.Name = "textProjectApplicantName";
            this.textProjectApplicantName.Size = new System.Drawing.Size(159, 20);
            this.textProjectApplicantName.TabIndex = 7;
            // 
            // label59
            // 
            this.label59.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.label59.AutoSize = true;
            this.label59.Location = new System.Drawing.Point(4, 88);
            this.label59.Name = "label59";
            this.label59.Size = new System.Drawing.Size(113, 39);
            this.label59.TabIndex = 8;
            this.label59.Text = "Дата  согласования проекта сетевой организацией:";
            // 
            // label61
            // 
            this.label61.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.label61.AutoSize = true;
            this.label61.Location = new System.Drawing.Point(164, 95);
            this.label61.Name = "label61";
            this.label61.Size = new System.Drawing.Size(158, 26);
            this.label61.TabIndex = 10;
            this.label61.Text = "Дата выдачи согласованного проекта Заявителю:";
            // 
            // label62
            // 
            this.label62.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.label62.AutoSize = true;
            this.label62.Location = new System.Drawing.Point(330, 101);
            this.label62.Name = "label62";
            this.label62.Size = new System.Drawing.Size(157, 13);
            this.label62.TabIndex = 11;
            this.label62.Text = "Дата отказа в согласовании:";
            // 
            // cbNotAgreement
            // 
            this.cbNotAgreement.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cbNotAgreement.FormattingEnabled = true;
            this.cbNotAgreement.Location = new System.Drawing.Point(494, 141);
            this.cbNotAgreement.Name = "cbNotAgreement";
            this.cbNotAgreement.Size = new System.Drawing.Size(143, 21);
            this.cbNotAgreement.TabIndex = 13;
            // 
            // btnApplication
            // 
            this.btnApplication.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnApplication.Location = new System.Drawing.Point(516, 463);
            this.btnApplication.Name = "btnApplication";
            this.btnApplication.Size = new System.Drawing.Size(156, 24);
            this.btnApplication.TabIndex = 0;
            this.btnApplication.Text = "Контроль выполнения";
            this.btnApplication.UseVisualStyleBackColor = true;
            this.btnApplication.Click += new System.EventHandler(this.btnApplication_Click);
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.HeaderText = "ColumnID";
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.Visible = false;
            this.dataGridViewTextBoxColumn3.Width = 78;
            // 
            // dataGridViewTextBoxColumn4
            // 
            this.dataGridViewTextBoxColumn4.HeaderText = "Объект электроснабжения";
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            this.dataGridViewTextBoxColumn4.Width = 155;
            // 
            // tableLayoutPanel9
            // 
            this.tableLayoutPanel9.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel9.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Inset;
            this.tableLayoutPanel9.ColumnCount = 4;
            this.tableLayoutPanel9.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 43.1853F));
            this.tableLayoutPanel9.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 23.7366F));
            this.tableLayoutPanel9.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 24.65544F));
            this.tableLayoutPanel9.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 7.829178F));
            this.tableLayoutPanel9.Controls.Add(this.label25, 1, 0);
            this.tableLayoutPanel9.Controls.Add(this.label26, 0, 0);
            this.tableLayoutPanel9.Controls.Add(this.label27, 2, 0);
            this.tableLayoutPanel9.Controls.Add(this.btnConnection, 3, 0);
            this.tableLayoutPanel9.Controls.Add(this.dtpConnectionStart, 1, 1);
            this.tableLayoutPanel9.Controls.Add(this.dtpConnectionEnd, 1, 1);
            this.tableLayoutPanel9.Controls.Add(this.textConectionExecutor, 0, 1);
            this.tableLayoutPanel9.Location = new System.Drawing.Point(6, 19);
            this.tableLayoutPanel9.Name = "tableLayoutPanel9";
            this.tableLayoutPanel9.RowCount = 2;
            this.tableLayoutPanel9.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel9.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.tableLayoutPanel9.Size = new System.Drawing.Size(655, 67);
            this.tableLayoutPanel9.TabIndex = 0;
            // 
            // label25
            // 
            this.label25.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(287, 8);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(137, 13);
            this.label25.TabIndex = 1;
            this.label25.Text = "Дата  подачи  заявления:";
            // 
            // label26
            // 
            this.label26.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(5, 8);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(77, 13);
            this.label26.TabIndex = 0;
            this.label26.Text = "Исполнитель:";
            // 
            // label27
            // 
            this.label27.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(443, 8);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(102, 13);
            this.label27.TabIndex = 8;
            this.label27.Text = "Дата  исполнения:";
            // 
            // btnConnection
            // 
            this.btnConnection.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.btnConnection.Location = new System.Drawing.Point(604, 22);
            this.btnConnection.Name = "btnConnection";
            this.tableLayoutPanel9.SetRowSpan(this.btnConnection, 2);
            this.btnConnection.Size = new System.Drawing.Size(46, 23);
            this.btnConnection.TabIndex = 7;
            this.btnConnection.Text = "Бланк";
            this.btnConnection.UseVisualStyleBackColor = true;
            // 
            // dtpConnectionStart
            // 
            this.dtpConnectionStart.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.dtpConnectionStart.Checked = false;
            this.dtpConnectionStart.Location = new System.Drawing.Point(287, 37);
            this.dtpConnectionStart.Name = "dtpConnectionStart";
            this.dtpConnectionStart.ShowCheckBox = true;
            this.dtpConnectionStart.Size = new System.Drawing.Size(148, 20);
            this.dtpConnectionStart.TabIndex = 9;
            // 
            // dtpConnectionEnd
            // 
            this.dtpConnectionEnd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.dtpConnectionEnd.Checked = false;
            this.dtpConnectionEnd.Location = new System.Drawing.Point(443, 37);
            this.dtpConnectionEnd.Name = "dtpConnectionEnd";
            this.dtpConnectionEnd.ShowCheckBox = true;
            this.dtpConnectionEnd.Size = new System.Drawing.Size(153, 20);
            this.dtpConnectionEnd.TabIndex = 6;
            // 
            // textConectionExecutor
            // 
            this.textConectionExecutor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textConectionExecutor.Location = new System.Drawing.Point(5, 37);
            this.textConectionExecutor.Name = "textConectionExecutor";
            this.textConectionExecutor.Size = new System.Drawing.Size(274, 20);
            this.textConectionExecutor.TabIndex = 3;
            // 
            // executorCtrProject
            // 
            this.executorCtrProject.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.executorCtrProject.Employee = null;
            this.executorCtrProject.Location = new System.Drawing.Point(106, 494);
            this.executorCtrProject.Name = "executorCtrProject";
            this.executorCtrProject.Size = new System.Drawing.Size(403, 20);
            this.executorCtrProject.TabIndex = 15;
            // 
            // executorCtrProjectApplicant
            // 
            this.executorCtrProjectApplicant.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.executorCtrProjectApplicant.Employee = null;
            this.executorCtrProjectApplicant.Location = new System.Drawing.Point(106, 494);
            this.executorCtrProjectApplicant.Name = "executorCtrProjectApplicant";
            this.executorCtrProjectApplicant.Size = new System.Drawing.Size(403, 20);
            this.executorCtrProjectApplicant.TabIndex = 16;
            this.executorCtrProjectApplicant.Visible = false;
            // 
            // executorCtrWorks
            // 
            this.executorCtrWorks.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.executorCtrWorks.Employee = null;
            this.executorCtrWorks.Location = new System.Drawing.Point(106, 494);
            this.executorCtrWorks.Name = "executorCtrWorks";
            this.executorCtrWorks.Size = new System.Drawing.Size(403, 20);
            this.executorCtrWorks.TabIndex = 17;
            // 
            // PIRAndSMRForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(684, 519);
            this.Controls.Add(this.executorCtrProjectApplicant);
            this.Controls.Add(this.executorCtrProject);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.btnApplication);
            this.Controls.Add(this.executorCtrWorks);
            this.Icon = global::Lanrinix.InfoPower.TechnologicalConnection.Properties.Resources.ПИР_и_СМР;
            this.DoubleBuffered = true;
            this.MinimumSize = new System.Drawing.Size(500, 527);
            this.Name = "PIRAndSMRForm";
            this.Text = "ПИР и СМР по заявке";
            this.Controls.SetChildIndex(this.executorCtrWorks, 0);
            this.Controls.SetChildIndex(this.btnApplication, 0);
            this.Controls.SetChildIndex(this.tabControl1, 0);
            this.Controls.SetChildIndex(this.executorCtrProject, 0);
            this.Controls.SetChildIndex(this.executorCtrProjectApplicant, 0);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            groupBox15.ResumeLayout(false);
            groupBox15.PerformLayout();
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            panel1.ResumeLayout(false);
            groupBox13.ResumeLayout(false);
            groupBox13.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tpProject.ResumeLayout(false);
            this.panelProject.ResumeLayout(false);
            this.gbTechWatch.ResumeLayout(false);
            this.gbTechWatch.PerformLayout();
            this.tlpTechWatch.ResumeLayout(false);
            this.tlpTechWatch.PerformLayout();
            this.tableLayoutPanel18.ResumeLayout(false);
            this.tableLayoutPanel18.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numProjectSMRCost)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numProjectCost)).EndInit();
            this.tpWorks.ResumeLayout(false);
            this.panelWorks.ResumeLayout(false);
            this.panelWorks.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSMRExecutors)).EndInit();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvWorks)).EndInit();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.tableLayoutPanel11.ResumeLayout(false);
            this.tableLayoutPanel11.PerformLayout();
            this.tpApplicantProject.ResumeLayout(false);
            this.tlpProjectApplicant.ResumeLayout(false);
            this.tlpProjectApplicant.PerformLayout();
            this.tableLayoutPanel9.ResumeLayout(false);
            this.tableLayoutPanel9.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private TabControl tabControl1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private IDictionary<SpecItem, XmlDocument> worksData = new Dictionary<SpecItem, XmlDocument>();
        private TabPage tpProject;
        private TableLayoutPanel tableLayoutPanel2;
        private DateTimePicker dtpEndSMR;
        private DateTimePicker dtpStartSMR;
        private TextBox textContractNumberSMR;
        private Label label6;
        private Label label7;
        private Label label8;
        private Label label9;
        private DateTimePicker dtpProject;
        private TableLayoutPanel tableLayoutPanel9;
        private Label label25;
        private Label label26;
        private Label label27;
        private Button btnConnection;
        private DateTimePicker dtpConnectionStart;
        private DateTimePicker dtpConnectionEnd;
        private TextBox textConectionExecutor;
        private TabPage tpWorks;
        private Label label22;
        private DateTimePicker dtpNeedSMR;
        private DateTimePicker dtpWorksTechWatch;
        private Label label29;
        private TableLayoutPanel tableLayoutPanel11;
        private Label label49;
        private Label label51;
        private Label label50;
        private TextBox textPayReal;
        private TextBox textPay;
        private OrganizationControl orgSMR;
        private SplitContainer splitContainer1;
        private ListBox listWorks;
        private Label label52;
        private DataGridView dgvWorks;
        private DataGridViewTextBoxColumn ColumnName;
        private Lanrinix.Controls.DecimalUpDownColumn ColumnCost1;
        private Lanrinix.Controls.DecimalUpDownColumn ColumnCost2;
        private Lanrinix.Controls.DecimalUpDownColumn ColumnCost3;
        private DataGridViewTextBoxColumn ColumnPIR;
        private DataGridViewTextBoxColumn ColumnAll;
        private DataGridViewTextBoxColumn ColumnDetail;
        private TableLayoutPanel tableLayoutPanel18;
        private Label label53;
        private Label label54;
        private Label label55;
        private DateTimePicker dtpNeedProject;
        private TableLayoutPanel tlpTechWatch;
        private Label label57;
        private Label label60;
        private DateTimePicker dtpProjectTechWatchDate;
        private Label label56;
        private Label label64;
        private Button btnDefSMR;
        private EmployerControl empProject;
        private TabPage tpApplicantProject;
        private TableLayoutPanel tlpProjectApplicant;
        private DateTimePicker dtpProjectApplicantDateNotAgreement;
        private Label label63;
        private DateTimePicker dtpProjectApplicantDateAgreement;
        private DateTimePicker dtpProjectApplicantGiving;
        private Label label3;
        private TextBox textProjectApplicantNumber;
        private Label label5;
        private DateTimePicker dtpProjectApplicantDateReady;
        private Label label4;
        private OrganizationControl orgProject;
        private Label label58;
        private TextBox textProjectApplicantName;
        private Label label59;
        private Label label61;
        private Label label62;
        private ComboBox cbNotAgreement;
        private RadioButton rdProjectApplicantNotNeed;
        private RadioButton rdProjectApplicantNeed;
        private RadioButton radioProjectNotNeed;
        private RadioButton radioProjectNeed;
        private TextBox textProjectNumber;
        private Label label41;
        private Label label42;
        private TextBox textProjectName;
        private Label label46;
        private DateTimePicker dtpProjectGiveTask;
        private DateTimePicker dtpProjectPlan;
        private Label label47;
        private Label label65;
        private Label label48;
        private NumericUpDown numProjectSMRCost;
        private NumericUpDown numProjectCost;
        private Panel panelProject;
        private GroupBox gbTechWatch;
        private RadioButton radioProjectWatchNotNeed;
        private RadioButton radioProjectWatchNeed;
        private Label label66;
        private DateTimePicker dtpProjectTechWatchGive;
        private ExecutorControl executorCtrProject;
        private ExecutorControl executorCtrProjectApplicant;
        private Panel panelWorks;
        private RadioButton radioWorksNotNeed;
        private RadioButton radioWorksNeed;
        private Label label67;
        private DateTimePicker dtpPlanSMR;
        private TableLayoutPanel tableLayoutPanel3;
        private Label label68;
        private TextBox textFactMaterialCost;
        private TextBox textFactAllCost;
        private TextBox textProjectMechCost;
        private TextBox textProjectMaterialCost;
        private TextBox textProjectAllCost;
        private TextBox textPlanMechCost;
        private TextBox textPlanMaterialCost;
        private Label label74;
        private Label label73;
        private Label label69;
        private Label label70;
        private Label label71;
        private TextBox textPlanAllCost;
        private TextBox textFactMechCost;
        private Label label72;
        private DataGridViewH dgvSMRExecutors;
        private Button btnRemoveSMRExecutor;
        private Button btnAddSMRExecutor;
        private ExecutorControl executorCtrWorks;
        private Button btnApplication;
        private AttachControl2 attachProject;
        private AttachControl2 attachTechWatch;
        private TextBox textProjectTechWatchNumber;
        private Label label1;
    }
}
