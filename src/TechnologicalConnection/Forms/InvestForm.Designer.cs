namespace Lanrinix.InfoPower.TechnologicalConnection.Forms {
	partial class InvestForm {
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InvestForm));
			this.imageStrip = new System.Windows.Forms.ImageList(this.components);
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.btnRefresh = new System.Windows.Forms.ToolStripButton();
			this.btnEditDicionary = new System.Windows.Forms.ToolStripButton();
			this.btnPrint = new System.Windows.Forms.ToolStripButton();
			this.btnExcelOut = new System.Windows.Forms.ToolStripButton();
			this.btnSave = new System.Windows.Forms.ToolStripButton();
			this.btnOpenSpec = new System.Windows.Forms.ToolStripButton();
			this.backgroundPrint = new System.ComponentModel.BackgroundWorker();
			this.label1 = new System.Windows.Forms.Label();
			this.treeGridView1 = new System.Windows.Forms.DataGridView();
			this.ColumnName = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColumnTRK = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColumnCost1 = new Lanrinix.Controls.DecimalUpDownColumn();
			this.ColumnCost2 = new Lanrinix.Controls.DecimalUpDownColumn();
			this.ColumnCost3 = new Lanrinix.Controls.DecimalUpDownColumn();
			this.ColumnPIR = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColumnAll = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColumnFormula = new System.Windows.Forms.DataGridViewButtonColumn();
			this.ColumnDetail = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColumnID = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.listWorks = new System.Windows.Forms.ListBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.numericPIR = new System.Windows.Forms.NumericUpDown();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.comboWorkClass = new System.Windows.Forms.ComboBox();
			this.decimalUpDownColumn1 = new Lanrinix.Controls.DecimalUpDownColumn();
			this.decimalUpDownColumn2 = new Lanrinix.Controls.DecimalUpDownColumn();
			this.decimalUpDownColumn3 = new Lanrinix.Controls.DecimalUpDownColumn();
			this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.decimalUpDownColumn4 = new Lanrinix.Controls.DecimalUpDownColumn();
			this.decimalUpDownColumn5 = new Lanrinix.Controls.DecimalUpDownColumn();
			this.decimalUpDownColumn6 = new Lanrinix.Controls.DecimalUpDownColumn();
			this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dataGridViewTextBoxColumn5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dataGridViewTextBoxColumn6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.progressBar = new System.Windows.Forms.ProgressBar();
			this.label6 = new System.Windows.Forms.Label();
			this.textAplicant = new System.Windows.Forms.TextBox();
			this.textParameter = new System.Windows.Forms.TextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.textValue = new System.Windows.Forms.TextBox();
			this.label8 = new System.Windows.Forms.Label();
			this.dtpStart = new System.Windows.Forms.DateTimePicker();
			this.label9 = new System.Windows.Forms.Label();
			this.dtpFinish = new System.Windows.Forms.DateTimePicker();
			this.chbPay = new System.Windows.Forms.CheckBox();
			this.textSpecNumber = new System.Windows.Forms.TextBox();
			this.label10 = new System.Windows.Forms.Label();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
			this.chkSign = new System.Windows.Forms.CheckBox();
			this.toolStrip1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.treeGridView1)).BeginInit();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericPIR)).BeginInit();
			this.tableLayoutPanel1.SuspendLayout();
			this.tableLayoutPanel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// imageStrip
			// 
			this.imageStrip.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageStrip.ImageStream")));
			this.imageStrip.TransparentColor = System.Drawing.Color.Transparent;
			this.imageStrip.Images.SetKeyName(0, "PowerObject.ico");
			this.imageStrip.Images.SetKeyName(1, "Work.ico");
			// 
			// toolStrip1
			// 
			this.toolStrip1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.btnRefresh,
			this.btnEditDicionary,
			this.btnPrint,
			this.btnExcelOut,
			this.btnSave,
			this.btnOpenSpec});
			this.toolStrip1.Location = new System.Drawing.Point(0, 664);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Size = new System.Drawing.Size(1188, 25);
			this.toolStrip1.TabIndex = 2;
			this.toolStrip1.Text = "toolStrip1";
			// 
			// btnRefresh
			// 
			this.btnRefresh.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.btnRefresh.Image = ((System.Drawing.Image)(resources.GetObject("btnRefresh.Image")));
			this.btnRefresh.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnRefresh.Name = "btnRefresh";
			this.btnRefresh.Size = new System.Drawing.Size(65, 22);
			this.btnRefresh.Text = "Обновить";
			this.btnRefresh.TextImageRelation = System.Windows.Forms.TextImageRelation.TextAboveImage;
			this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
			// 
			// btnEditDicionary
			// 
			this.btnEditDicionary.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.btnEditDicionary.Image = ((System.Drawing.Image)(resources.GetObject("btnEditDicionary.Image")));
			this.btnEditDicionary.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnEditDicionary.Name = "btnEditDicionary";
			this.btnEditDicionary.Size = new System.Drawing.Size(160, 22);
			this.btnEditDicionary.Text = "Редактировать справочник";
			this.btnEditDicionary.Click += new System.EventHandler(this.btnEditDicionary_Click);
			// 
			// btnPrint
			// 
			this.btnPrint.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.btnPrint.Image = ((System.Drawing.Image)(resources.GetObject("btnPrint.Image")));
			this.btnPrint.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnPrint.Name = "btnPrint";
			this.btnPrint.Size = new System.Drawing.Size(144, 22);
			this.btnPrint.Text = "Напечатать выделенное";
			this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
			// 
			// btnExcelOut
			// 
			this.btnExcelOut.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.btnExcelOut.Image = ((System.Drawing.Image)(resources.GetObject("btnExcelOut.Image")));
			this.btnExcelOut.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnExcelOut.Name = "btnExcelOut";
			this.btnExcelOut.Size = new System.Drawing.Size(156, 22);
			this.btnExcelOut.Text = "Инвестпрограмма (Эксел)";
			this.btnExcelOut.Click += new System.EventHandler(this.btnExcelOut_Click);
			// 
			// btnSave
			// 
			this.btnSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.btnSave.Image = ((System.Drawing.Image)(resources.GetObject("btnSave.Image")));
			this.btnSave.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(69, 22);
			this.btnSave.Text = "Сохранить";
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// btnOpenSpec
			// 
			this.btnOpenSpec.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.btnOpenSpec.Image = ((System.Drawing.Image)(resources.GetObject("btnOpenSpec.Image")));
			this.btnOpenSpec.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnOpenSpec.Name = "btnOpenSpec";
			this.btnOpenSpec.Size = new System.Drawing.Size(75, 22);
			this.btnOpenSpec.Text = "Открыть ТУ";
			this.btnOpenSpec.Click += new System.EventHandler(this.btnOpenSpec_Click);
			// 
			// backgroundPrint
			// 
			this.backgroundPrint.WorkerReportsProgress = true;
			this.backgroundPrint.WorkerSupportsCancellation = true;
			this.backgroundPrint.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundPrint_DoWork);
			this.backgroundPrint.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundPrint_RunWorkerCompleted);
			this.backgroundPrint.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundPrint_ProgressChanged);
			// 
			// label1
			// 
			this.label1.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(3, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(55, 13);
			this.label1.TabIndex = 4;
			this.label1.Text = "Работа: с";
			// 
			// treeGridView1
			// 
			this.treeGridView1.AllowUserToAddRows = false;
			this.treeGridView1.AllowUserToDeleteRows = false;
			this.treeGridView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			| System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.treeGridView1.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
			this.treeGridView1.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Sunken;
			this.treeGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.ColumnName,
			this.ColumnTRK,
			this.ColumnCost1,
			this.ColumnCost2,
			this.ColumnCost3,
			this.ColumnPIR,
			this.ColumnAll,
			this.ColumnFormula,
			this.ColumnDetail,
			this.ColumnID});
			this.treeGridView1.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
			this.treeGridView1.Location = new System.Drawing.Point(3, 3);
			this.treeGridView1.Name = "treeGridView1";
			this.treeGridView1.RowHeadersVisible = false;
			this.treeGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.treeGridView1.Size = new System.Drawing.Size(899, 577);
			this.treeGridView1.TabIndex = 1;
			this.treeGridView1.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.treeGridView1_CellMouseClick);
			this.treeGridView1.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.treeGridView1_CellDoubleClick);
			this.treeGridView1.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.treeGridView1_ColumnHeaderMouseClick);
			this.treeGridView1.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.treeGridView1_CellEndEdit);
			this.treeGridView1.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.treeGridView1_CellClick);
			// 
			// ColumnName
			// 
			this.ColumnName.HeaderText = "Номер ТУ";
			this.ColumnName.Name = "ColumnName";
			this.ColumnName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.ColumnName.Width = 65;
			// 
			// ColumnTRK
			// 
			this.ColumnTRK.HeaderText = "ОАО ZALNOVIA ТУ";
			this.ColumnTRK.Name = "ColumnTRK";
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
			// ColumnFormula
			// 
			this.ColumnFormula.HeaderText = "Пересчитать";
			this.ColumnFormula.Name = "ColumnFormula";
			this.ColumnFormula.Text = "по формуле";
			this.ColumnFormula.ToolTipText = "Пересчитать стоимость работы в соответствии с заданными формулами";
			this.ColumnFormula.UseColumnTextForButtonValue = true;
			this.ColumnFormula.Width = 78;
			// 
			// ColumnDetail
			// 
			this.ColumnDetail.HeaderText = "Подробности";
			this.ColumnDetail.Name = "ColumnDetail";
			this.ColumnDetail.ReadOnly = true;
			this.ColumnDetail.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.ColumnDetail.Width = 80;
			// 
			// ColumnID
			// 
			this.ColumnID.HeaderText = "ID";
			this.ColumnID.Name = "ColumnID";
			this.ColumnID.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.ColumnID.Visible = false;
			this.ColumnID.Width = 24;
			// 
			// splitContainer1
			// 
			this.splitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			| System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.splitContainer1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.splitContainer1.Location = new System.Drawing.Point(12, 74);
			this.splitContainer1.Name = "splitContainer1";
			// 
			// splitContainer1.Panel1
			// 
			this.splitContainer1.Panel1.Controls.Add(this.listWorks);
			this.splitContainer1.Panel1.Controls.Add(this.label2);
			// 
			// splitContainer1.Panel2
			// 
			this.splitContainer1.Panel2.Controls.Add(this.treeGridView1);
			this.splitContainer1.Size = new System.Drawing.Size(1176, 587);
			this.splitContainer1.SplitterDistance = 263;
			this.splitContainer1.TabIndex = 5;
			// 
			// listWorks
			// 
			this.listWorks.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			| System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.listWorks.FormattingEnabled = true;
			this.listWorks.Location = new System.Drawing.Point(3, 23);
			this.listWorks.Name = "listWorks";
			this.listWorks.Size = new System.Drawing.Size(253, 563);
			this.listWorks.TabIndex = 1;
			this.listWorks.SelectedIndexChanged += new System.EventHandler(this.listBox1_SelectedIndexChanged);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.label2.Location = new System.Drawing.Point(59, 0);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(106, 20);
			this.label2.TabIndex = 0;
			this.label2.Text = "Типы работ";
			// 
			// label3
			// 
			this.label3.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(768, 6);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(30, 13);
			this.label3.TabIndex = 6;
			this.label3.Text = "Пир:";
			// 
			// numericPIR
			// 
			this.numericPIR.Location = new System.Drawing.Point(804, 3);
			this.numericPIR.Maximum = new decimal(new int[] {
			200,
			0,
			0,
			0});
			this.numericPIR.Name = "numericPIR";
			this.numericPIR.Size = new System.Drawing.Size(41, 20);
			this.numericPIR.TabIndex = 7;
			this.numericPIR.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.numericPIR.Value = new decimal(new int[] {
			18,
			0,
			0,
			0});
			// 
			// label4
			// 
			this.label4.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(851, 6);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(15, 13);
			this.label4.TabIndex = 8;
			this.label4.Text = "%";
			// 
			// label5
			// 
			this.label5.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(3, 6);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(73, 13);
			this.label5.TabIndex = 9;
			this.label5.Text = "Класс работ:";
			// 
			// comboWorkClass
			// 
			this.comboWorkClass.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.comboWorkClass.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboWorkClass.FormattingEnabled = true;
			this.comboWorkClass.Location = new System.Drawing.Point(82, 3);
			this.comboWorkClass.Name = "comboWorkClass";
			this.comboWorkClass.Size = new System.Drawing.Size(180, 21);
			this.comboWorkClass.TabIndex = 10;
			this.comboWorkClass.SelectedIndexChanged += new System.EventHandler(this.comboWorkClass_SelectedIndexChanged);
			// 
			// decimalUpDownColumn1
			// 
			this.decimalUpDownColumn1.HeaderText = "Стоимость(общая)";
			this.decimalUpDownColumn1.Name = "decimalUpDownColumn1";
			this.decimalUpDownColumn1.Width = 107;
			// 
			// decimalUpDownColumn2
			// 
			this.decimalUpDownColumn2.HeaderText = "Стоимость (материалы)";
			this.decimalUpDownColumn2.Name = "decimalUpDownColumn2";
			this.decimalUpDownColumn2.Width = 134;
			// 
			// decimalUpDownColumn3
			// 
			this.decimalUpDownColumn3.HeaderText = "Стоимость (механизмы)";
			this.decimalUpDownColumn3.Name = "decimalUpDownColumn3";
			this.decimalUpDownColumn3.Width = 136;
			// 
			// dataGridViewTextBoxColumn1
			// 
			this.dataGridViewTextBoxColumn1.HeaderText = "Номер ТУ";
			this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
			this.dataGridViewTextBoxColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.dataGridViewTextBoxColumn1.Width = 65;
			// 
			// dataGridViewTextBoxColumn2
			// 
			this.dataGridViewTextBoxColumn2.HeaderText = "ОАО ZALNOVIA ТУ";
			this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
			// 
			// decimalUpDownColumn4
			// 
			this.decimalUpDownColumn4.HeaderText = "Стоимость(общая)";
			this.decimalUpDownColumn4.Name = "decimalUpDownColumn4";
			this.decimalUpDownColumn4.Width = 107;
			// 
			// decimalUpDownColumn5
			// 
			this.decimalUpDownColumn5.HeaderText = "Стоимость (материалы)";
			this.decimalUpDownColumn5.Name = "decimalUpDownColumn5";
			this.decimalUpDownColumn5.Width = 134;
			// 
			// decimalUpDownColumn6
			// 
			this.decimalUpDownColumn6.HeaderText = "Стоимость (механизмы)";
			this.decimalUpDownColumn6.Name = "decimalUpDownColumn6";
			this.decimalUpDownColumn6.Width = 136;
			// 
			// dataGridViewTextBoxColumn3
			// 
			this.dataGridViewTextBoxColumn3.HeaderText = "ПИР";
			this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
			// 
			// dataGridViewTextBoxColumn4
			// 
			this.dataGridViewTextBoxColumn4.HeaderText = "Всего";
			this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
			// 
			// dataGridViewTextBoxColumn5
			// 
			this.dataGridViewTextBoxColumn5.HeaderText = "Подробности";
			this.dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
			this.dataGridViewTextBoxColumn5.ReadOnly = true;
			this.dataGridViewTextBoxColumn5.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.dataGridViewTextBoxColumn5.Width = 80;
			// 
			// dataGridViewTextBoxColumn6
			// 
			this.dataGridViewTextBoxColumn6.HeaderText = "ID";
			this.dataGridViewTextBoxColumn6.Name = "dataGridViewTextBoxColumn6";
			this.dataGridViewTextBoxColumn6.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.dataGridViewTextBoxColumn6.Visible = false;
			this.dataGridViewTextBoxColumn6.Width = 24;
			// 
			// progressBar
			// 
			this.progressBar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.progressBar.Location = new System.Drawing.Point(905, 8);
			this.progressBar.Name = "progressBar";
			this.progressBar.Size = new System.Drawing.Size(263, 13);
			this.progressBar.Step = 1;
			this.progressBar.TabIndex = 11;
			// 
			// label6
			// 
			this.label6.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(390, 8);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(64, 13);
			this.label6.TabIndex = 12;
			this.label6.Text = "Заявитель:";
			// 
			// textAplicant
			// 
			this.textAplicant.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.textAplicant.Location = new System.Drawing.Point(460, 5);
			this.textAplicant.Name = "textAplicant";
			this.textAplicant.Size = new System.Drawing.Size(205, 20);
			this.textAplicant.TabIndex = 13;
			// 
			// textParameter
			// 
			this.textParameter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.textParameter.Location = new System.Drawing.Point(341, 3);
			this.textParameter.Name = "textParameter";
			this.textParameter.Size = new System.Drawing.Size(148, 20);
			this.textParameter.TabIndex = 15;
			// 
			// label7
			// 
			this.label7.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(268, 6);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(67, 13);
			this.label7.TabIndex = 14;
			this.label7.Text = "Параметер:";
			// 
			// textValue
			// 
			this.textValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.textValue.Location = new System.Drawing.Point(559, 3);
			this.textValue.Name = "textValue";
			this.textValue.Size = new System.Drawing.Size(203, 20);
			this.textValue.TabIndex = 17;
			// 
			// label8
			// 
			this.label8.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(495, 6);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(58, 13);
			this.label8.TabIndex = 16;
			this.label8.Text = "Значение:";
			// 
			// dtpStart
			// 
			this.dtpStart.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.dtpStart.Location = new System.Drawing.Point(64, 5);
			this.dtpStart.Name = "dtpStart";
			this.dtpStart.Size = new System.Drawing.Size(134, 20);
			this.dtpStart.TabIndex = 18;
			// 
			// label9
			// 
			this.label9.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.label9.AutoSize = true;
			this.label9.Location = new System.Drawing.Point(204, 8);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(19, 13);
			this.label9.TabIndex = 19;
			this.label9.Text = "по";
			// 
			// dtpFinish
			// 
			this.dtpFinish.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.dtpFinish.Location = new System.Drawing.Point(229, 5);
			this.dtpFinish.Name = "dtpFinish";
			this.dtpFinish.Size = new System.Drawing.Size(155, 20);
			this.dtpFinish.TabIndex = 20;
			// 
			// chbPay
			// 
			this.chbPay.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.chbPay.AutoSize = true;
			this.chbPay.Location = new System.Drawing.Point(872, 4);
			this.chbPay.Name = "chbPay";
			this.chbPay.Size = new System.Drawing.Size(141, 17);
			this.chbPay.TabIndex = 21;
			this.chbPay.Text = "Оплаченные договоры";
			this.chbPay.UseVisualStyleBackColor = true;
			// 
			// textSpecNumber
			// 
			this.textSpecNumber.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.textSpecNumber.Location = new System.Drawing.Point(739, 5);
			this.textSpecNumber.Name = "textSpecNumber";
			this.textSpecNumber.Size = new System.Drawing.Size(160, 20);
			this.textSpecNumber.TabIndex = 23;
			// 
			// label10
			// 
			this.label10.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.label10.AutoSize = true;
			this.label10.Location = new System.Drawing.Point(671, 8);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(62, 13);
			this.label10.TabIndex = 22;
			this.label10.Text = "Номер ТУ:";
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.tableLayoutPanel1.ColumnCount = 9;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 14.81876F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 17.05757F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 22.28145F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 17.53775F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 28.10685F));
			this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.textSpecNumber, 7, 0);
			this.tableLayoutPanel1.Controls.Add(this.dtpStart, 1, 0);
			this.tableLayoutPanel1.Controls.Add(this.label10, 6, 0);
			this.tableLayoutPanel1.Controls.Add(this.dtpFinish, 3, 0);
			this.tableLayoutPanel1.Controls.Add(this.label9, 2, 0);
			this.tableLayoutPanel1.Controls.Add(this.progressBar, 8, 0);
			this.tableLayoutPanel1.Controls.Add(this.label6, 4, 0);
			this.tableLayoutPanel1.Controls.Add(this.textAplicant, 5, 0);
			this.tableLayoutPanel1.Location = new System.Drawing.Point(12, 38);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 1;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.Size = new System.Drawing.Size(1171, 30);
			this.tableLayoutPanel1.TabIndex = 24;
			// 
			// tableLayoutPanel2
			// 
			this.tableLayoutPanel2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.tableLayoutPanel2.ColumnCount = 11;
			this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.87035F));
			this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 28.11727F));
			this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 38.01238F));
			this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel2.Controls.Add(this.label5, 0, 0);
			this.tableLayoutPanel2.Controls.Add(this.label7, 2, 0);
			this.tableLayoutPanel2.Controls.Add(this.comboWorkClass, 1, 0);
			this.tableLayoutPanel2.Controls.Add(this.textParameter, 3, 0);
			this.tableLayoutPanel2.Controls.Add(this.textValue, 5, 0);
			this.tableLayoutPanel2.Controls.Add(this.chbPay, 9, 0);
			this.tableLayoutPanel2.Controls.Add(this.label8, 4, 0);
			this.tableLayoutPanel2.Controls.Add(this.label3, 6, 0);
			this.tableLayoutPanel2.Controls.Add(this.numericPIR, 7, 0);
			this.tableLayoutPanel2.Controls.Add(this.label4, 8, 0);
			this.tableLayoutPanel2.Controls.Add(this.chkSign, 10, 0);
			this.tableLayoutPanel2.Location = new System.Drawing.Point(12, 12);
			this.tableLayoutPanel2.Name = "tableLayoutPanel2";
			this.tableLayoutPanel2.RowCount = 1;
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel2.Size = new System.Drawing.Size(1171, 26);
			this.tableLayoutPanel2.TabIndex = 25;
			// 
			// chkSign
			// 
			this.chkSign.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.chkSign.AutoSize = true;
			this.chkSign.Location = new System.Drawing.Point(1019, 4);
			this.chkSign.Name = "chkSign";
			this.chkSign.Size = new System.Drawing.Size(148, 17);
			this.chkSign.TabIndex = 2;
			this.chkSign.Text = "Подписанные договоры";
			this.chkSign.UseVisualStyleBackColor = true;
			// 
			// InvestForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1188, 689);
			this.Controls.Add(this.tableLayoutPanel2);
			this.Controls.Add(this.tableLayoutPanel1);
			this.Controls.Add(this.splitContainer1);
			this.Controls.Add(this.toolStrip1);
			this.MinimumSize = new System.Drawing.Size(600, 38);
			this.Name = "InvestForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.Text = "Инвестпрограмма";
			this.Load += new System.EventHandler(this.InvestForm_Load);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.InvestForm_FormClosing);
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.treeGridView1)).EndInit();
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel1.PerformLayout();
			this.splitContainer1.Panel2.ResumeLayout(false);
			this.splitContainer1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.numericPIR)).EndInit();
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.tableLayoutPanel2.ResumeLayout(false);
			this.tableLayoutPanel2.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.DataGridView treeGridView1;
		private System.Windows.Forms.ImageList imageStrip;
		private System.Windows.Forms.ToolStrip toolStrip1;
		private System.Windows.Forms.ToolStripButton btnRefresh;
		private System.Windows.Forms.ToolStripButton btnPrint;
		private System.Windows.Forms.ToolStripButton btnExcelOut;
		private System.Windows.Forms.ToolStripButton btnOpenSpec;
		private System.ComponentModel.BackgroundWorker backgroundPrint;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ToolStripButton btnSave;
		private System.Windows.Forms.SplitContainer splitContainer1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ListBox listWorks;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.NumericUpDown numericPIR;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.ComboBox comboWorkClass;
		private System.Windows.Forms.ToolStripButton btnEditDicionary;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColumnName;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColumnTRK;
		private Lanrinix.Controls.DecimalUpDownColumn ColumnCost1;
		private Lanrinix.Controls.DecimalUpDownColumn ColumnCost2;
		private Lanrinix.Controls.DecimalUpDownColumn ColumnCost3;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColumnPIR;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColumnAll;
		private System.Windows.Forms.DataGridViewButtonColumn ColumnFormula;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColumnDetail;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColumnID;
		private Lanrinix.Controls.DecimalUpDownColumn decimalUpDownColumn1;
		private Lanrinix.Controls.DecimalUpDownColumn decimalUpDownColumn2;
		private Lanrinix.Controls.DecimalUpDownColumn decimalUpDownColumn3;
		private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
		private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
		private Lanrinix.Controls.DecimalUpDownColumn decimalUpDownColumn4;
		private Lanrinix.Controls.DecimalUpDownColumn decimalUpDownColumn5;
		private Lanrinix.Controls.DecimalUpDownColumn decimalUpDownColumn6;
		private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
		private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
		private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
		private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
		private System.Windows.Forms.ProgressBar progressBar;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.TextBox textAplicant;
		private System.Windows.Forms.TextBox textParameter;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.TextBox textValue;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.DateTimePicker dtpStart;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.DateTimePicker dtpFinish;
		private System.Windows.Forms.CheckBox chbPay;
		private System.Windows.Forms.TextBox textSpecNumber;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
		private System.Windows.Forms.CheckBox chkSign;
	}
}
