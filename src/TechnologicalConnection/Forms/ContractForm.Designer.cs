using System;
using System.Windows.Forms;
using Lanrinix.Controls;
using Lanrinix.InfoPower.TechnologicalConnection.Controls;
namespace Lanrinix.InfoPower.TechnologicalConnection.Forms
{
    partial class ContractForm
    {
        /// <summary> 
        /// Обязательная переменная конструктора.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private TabControl tabControl1;
        private TabPage tabCommon;
        private Button btnSaveEdit;
        private Button btnOpenContract;
        private Button btnSaveContract;
        private TextBox txtTCContractNumber;
        private Label label36;
        private DateTimePicker dtpConclusionDate;
        private Label label40;
        private TabPage tabPay;
        private ToolTip toolTip1;
        private TextBox textPaySum;
        private Label label1;
        private DataGridViewH dgvTCContractOutgoings;
        private NumericUpDown numRubly;
        private NumericUpDown numCent;
        private Label label37;
        private Label label38;
        private Label label39;
        private DateTimePicker dateTimePicker2;
        private DateTimePicker dateTimePicker1;
        private Label label3;
        private Label label2;
        private Button btnDeleteContractText;
        private NumericUpDown numCompanyPercent;
        private Label label7;
        private TextBox textCompanyPart;
        private Label label8;
        private TableLayoutPanel tableLayoutPanel1;
        private TableLayoutPanel tableLayoutPanel2;
        private ExecutorControl2 executorControl;
        private ComboBox comboTariff;
        private Label label4;
        private TabPage tabPage1;
        private CheckGroup groupAdditionalContract;
        private RadioButton rbChange;
        private RadioButton rbAddon;
        private TableLayoutPanel tableLayoutPanel3;
        private Label label9;
        private Label label6;
        private Label label5;
        private NumericUpDown numAdditionalCost;
        private DateTimePicker dtpSigningApplicant1;
        private DateTimePicker dtpSigningCompany1;
        private CheckGroup checkCoordination;
        private TableLayoutPanel tableLayoutPanel5;
        private DateTimePicker dtpCoordinationApplicantSign;
        private DateTimePicker dtpCoordinationCompanySign;
        private Label label10;
        private Label label13;
        private CheckGroup checkDiscord;
        private TableLayoutPanel tableLayoutPanel4;
        private DateTimePicker dtpDiscordApplicantSign;
        private DateTimePicker dtpDiscordCompanySign;
        private Label label11;
        private Label label12;

        /// <summary> 
        /// Освободить все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Код, автоматически созданный конструктором форм

        /// <summary> 
        /// Требуемый метод для поддержки конструктора — не изменяйте 
        /// содержимое этого метода с помощью редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            tabControl1 = new TabControl();
            tabCommon = new TabPage();
            executorControl = new ExecutorControl2();
            btnDeleteContractText = new Button();
            dateTimePicker2 = new DateTimePicker();
            dateTimePicker1 = new DateTimePicker();
            label3 = new Label();
            label2 = new Label();
            btnSaveEdit = new Button();
            btnOpenContract = new Button();
            label36 = new Label();
            btnSaveContract = new Button();
            label40 = new Label();
            txtTCContractNumber = new TextBox();
            dtpConclusionDate = new DateTimePicker();
            tabPay = new TabPage();
            comboTariff = new ComboBox();
            label4 = new Label();
            tableLayoutPanel2 = new TableLayoutPanel();
            label8 = new Label();
            textCompanyPart = new TextBox();
            label1 = new Label();
            textPaySum = new TextBox();
            tableLayoutPanel1 = new TableLayoutPanel();
            label39 = new Label();
            numRubly = new NumericUpDown();
            label38 = new Label();
            numCompanyPercent = new NumericUpDown();
            numCent = new NumericUpDown();
            label7 = new Label();
            label37 = new Label();
            dgvTCContractOutgoings = new DataGridViewH();
            tabPage1 = new TabPage();
            checkCoordination = new CheckGroup();
            tableLayoutPanel5 = new TableLayoutPanel();
            dtpCoordinationApplicantSign = new DateTimePicker();
            dtpCoordinationCompanySign = new DateTimePicker();
            label10 = new Label();
            label13 = new Label();
            checkDiscord = new CheckGroup();
            tableLayoutPanel4 = new TableLayoutPanel();
            dtpDiscordApplicantSign = new DateTimePicker();
            dtpDiscordCompanySign = new DateTimePicker();
            label11 = new Label();
            label12 = new Label();
            groupAdditionalContract = new CheckGroup();
            rbAddon = new RadioButton();
            tableLayoutPanel3 = new TableLayoutPanel();
            numAdditionalCost = new NumericUpDown();
            dtpSigningApplicant1 = new DateTimePicker();
            dtpSigningCompany1 = new DateTimePicker();
            label9 = new Label();
            label6 = new Label();
            label5 = new Label();
            rbChange = new RadioButton();
            toolTip1 = new System.Windows.Forms.ToolTip(components);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            tabControl1.SuspendLayout();
            tabCommon.SuspendLayout();
            tabPay.SuspendLayout();
            tableLayoutPanel2.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(numRubly)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(numCompanyPercent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(numCent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dgvTCContractOutgoings)).BeginInit();
            tabPage1.SuspendLayout();
            checkCoordination.SuspendLayout();
            tableLayoutPanel5.SuspendLayout();
            checkDiscord.SuspendLayout();
            tableLayoutPanel4.SuspendLayout();
            groupAdditionalContract.SuspendLayout();
            tableLayoutPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(numAdditionalCost)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            tabControl1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            tabControl1.Controls.Add(tabCommon);
            tabControl1.Controls.Add(tabPay);
            tabControl1.Controls.Add(tabPage1);
            tabControl1.Location = new System.Drawing.Point(-2, 2);
            tabControl1.Name = "tabControl1";
            tabControl1.SelectedIndex = 0;
            tabControl1.Size = new System.Drawing.Size(461, 293);
            tabControl1.TabIndex = 13;
            // 
            // tabCommon
            // 
            tabCommon.Controls.Add(executorControl);
            tabCommon.Controls.Add(btnDeleteContractText);
            tabCommon.Controls.Add(dateTimePicker2);
            tabCommon.Controls.Add(dateTimePicker1);
            tabCommon.Controls.Add(label3);
            tabCommon.Controls.Add(label2);
            tabCommon.Controls.Add(btnSaveEdit);
            tabCommon.Controls.Add(btnOpenContract);
            tabCommon.Controls.Add(label36);
            tabCommon.Controls.Add(btnSaveContract);
            tabCommon.Controls.Add(label40);
            tabCommon.Controls.Add(txtTCContractNumber);
            tabCommon.Controls.Add(dtpConclusionDate);
            tabCommon.Location = new System.Drawing.Point(4, 22);
            tabCommon.Name = "tabCommon";
            tabCommon.Padding = new Padding(3);
            tabCommon.Size = new System.Drawing.Size(453, 267);
            tabCommon.TabIndex = 0;
            tabCommon.Text = "Общие данные";
            tabCommon.UseVisualStyleBackColor = true;
            tabCommon.MouseMove += new System.Windows.Forms.MouseEventHandler(this.tabCommon_MouseMove);
            // 
            // executorControl
            // 
            executorControl.Employee = null;
            executorControl.Location = new System.Drawing.Point(10, 146);
            executorControl.Name = "executorControl";
            executorControl.Size = new System.Drawing.Size(435, 115);
            executorControl.TabIndex = 34;
            // 
            // btnDeleteContractText
            // 
            btnDeleteContractText.Enabled = false;
            btnDeleteContractText.Location = new System.Drawing.Point(6, 120);
            btnDeleteContractText.Name = "btnDeleteContractText";
            btnDeleteContractText.Size = new System.Drawing.Size(226, 23);
            btnDeleteContractText.TabIndex = 33;
            btnDeleteContractText.Text = "Удалить текст договора";
            btnDeleteContractText.UseVisualStyleBackColor = true;
            btnDeleteContractText.Click += new EventHandler(btnDeleteContractText_Click);
            // 
            // dateTimePicker2
            // 
            dateTimePicker2.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            dateTimePicker2.CausesValidation = false;
            dateTimePicker2.Checked = false;
            dateTimePicker2.Location = new System.Drawing.Point(243, 72);
            dateTimePicker2.Name = "dateTimePicker2";
            dateTimePicker2.ShowCheckBox = true;
            dateTimePicker2.Size = new System.Drawing.Size(202, 20);
            dateTimePicker2.TabIndex = 3;
            dateTimePicker2.Tag = "dtpSigningApplicantDate";
            // 
            // dateTimePicker1
            // 
            dateTimePicker1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            dateTimePicker1.CausesValidation = false;
            dateTimePicker1.Checked = false;
            dateTimePicker1.Location = new System.Drawing.Point(243, 50);
            dateTimePicker1.Name = "dateTimePicker1";
            dateTimePicker1.ShowCheckBox = true;
            dateTimePicker1.Size = new System.Drawing.Size(202, 20);
            dateTimePicker1.TabIndex = 2;
            dateTimePicker1.Tag = "dtpSigningCompanyDate";
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(6, 78);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(163, 13);
            label3.TabIndex = 32;
            label3.Text = "Дата подписания заявителем:";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(6, 56);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(217, 13);
            label2.TabIndex = 31;
            label2.Text = "Дата подписания сетевой организацией:";
            // 
            // btnSaveEdit
            // 
            btnSaveEdit.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            btnSaveEdit.Enabled = false;
            btnSaveEdit.Location = new System.Drawing.Point(243, 120);
            btnSaveEdit.Name = "btnSaveEdit";
            btnSaveEdit.Size = new System.Drawing.Size(202, 23);
            btnSaveEdit.TabIndex = 6;
            btnSaveEdit.Text = "Сохранить измененый договор";
            btnSaveEdit.UseVisualStyleBackColor = true;
            btnSaveEdit.Click += new EventHandler(btnSaveEdit_Click);
            // 
            // btnOpenContract
            // 
            btnOpenContract.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            btnOpenContract.Enabled = false;
            btnOpenContract.Location = new System.Drawing.Point(243, 95);
            btnOpenContract.Name = "btnOpenContract";
            btnOpenContract.Size = new System.Drawing.Size(202, 23);
            btnOpenContract.TabIndex = 5;
            btnOpenContract.Text = "Открыть договор";
            btnOpenContract.UseVisualStyleBackColor = true;
            btnOpenContract.Click += new EventHandler(btnOpenContract_Click);
            // 
            // label36
            // 
            label36.AutoSize = true;
            label36.Location = new System.Drawing.Point(6, 9);
            label36.Name = "label36";
            label36.Size = new System.Drawing.Size(94, 13);
            label36.TabIndex = 27;
            label36.Text = "Номер договора:";
            // 
            // btnSaveContract
            // 
            btnSaveContract.Location = new System.Drawing.Point(6, 95);
            btnSaveContract.Name = "btnSaveContract";
            btnSaveContract.Size = new System.Drawing.Size(226, 23);
            btnSaveContract.TabIndex = 4;
            btnSaveContract.Text = strCreateContractText;
            btnSaveContract.UseVisualStyleBackColor = true;
            btnSaveContract.Click += new EventHandler(btnSaveContract_Click);
            // 
            // label40
            // 
            label40.AutoSize = true;
            label40.Location = new System.Drawing.Point(6, 34);
            label40.Name = "label40";
            label40.Size = new System.Drawing.Size(100, 13);
            label40.TabIndex = 20;
            label40.Text = "Дата заключения:";
            // 
            // txtTCContractNumber
            // 
            txtTCContractNumber.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            txtTCContractNumber.Location = new System.Drawing.Point(106, 6);
            txtTCContractNumber.MaxLength = 50;
            txtTCContractNumber.Name = "txtTCContractNumber";
            txtTCContractNumber.Size = new System.Drawing.Size(339, 20);
            txtTCContractNumber.TabIndex = 0;
            txtTCContractNumber.Tag = "";
            // 
            // dtpConclusionDate
            // 
            dtpConclusionDate.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            dtpConclusionDate.CausesValidation = false;
            dtpConclusionDate.Location = new System.Drawing.Point(243, 28);
            dtpConclusionDate.Name = "dtpConclusionDate";
            dtpConclusionDate.ShowCheckBox = true;
            dtpConclusionDate.Size = new System.Drawing.Size(202, 20);
            dtpConclusionDate.TabIndex = 1;
            dtpConclusionDate.Tag = "";
            // 
            // tabPay
            // 
            tabPay.Controls.Add(comboTariff);
            tabPay.Controls.Add(label4);
            tabPay.Controls.Add(tableLayoutPanel2);
            tabPay.Controls.Add(tableLayoutPanel1);
            tabPay.Controls.Add(dgvTCContractOutgoings);
            tabPay.Location = new System.Drawing.Point(4, 22);
            tabPay.Name = "tabPay";
            tabPay.Padding = new Padding(3);
            tabPay.Size = new System.Drawing.Size(453, 267);
            tabPay.TabIndex = 1;
            tabPay.Text = "Платежи";
            tabPay.UseVisualStyleBackColor = true;
            // 
            // comboTariff
            // 
            comboTariff.DropDownStyle = ComboBoxStyle.DropDownList;
            comboTariff.FormattingEnabled = true;
            comboTariff.Location = new System.Drawing.Point(171, 6);
            comboTariff.Name = "comboTariff";
            comboTariff.Size = new System.Drawing.Size(204, 21);
            comboTariff.TabIndex = 40;
            comboTariff.SelectedIndexChanged += new EventHandler(comboTariff_SelectedIndexChanged);
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new System.Drawing.Point(10, 9);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(155, 13);
            label4.TabIndex = 39;
            label4.Text = "Тариф на техприсоединение:";
            // 
            // tableLayoutPanel2
            // 
            tableLayoutPanel2.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            tableLayoutPanel2.ColumnCount = 4;
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanel2.Controls.Add(label8, 0, 0);
            tableLayoutPanel2.Controls.Add(textCompanyPart, 1, 0);
            tableLayoutPanel2.Controls.Add(label1, 2, 0);
            tableLayoutPanel2.Controls.Add(textPaySum, 3, 0);
            tableLayoutPanel2.Location = new System.Drawing.Point(6, 236);
            tableLayoutPanel2.Name = "tableLayoutPanel2";
            tableLayoutPanel2.RowCount = 1;
            tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel2.Size = new System.Drawing.Size(441, 28);
            tableLayoutPanel2.TabIndex = 38;
            // 
            // label8
            // 
            label8.Anchor = AnchorStyles.Left;
            label8.AutoSize = true;
            label8.Location = new System.Drawing.Point(3, 7);
            label8.Name = "label8";
            label8.Size = new System.Drawing.Size(137, 13);
            label8.TabIndex = 36;
            label8.Text = "Итого сетевой компании:";
            // 
            // textCompanyPart
            // 
            textCompanyPart.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            textCompanyPart.Location = new System.Drawing.Point(146, 4);
            textCompanyPart.Name = "textCompanyPart";
            textCompanyPart.ReadOnly = true;
            textCompanyPart.Size = new System.Drawing.Size(82, 20);
            textCompanyPart.TabIndex = 35;
            // 
            // label1
            // 
            label1.Anchor = AnchorStyles.Left;
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(234, 7);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(116, 13);
            label1.TabIndex = 32;
            label1.Text = "Итого оплачено, руб.:";
            // 
            // textPaySum
            // 
            textPaySum.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            textPaySum.Location = new System.Drawing.Point(356, 4);
            textPaySum.Name = "textPaySum";
            textPaySum.ReadOnly = true;
            textPaySum.Size = new System.Drawing.Size(82, 20);
            textPaySum.TabIndex = 3;
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            tableLayoutPanel1.ColumnCount = 7;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel1.Controls.Add(label39, 0, 0);
            tableLayoutPanel1.Controls.Add(numRubly, 1, 0);
            tableLayoutPanel1.Controls.Add(label38, 2, 0);
            tableLayoutPanel1.Controls.Add(numCompanyPercent, 6, 0);
            tableLayoutPanel1.Controls.Add(numCent, 3, 0);
            tableLayoutPanel1.Controls.Add(label7, 5, 0);
            tableLayoutPanel1.Controls.Add(label37, 4, 0);
            tableLayoutPanel1.Location = new System.Drawing.Point(6, 33);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 1;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.Size = new System.Drawing.Size(441, 26);
            tableLayoutPanel1.TabIndex = 37;
            // 
            // label39
            // 
            label39.Anchor = AnchorStyles.Left;
            label39.AutoSize = true;
            label39.Location = new System.Drawing.Point(0, 6);
            label39.Margin = new Padding(0);
            label39.Name = "label39";
            label39.Size = new System.Drawing.Size(89, 13);
            label39.TabIndex = 26;
            label39.Text = "Размер оплаты:";
            // 
            // numRubly
            // 
            numRubly.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            numRubly.Location = new System.Drawing.Point(92, 3);
            numRubly.Maximum = new decimal(new int[] {
            1316134912,
            2328,
            0,
            0});
            numRubly.Name = "numRubly";
            numRubly.Size = new System.Drawing.Size(91, 20);
            numRubly.TabIndex = 0;
            numRubly.TextAlign = HorizontalAlignment.Right;            
            numRubly.ValueChanged += new EventHandler(numRubly_ValueChanged);
            // 
            // label38
            // 
            label38.Anchor = AnchorStyles.Left;
            label38.AutoSize = true;
            label38.Location = new System.Drawing.Point(186, 6);
            label38.Margin = new Padding(0);
            label38.Name = "label38";            
            label38.Size = new System.Drawing.Size(30, 13);
            label38.TabIndex = 27;
            label38.Text = "руб.,";
            // 
            // numCompanyPercent
            // 
            numCompanyPercent.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            numCompanyPercent.Location = new System.Drawing.Point(405, 3);
            numCompanyPercent.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            numCompanyPercent.Name = "numCompanyPercent";
            numCompanyPercent.Size = new System.Drawing.Size(33, 20);
            numCompanyPercent.TabIndex = 34;
            numCompanyPercent.TextAlign = HorizontalAlignment.Right;           
            // 
            // numCent
            // 
            numCent.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            numCent.Location = new System.Drawing.Point(219, 3);
            numCent.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            numCent.Name = "numCent";
            numCent.Size = new System.Drawing.Size(33, 20);
            numCent.TabIndex = 1;
            numCent.TextAlign = HorizontalAlignment.Right;            
            // 
            // label7
            // 
            label7.Anchor = AnchorStyles.Left;
            label7.AutoSize = true;
            label7.Location = new System.Drawing.Point(283, 6);
            label7.Margin = new Padding(0);
            label7.Name = "label7";
            label7.Size = new System.Drawing.Size(119, 13);
            label7.TabIndex = 33;
            label7.Text = "Сетевой компании(%):";
            // 
            // label37
            // 
            label37.Anchor = AnchorStyles.Left;
            label37.AutoSize = true;
            label37.Location = new System.Drawing.Point(255, 6);
            label37.Margin = new Padding(0);
            label37.Name = "label37";
            label37.Size = new System.Drawing.Size(28, 13);
            label37.TabIndex = 28;
            label37.Text = "коп.";            
            // 
            // dgvTCContractOutgoings
            // 
            dgvTCContractOutgoings.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            dgvTCContractOutgoings.Location = new System.Drawing.Point(6, 62);
            dgvTCContractOutgoings.Name = "dgvTCContractOutgoings";
            dgvTCContractOutgoings.Size = new System.Drawing.Size(441, 175);
            dgvTCContractOutgoings.TabIndex = 2;
            dgvTCContractOutgoings.CellEndEdit += new DataGridViewCellEventHandler(dgvTCContractOutgoings_CellEndEdit);
            // 
            // tabPage1
            // 
            tabPage1.Controls.Add(checkCoordination);
            tabPage1.Controls.Add(checkDiscord);
            tabPage1.Controls.Add(groupAdditionalContract);
            tabPage1.Location = new System.Drawing.Point(4, 22);
            tabPage1.Name = "tabPage1";
            tabPage1.Padding = new Padding(3);
            tabPage1.Size = new System.Drawing.Size(453, 267);
            tabPage1.TabIndex = 2;
            tabPage1.Text = "Дополнительные документы.";
            tabPage1.UseVisualStyleBackColor = true;
            // 
            // checkCoordination
            // 
            checkCoordination.Checked = false;
            checkCoordination.CheckState = CheckState.Unchecked;
            checkCoordination.Controls.Add(tableLayoutPanel5);
            checkCoordination.Dock = DockStyle.Top;
            checkCoordination.Location = new System.Drawing.Point(3, 189);
            checkCoordination.Name = "checkCoordination";
            checkCoordination.Size = new System.Drawing.Size(447, 78);
            checkCoordination.TabIndex = 2;
            checkCoordination.TabStop = false;
            checkCoordination.Text = "Протокол согласования разногласий";
            checkCoordination.ThreeState = false;
            // 
            // tableLayoutPanel5
            // 
            tableLayoutPanel5.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            tableLayoutPanel5.ColumnCount = 2;
            tableLayoutPanel5.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33333F));
            tableLayoutPanel5.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33333F));
            tableLayoutPanel5.Controls.Add(dtpCoordinationApplicantSign, 1, 1);
            tableLayoutPanel5.Controls.Add(dtpCoordinationCompanySign, 0, 1);
            tableLayoutPanel5.Controls.Add(label10, 1, 0);
            tableLayoutPanel5.Controls.Add(label13, 0, 0);
            tableLayoutPanel5.Location = new System.Drawing.Point(6, 19);
            tableLayoutPanel5.Name = "tableLayoutPanel5";
            tableLayoutPanel5.RowCount = 2;
            tableLayoutPanel5.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            tableLayoutPanel5.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            tableLayoutPanel5.Size = new System.Drawing.Size(435, 53);
            tableLayoutPanel5.TabIndex = 4;
            // 
            // dtpCoordinationApplicantSign
            // 
            dtpCoordinationApplicantSign.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            dtpCoordinationApplicantSign.CausesValidation = false;
            dtpCoordinationApplicantSign.Checked = false;
            dtpCoordinationApplicantSign.Location = new System.Drawing.Point(220, 29);
            dtpCoordinationApplicantSign.Name = "dtpCoordinationApplicantSign";
            dtpCoordinationApplicantSign.ShowCheckBox = true;
            dtpCoordinationApplicantSign.Size = new System.Drawing.Size(212, 20);
            dtpCoordinationApplicantSign.TabIndex = 4;
            dtpCoordinationApplicantSign.Tag = "";
            // 
            // dtpCoordinationCompanySign
            // 
            dtpCoordinationCompanySign.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            dtpCoordinationCompanySign.CausesValidation = false;
            dtpCoordinationCompanySign.Checked = false;
            dtpCoordinationCompanySign.Location = new System.Drawing.Point(3, 29);
            dtpCoordinationCompanySign.Name = "dtpCoordinationCompanySign";
            dtpCoordinationCompanySign.ShowCheckBox = true;
            dtpCoordinationCompanySign.Size = new System.Drawing.Size(211, 20);
            dtpCoordinationCompanySign.TabIndex = 3;
            dtpCoordinationCompanySign.Tag = "";
            // 
            // label10
            // 
            label10.Anchor = AnchorStyles.Left;
            label10.AutoSize = true;
            label10.Location = new System.Drawing.Point(220, 6);
            label10.Name = "label10";
            label10.Size = new System.Drawing.Size(130, 13);
            label10.TabIndex = 1;
            label10.Text = "Подписано заявителем:";
            // 
            // label13
            // 
            label13.Anchor = AnchorStyles.Left;
            label13.AutoSize = true;
            label13.Location = new System.Drawing.Point(3, 6);
            label13.Name = "label13";
            label13.Size = new System.Drawing.Size(184, 13);
            label13.TabIndex = 0;
            label13.Text = "Подписано сетевой организацией:";
            // 
            // checkDiscord
            // 
            checkDiscord.Checked = false;
            checkDiscord.CheckState = CheckState.Unchecked;
            checkDiscord.Controls.Add(tableLayoutPanel4);
            checkDiscord.Dock = DockStyle.Top;
            checkDiscord.Location = new System.Drawing.Point(3, 111);
            checkDiscord.Name = "checkDiscord";
            checkDiscord.Size = new System.Drawing.Size(447, 78);
            checkDiscord.TabIndex = 1;
            checkDiscord.TabStop = false;
            checkDiscord.Text = "Протокол разногласий";
            checkDiscord.ThreeState = false;
            // 
            // tableLayoutPanel4
            // 
            tableLayoutPanel4.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            tableLayoutPanel4.ColumnCount = 2;
            tableLayoutPanel4.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33333F));
            tableLayoutPanel4.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33333F));
            tableLayoutPanel4.Controls.Add(dtpDiscordApplicantSign, 1, 1);
            tableLayoutPanel4.Controls.Add(dtpDiscordCompanySign, 0, 1);
            tableLayoutPanel4.Controls.Add(label11, 1, 0);
            tableLayoutPanel4.Controls.Add(label12, 0, 0);
            tableLayoutPanel4.Location = new System.Drawing.Point(6, 19);
            tableLayoutPanel4.Name = "tableLayoutPanel4";
            tableLayoutPanel4.RowCount = 2;
            tableLayoutPanel4.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            tableLayoutPanel4.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            tableLayoutPanel4.Size = new System.Drawing.Size(435, 53);
            tableLayoutPanel4.TabIndex = 4;
            // 
            // dtpDiscordApplicantSign
            // 
            dtpDiscordApplicantSign.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            dtpDiscordApplicantSign.CausesValidation = false;
            dtpDiscordApplicantSign.Checked = false;
            dtpDiscordApplicantSign.Location = new System.Drawing.Point(220, 29);
            dtpDiscordApplicantSign.Name = "dtpDiscordApplicantSign";
            dtpDiscordApplicantSign.ShowCheckBox = true;
            dtpDiscordApplicantSign.Size = new System.Drawing.Size(212, 20);
            dtpDiscordApplicantSign.TabIndex = 4;
            dtpDiscordApplicantSign.Tag = "";
            // 
            // dtpDiscordCompanySign
            // 
            dtpDiscordCompanySign.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            dtpDiscordCompanySign.CausesValidation = false;
            dtpDiscordCompanySign.Checked = false;
            dtpDiscordCompanySign.Location = new System.Drawing.Point(3, 29);
            dtpDiscordCompanySign.Name = "dtpDiscordCompanySign";
            dtpDiscordCompanySign.ShowCheckBox = true;
            dtpDiscordCompanySign.Size = new System.Drawing.Size(211, 20);
            dtpDiscordCompanySign.TabIndex = 3;
            dtpDiscordCompanySign.Tag = "";
            // 
            // label11
            // 
            label11.Anchor = AnchorStyles.Left;
            label11.AutoSize = true;
            label11.Location = new System.Drawing.Point(220, 6);
            label11.Name = "label11";
            label11.Size = new System.Drawing.Size(130, 13);
            label11.TabIndex = 1;
            label11.Text = "Подписано заявителем:";
            // 
            // label12
            // 
            label12.Anchor = AnchorStyles.Left;
            label12.AutoSize = true;
            label12.Location = new System.Drawing.Point(3, 6);
            label12.Name = "label12";
            label12.Size = new System.Drawing.Size(184, 13);
            label12.TabIndex = 0;
            label12.Text = "Подписано сетевой организацией:";
            // 
            // groupAdditionalContract
            // 
            groupAdditionalContract.Checked = false;
            groupAdditionalContract.CheckState = CheckState.Unchecked;
            groupAdditionalContract.Controls.Add(rbAddon);
            groupAdditionalContract.Controls.Add(tableLayoutPanel3);
            groupAdditionalContract.Controls.Add(rbChange);
            groupAdditionalContract.Dock = DockStyle.Top;
            groupAdditionalContract.Location = new System.Drawing.Point(3, 3);
            groupAdditionalContract.Name = "groupAdditionalContract";
            groupAdditionalContract.Size = new System.Drawing.Size(447, 108);
            groupAdditionalContract.TabIndex = 0;
            groupAdditionalContract.TabStop = false;
            groupAdditionalContract.Text = "Дополнительное соглашение";
            groupAdditionalContract.ThreeState = false;
            groupAdditionalContract.CheckStateChanged += new EventHandler(groupAdditionalContract_CheckStateChanged);
            // 
            // rbAddon
            // 
            rbAddon.AutoSize = true;
            rbAddon.Location = new System.Drawing.Point(6, 19);
            rbAddon.Name = "rbAddon";
            rbAddon.Size = new System.Drawing.Size(175, 17);
            rbAddon.TabIndex = 1;
            rbAddon.TabStop = true;
            rbAddon.Text = "Дополнительное соглашение";
            rbAddon.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel3
            // 
            tableLayoutPanel3.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            tableLayoutPanel3.ColumnCount = 3;
            tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33333F));
            tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33333F));
            tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33333F));
            tableLayoutPanel3.Controls.Add(numAdditionalCost, 2, 1);
            tableLayoutPanel3.Controls.Add(dtpSigningApplicant1, 1, 1);
            tableLayoutPanel3.Controls.Add(dtpSigningCompany1, 0, 1);
            tableLayoutPanel3.Controls.Add(label9, 2, 0);
            tableLayoutPanel3.Controls.Add(label6, 1, 0);
            tableLayoutPanel3.Controls.Add(label5, 0, 0);
            tableLayoutPanel3.Location = new System.Drawing.Point(6, 42);
            tableLayoutPanel3.Name = "tableLayoutPanel3";
            tableLayoutPanel3.RowCount = 2;
            tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            tableLayoutPanel3.Size = new System.Drawing.Size(435, 60);
            tableLayoutPanel3.TabIndex = 3;
            // 
            // numAdditionalCost
            // 
            numAdditionalCost.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            numAdditionalCost.DecimalPlaces = 2;
            numAdditionalCost.Location = new System.Drawing.Point(293, 35);
            numAdditionalCost.Maximum = new decimal(new int[] {
            1316134912,
            2328,
            0,
            0});
            numAdditionalCost.Name = "numAdditionalCost";
            numAdditionalCost.Size = new System.Drawing.Size(139, 20);
            numAdditionalCost.TabIndex = 5;
            numAdditionalCost.TextAlign = HorizontalAlignment.Right;
            // 
            // dtpSigningApplicant1
            // 
            dtpSigningApplicant1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            dtpSigningApplicant1.CausesValidation = false;
            dtpSigningApplicant1.Checked = false;
            dtpSigningApplicant1.Location = new System.Drawing.Point(148, 33);
            dtpSigningApplicant1.Name = "dtpSigningApplicant1";
            dtpSigningApplicant1.ShowCheckBox = true;
            dtpSigningApplicant1.Size = new System.Drawing.Size(139, 20);
            dtpSigningApplicant1.TabIndex = 4;
            dtpSigningApplicant1.Tag = "";
            // 
            // dtpSigningCompany1
            // 
            dtpSigningCompany1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            dtpSigningCompany1.CausesValidation = false;
            dtpSigningCompany1.Checked = false;
            dtpSigningCompany1.Location = new System.Drawing.Point(3, 33);
            dtpSigningCompany1.Name = "dtpSigningCompany1";
            dtpSigningCompany1.ShowCheckBox = true;
            dtpSigningCompany1.Size = new System.Drawing.Size(139, 20);
            dtpSigningCompany1.TabIndex = 3;
            dtpSigningCompany1.Tag = "";
            // 
            // label9
            // 
            label9.Anchor = AnchorStyles.Left;
            label9.AutoSize = true;
            label9.Location = new System.Drawing.Point(293, 8);
            label9.Name = "label9";
            label9.Size = new System.Drawing.Size(128, 13);
            label9.TabIndex = 2;
            label9.Text = "Дополнительная плата:";
            // 
            // label6
            // 
            label6.Anchor = AnchorStyles.Left;
            label6.AutoSize = true;
            label6.Location = new System.Drawing.Point(148, 8);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(130, 13);
            label6.TabIndex = 1;
            label6.Text = "Подписано заявителем:";
            // 
            // label5
            // 
            label5.Anchor = AnchorStyles.Left;
            label5.AutoSize = true;
            label5.Location = new System.Drawing.Point(3, 2);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(110, 26);
            label5.TabIndex = 0;
            label5.Text = "Подписано сетевой организацией:";
            // 
            // rbChange
            // 
            rbChange.AutoSize = true;
            rbChange.Location = new System.Drawing.Point(189, 19);
            rbChange.Name = "rbChange";
            rbChange.Size = new System.Drawing.Size(175, 17);
            rbChange.TabIndex = 2;
            rbChange.TabStop = true;
            rbChange.Text = "Соглашение о замене сторон";
            rbChange.UseVisualStyleBackColor = true;
            // 
            // toolTip1
            // 
            toolTip1.AutoPopDelay = 5000;
            toolTip1.InitialDelay = 0;
            toolTip1.ReshowDelay = 100;
            // 
            // ContractForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(461, 325);
            this.Controls.Add(tabControl1);
            this.Icon = global::Lanrinix.InfoPower.TechnologicalConnection.Properties.Resources.Договора;
            this.MinimumSize = new System.Drawing.Size(416, 357);
            this.Name = "ContractForm";
            this.Text = "Договор";
            this.FormClosing += new FormClosingEventHandler(ContractForm_FormClosing);
            this.Controls.SetChildIndex(this.tabControl1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            tabControl1.ResumeLayout(false);
            tabCommon.ResumeLayout(false);
            tabCommon.PerformLayout();
            tabPay.ResumeLayout(false);
            tabPay.PerformLayout();
            tableLayoutPanel2.ResumeLayout(false);
            tableLayoutPanel2.PerformLayout();
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(numRubly)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(numCompanyPercent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(numCent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dgvTCContractOutgoings)).EndInit();
            tabPage1.ResumeLayout(false);
            checkCoordination.ResumeLayout(false);
            tableLayoutPanel5.ResumeLayout(false);
            tableLayoutPanel5.PerformLayout();
            checkDiscord.ResumeLayout(false);
            tableLayoutPanel4.ResumeLayout(false);
            tableLayoutPanel4.PerformLayout();
            groupAdditionalContract.ResumeLayout(false);
            groupAdditionalContract.PerformLayout();
            tableLayoutPanel3.ResumeLayout(false);
            tableLayoutPanel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(numAdditionalCost)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
