/*
 * Lets a user pick investment-programme spec items by date range, spec number, applicant, a named
 * parameter and payment or signing state, then browse them grouped by work type, override their
 * three costs and export them to a spreadsheet. RefreshList queries through a lazily opened
 * NHibernate session and fills the associations map. Refilling the work-class combo rebinds the
 * work-type list, and a change in that list's selection rebuilds the grid's columns and rows for
 * one work type. Cost edits are flagged in each cell's Tag until btnSave writes or deletes
 * SpecItemCost rows in one transaction. Export runs on backgroundPrint using a PIR percentage
 * copied beforehand, and it stops early when the form closes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Lanrinix.InfoPower.Hibernate.Objects;
using Lanrinix.ExcelConnector.MSO;
using Lanrinix.ExcelConnector.Interfaces;
using Lanrinix.Controls.TreeDataGridView;
using Lanrinix.InfoPower.Hibernate;

using LanrinixPower;

namespace Lanrinix.InfoPower.TechnologicalConnection.Forms {
	public partial class InvestForm : Form {
		/// <summary>
		/// Sentinel first entry of comboWorkClass. Selecting it lists every work type, including
		/// those with no class.
		/// </summary>
		const String allWork = "Все работы";

		/// <summary>
		/// Spec items that remain after the last RefreshList query and its in-memory filters.
		/// </summary>
		IList<SpecItem> list = null;
		/// <summary>
		/// Filtered spec items grouped by work type. This map feeds the work-type list, the grid
		/// body, saving and export. Items without a work type are left out.
		/// </summary>
		Dictionary<WorkType, IList<SpecItem>> associations = new Dictionary<WorkType, IList<SpecItem>>();
		IDictionary<PowerObject, IList<PowerObject>> heads = new Dictionary<PowerObject, IList<PowerObject>>();

		/// <summary>
		/// Set by CreateHeader. True means the inserted parameter columns carry template strings in
		/// their Tag; false means they carry parameter ids. CreateBody reads it to fill those
		/// columns the same way.
		/// </summary>
		bool templateFlag = false;
		/// <summary>
		/// PIR percentage copied from numericPIR on the UI thread before the worker starts, because
		/// the export code runs on the worker thread and must not read the control.
		/// </summary>
		decimal printPIR;

		public InvestForm() {
			InitializeComponent();
		}

		private void InvestForm_Load(object sender, EventArgs e) {
			// Seeds the PIR percentage from a shared float constant, converted through its string
			// form, and sets the start date to January 1 of the current year before saved form
			// settings are applied.
			numericPIR.Value = decimal.Parse(COMConnector.PIS.GetFloatConst("PIR").ToString());
			dtpStart.Value = new DateTime(DateTime.Now.Year, 1, 1);
			Utils.LoadFormSetting(this, Program.CurrentUserSettings);
		}

		/// <summary>
		/// Заполнить таблицу
		/// </summary>
		private void RefreshList() {
			// The grid and the groups are cleared first, so a failing query leaves an empty view.
			// The finally block still restores the cursor and enables btnOpenSpec only if some
			// work type has items.
			Cursor oldCursor = this.Cursor;
			this.Cursor = Cursors.WaitCursor;
			this.treeGridView1.Rows.Clear();
			associations.Clear();
			try {
				// On the database side, only items flagged for the investment programme are
				// selected, joined to their Spec through the alias that the date and number
				// restrictions use.
				NHibernate.ICriteria crit = this.Session.CreateCriteria(typeof(SpecItem));
				crit.Add(NHibernate.Criterion.Restrictions.Eq("ForInvestProgramm", true));
				crit.CreateAlias("Spec", "Spec");
				DateTime start = dtpStart.Value;
				DateTime finish = dtpFinish.Value;
				// An item matches if its spec was fulfilled inside the range, or, when it has no
				// fulfilment date, if it was signed inside the range. BETWEEN includes both ends.
				crit.Add(
					new NHibernate.Criterion.OrExpression(
						new NHibernate.Criterion.BetweenExpression("Spec.FulfilmentDate", start, finish),
						new NHibernate.Criterion.AndExpression(
							new NHibernate.Criterion.NullExpression("Spec.FulfilmentDate"),
							new NHibernate.Criterion.BetweenExpression("Spec.SigningDate", start, finish))
					)
				);
				if (textSpecNumber.Text != String.Empty) {
					// Case-insensitive substring match: typing 12 matches spec numbers such as
					// A-123.
					crit.Add(NHibernate.Criterion.Expression.InsensitiveLike("Spec.SpecNumber", "%" + textSpecNumber.Text + "%"));
				}

				list = crit.List<SpecItem>();

				// Keeps items whose legal entity name contains the typed text, ignoring case. Like
				// the filters below, it walks the list backwards so RemoveAt does not shift items
				// not yet checked.
				if (textAplicant.Text != String.Empty) { //Фильтрация по заявителю
					for (int i = list.Count - 1; i >= 0; i--) {
						SpecItem item = list[i];
						TCApplication app = item.Spec.TCApplication;
						if (!(app.LegalEntity.Name.ToLower().Contains(textAplicant.Text.ToLower()) ||
							app.LegalEntity.Name.ToLower().Contains(textAplicant.Text.ToLower()))) {
							list.RemoveAt(i);
						}
					}
				}
				// Both fields must be filled, and DeleteCheck decides for each item.
				// Right-clicking a grid header and a cell fills these two fields.
				if (textParameter.Text != String.Empty && textValue.Text != String.Empty) { //Выборка по параметеру
					string parameter = textParameter.Text;
					string value = textValue.Text;
					for (int i = list.Count - 1; i >= 0; i--) {
						SpecItem item = list[i];
						if (DeleteCheck(item, parameter, value)) {
							list.RemoveAt(i);
						}
					}
				}

				// Keeps only items whose application has a contract in the Payed state.
				if (chbPay.Checked) {
					for (int i = list.Count - 1; i >= 0; i--) {
						SpecItem item = list[i];
						if (item.Spec.TCApplication.Contract == null ||
							item.Spec.TCApplication.Contract.PayState != TCContractState.Payed) {
							list.RemoveAt(i);
						}
					}
				}
				// Keeps items whose contract has both signing dates, plus items with no contract
				// whose application is marked NoContract.
				if (chkSign.Checked) {
					for (int i = list.Count - 1; i >= 0; i--) {
						SpecItem item = list[i];
						Contract k = item.Spec.TCApplication.Contract;
						if (k == null) {
							if (item.Spec.TCApplication.NoContract == true) { }
							else {
								list.RemoveAt(i);
							}
						}
						else {
							if (!k.SigningApplicantDate.HasValue ||
								!k.SigningCompanyDate.HasValue) {
								list.RemoveAt(i);
							}
						}
					}
				}
				// Grouping must finish before the combo is rebuilt, because the combo handler
				// rebinds listWorks from associations.
				CreateBounds(list);
				CreteWorkClasses();
			}
			finally {
				this.Cursor = oldCursor;
				btnOpenSpec.Enabled = this.associations.Values.Count > 0;
			}
		}

		/// <summary>
		/// Returns false (keep) when the item has a parameter named like column, ignoring case,
		/// whose displayed value contains value; otherwise returns true (remove). Without an invest
		/// template it checks the stored parameters; with one it checks the template's
		/// name/template pairs.
		/// </summary>
		private bool DeleteCheck(SpecItem item, string column, string value) {
			WorkType work = item.WorkType;
			if (work.InvestProgramTemplate == null || work.InvestProgramTemplate == String.Empty) {
				foreach (SpecItemParam param in item.SpecItemParams) {
					if (param.Id.WorkTypeParam.ParamName.ToLower() == column.ToLower()
						&& this.GetParamValue(param).ToLower().Contains(value.ToLower())) {
						return false;
					}
				}
			}
			else {
				// The template alternates names and templates: "A$x$B$y" gives the pairs (A, x)
				// and (B, y), and a trailing odd piece is ignored.
				string[] tmplParams = work.InvestProgramTemplate.Split('$');
				for (int i = 0; i < tmplParams.Length - 1; i += 2) {
					if (tmplParams[i].ToLower() == column.ToLower() &&
						GetParamValueFromTemplate(item, tmplParams[i + 1]).ToLower().Contains(value.ToLower())) {
						return false;
					}
				}
			}
			return true;
		}

		/// <summary>
		/// Each of the three cost getters prefers the stored SpecItemCost override and falls back
		/// to the work type's formula for its own cost part. error is set only when that formula
		/// fails to evaluate.
		/// </summary>
		private decimal GetCostFromFormula1(SpecItem item, out bool error) {
			error = false;
			if (item.SpecItemCost != null && item.SpecItemCost.CostSum != null) {
				return item.SpecItemCost.CostSum.Value;
			}
			else {
				return GetCostFromFormula(item, ref error, TCWorkTypeCostPart.Sum);
			}
		}
		private decimal GetCostFromFormula2(SpecItem item, out bool error) {
			error = false;
			if (item.SpecItemCost != null && item.SpecItemCost.CostMaterial != null) {
				return item.SpecItemCost.CostMaterial.Value;
			}
			else {
				return GetCostFromFormula(item, ref error, TCWorkTypeCostPart.Material);
			}
		}
		private decimal GetCostFromFormula3(SpecItem item, out bool error) {
			error = false;
			if (item.SpecItemCost != null && item.SpecItemCost.CostMechanical != null) {
				return item.SpecItemCost.CostMechanical.Value;
			}
			else {
				return GetCostFromFormula(item, ref error, TCWorkTypeCostPart.Mechanical);
			}
		}

		private static decimal GetCostFromFormula(SpecItem item, ref bool error, TCWorkTypeCostPart costType) {
			// No work type or an empty formula gives 0 with no error. Otherwise the formula is
			// filled from the item for the requested cost part and evaluated; on failure it is
			// logged, error is set and 0 is returned.
			if (item.WorkType == null || item.WorkType.CostExpr == null || item.WorkType.CostExpr == String.Empty) { return 0M; } //если формулы нет, или вообще нет типа работы

			string expr = Utils.ParseSpecItemTemplate(item, item.WorkType.CostExpr, costType);

			decimal result = 0;
			try {
				result = ExpressionAnaliz.Work(expr);
			}
			catch (Exception e) {
				Program.TCLog.Log("Неправильная формула",
					LogLevel.Error,
					false,
					e);
				error = true;
			}
			return result;
		}

		private void FillGrid() {
			ArrayList list = new ArrayList();
			list.AddRange(this.associations.Keys);
			// Binds listWorks to every work type that has items, showing each by Description.
			this.listWorks.DisplayMember = "Description";
			this.listWorks.DataSource = list;
		}

		/// <summary>
		/// Appends each item to its work type's list and creates the list the first time that work
		/// type appears. Grouping uses the dictionary's equality on WorkType keys.
		/// </summary>
		private void CreateBounds(IList<SpecItem> l) {
			//Creation of main tree

			foreach (SpecItem item in l) {
				if (item.WorkType == null) { } //технологический ввод
				else if (associations.ContainsKey(item.WorkType)) {
					IList<SpecItem> refList;
					associations.TryGetValue(item.WorkType, out refList);
					refList.Add(item);
				}
				else {
					IList<SpecItem> newList = new List<SpecItem>();
					newList.Add(item);
					associations.Add(item.WorkType, newList);
				}
			}
		}

		/// <summary>
		/// Rebuilds the class filter: the sentinel first, then each distinct non-null class once.
		/// Setting index 0 after Clear changes the selection, which runs
		/// comboWorkClass_SelectedIndexChanged and rebinds listWorks.
		/// </summary>
		private void CreteWorkClasses() {
			comboWorkClass.Items.Clear();
			comboWorkClass.Items.Add(allWork);
			foreach (WorkType wt in associations.Keys) {
				if (wt.WorkTypeClass == null) { }
				else if (!comboWorkClass.Items.Contains(wt.WorkTypeClass)) comboWorkClass.Items.Add(wt.WorkTypeClass);
			}
			comboWorkClass.SelectedIndex = 0;
		}

		/// <summary>
		/// Writes each key node as a two-row title, followed by one row per child node starting at
		/// column 2, then borders each block. backgroundPrint_DoWork calls it only for a dictionary
		/// keyed by TreeGridNode.
		/// </summary>
		private void PrintWork(IDictionary<TreeGridNode, IList<TreeGridNode>> printTree) {
			IApplication spreadSheet;
			IWorkSheet sheet;
			ExcelInit(out spreadSheet, out sheet);

			int rowC = 1; //Row Current
			int colC = 2; //Column Current
			foreach (KeyValuePair<TreeGridNode, IList<TreeGridNode>> pair in printTree) {
				int l;
				// CreateTitleOfList returns the two title rows it used. l comes from PaintRow,
				// which returns the column after the last cell written.
				rowC += CreateTitleOfList(sheet, rowC, colC, pair.Key, out l);
				int upperBound = rowC;
				foreach (TreeGridNode node in pair.Value) {
					PaintRow(sheet, rowC, colC, node);
					rowC++;
				}
				IRange range = sheet.Range[sheet.Cells[upperBound, colC], sheet.Cells[rowC - 1, colC + l - 2]];
				ObjectReflector.CreateTableBorder(range);
			}
			// The first column is widened for spec numbers; the columns after it auto-fit.
			sheet.Columns[colC].ColumnWidth = 50.0;
			for (int i = 1; i < treeGridView1.ColumnCount; i++) {
				sheet.Columns[i + colC].AutoFit();
			}
			spreadSheet.Visible = true;
			spreadSheet.ScreenUpdating = true;
		}

		/// <summary>
		/// Starts a hidden spreadsheet with screen updating off and returns the first sheet of a
		/// new workbook. If that fails, the error is logged and sheet stays null.
		/// </summary>
		private static void ExcelInit(out IApplication spreadSheet, out IWorkSheet sheet) {
			spreadSheet = new Lanrinix.ExcelConnector.MSO.Application(false);
			sheet = null;
			try {
				spreadSheet.Visible = false;
				spreadSheet.ScreenUpdating = false;
				sheet = spreadSheet.WorkBooks.Add().Sheets[1];
			}
			catch (Exception exp) {
				Program.TCLog.Log("Ошибка работы с экселом", LogLevel.Error, true, exp);
			}
		}

		/// <summary>
		/// Row rowC holds the node's first cell as a merged, wrapped 14-point caption. Row rowC+1
		/// repeats the node's visible cells, with the first one replaced by a fixed heading. Both
		/// rows are bold and bordered. Returns 2, the number of rows used.
		/// </summary>
		private int CreateTitleOfList(IWorkSheet sheet, int rowC, int colC, TreeGridNode titleRow, out int l) {
			sheet.Cells[rowC, colC].Text = GetCellValue(titleRow.Cells[0]);
			l = PaintRow(sheet, rowC + 1, colC, titleRow);
			sheet.Cells[rowC + 1, colC].Text = "№Технических условий";
			IRange range = sheet.Range[sheet.Cells[rowC, colC], sheet.Cells[rowC, colC + l - 2]];
			range.Merge();
			range.WrapText = true;
			range.Font.Size = 14;
			range = sheet.Range[sheet.Cells[rowC, colC], sheet.Cells[rowC + 1, colC + l - 2]];
			range.Font.Bold = true;
			ObjectReflector.CreateTableBorder(range);
			range.Borders[XBordersEnum.xlInsideHorizontal].Weight = 4;
			return 2;
		}

		/// <summary>
		/// Writes only visible cells, left to right from colC, so the hidden ID column never
		/// reaches the sheet. Returns the next free column.
		/// </summary>
		private int PaintRow(IWorkSheet sheet, int rowC, int colC, TreeGridNode node) {
			int curCol = colC;
			foreach (DataGridViewCell cell in node.Cells) {
				if (cell.Visible) {
					sheet.Cells[rowC, curCol].Text = GetCellValue(cell);
					curCol++;
				}
			}
			return curCol;
		}

		/// <summary>
		/// A null cell value becomes an empty string.
		/// </summary>
		private static string GetCellValue(DataGridViewCell cell) {
			return cell.Value != null ? cell.Value.ToString() : string.Empty;
		}

		/// <summary>
		/// Builds one sheet per work class and stacks each work type's table down its sheet. If
		/// startup fails, the spreadsheet is quit and nothing is written. On cancellation the
		/// workbook is marked saved before quitting, so no save prompt appears. On any other error
		/// the error is logged and the spreadsheet is quit. Each finished work type reports one
		/// progress step.
		/// </summary>
		private void ExcelOut(IDictionary<WorkType, IList<SpecItem>> printTree) {
			IApplication spreadSheet = null;
			IWorkBook book = null;
			try {
				spreadSheet = new Lanrinix.ExcelConnector.MSO.Application(false);
				spreadSheet.Visible = false;
				spreadSheet.ScreenUpdating = false;
				book = spreadSheet.WorkBooks.Add();
			}
			catch (Exception e) {
				Program.TCLog.Log("Ошибка работы с экселом", LogLevel.Error, true, e);
				(spreadSheet as Lanrinix.ExcelConnector.MSO.Application)?.Quit();
				return;
			}

			int curIndex = 1;
			IDictionary<String, ExelSheetInfo> workClassToSheet = new Dictionary<String, ExelSheetInfo>();
			//Выставнение индексов
			foreach (KeyValuePair<WorkType, IList<SpecItem>> pair in printTree) {
				ExelSheetInfo info = null;
				// Work types with no class share one sheet named by the placeholder text.
				String workClass = pair.Key.WorkTypeClass ?? "<не задано>";
				if (workClassToSheet.ContainsKey(workClass)) {
					workClassToSheet.TryGetValue(workClass, out info);
				}
				else {
					// ExelSheetInfo keeps the sheet's next row and next table number, so later
					// work types of the same class continue below. Example: classes A, B, A give
					// sheets 1 and 2, and the second A table goes under the first one on sheet 1.
					info = new ExelSheetInfo(book, workClass, curIndex);
					workClassToSheet.Add(workClass, info);
					curIndex++;
				}
				try {
					// info.rowC and info.num are advanced by reference.
					ExcelCreateWorkTypeTable(info.sheet, ref info.rowC, info.colC, ref info.num, pair);
				}
				catch(CancelExeption) {
					book.Saved = true;
					(spreadSheet as Lanrinix.ExcelConnector.MSO.Application).Quit();
					return;
				}
				catch(Exception e) {
					Program.TCLog.Log("Ошибка работы с экселом", LogLevel.Error, true, e);
					(spreadSheet as Lanrinix.ExcelConnector.MSO.Application).Quit();
					return;
				}
				// ProgressChanged performs one step of the bar, whose Maximum btnExcelOut set to
				// the number of work types.
				backgroundPrint.ReportProgress(0);
			}

			// Fixed widths for the running number column and the first spec-number column; the
			// second spec-number column auto-fits.
			foreach (ExelSheetInfo info in workClassToSheet.Values) {
				info.sheet.Columns[info.colC].ColumnWidth = 10.0;
				info.sheet.Columns[info.colC + 1].ColumnWidth = 24.0;
				info.sheet.Columns[info.colC + 2].AutoFit();
			}

			spreadSheet.Visible = true;
			spreadSheet.ScreenUpdating = true;
		}

		/// <summary>
		/// Writes a three-row header, then one row per item and a totals row. Columns are three
		/// fixed ones (running number and two spec numbers), then the parameter columns, then five
		/// cost columns: total, materials, mechanisms, PIR and grand total. countParams is two plus
		/// the parameter count. Example: two parameters give countParams 4, a 10-cell row and 7
		/// totals covering offsets 3 to 9.
		/// </summary>
		private void ExcelCreateWorkTypeTable(IWorkSheet sheet, ref int rowC, int colC, ref int num, KeyValuePair<WorkType, IList<SpecItem>> pair) {
			IDictionary<string,int> map;
			int countParams;
			int countSystemCols = 3;
			rowC += ExcelCreateTitleOfList(sheet, rowC, colC, pair.Key, out countParams, out map, num, out bool oldFill, out string[] cols);
			num++;
			//Заполняем таблицу
			int upperBound = rowC;
			int curNum = 1;
			string[] row = new string[countParams + 6];
			decimal[] totals = new decimal[row.Length - countSystemCols];
			foreach (SpecItem item in pair.Value) {
				// Checked once per item, so closing the form stops the export at the next row; the
				// exception unwinds to ExcelOut.
				if (backgroundPrint.CancellationPending) {
					throw new CancelExeption();
				}	
				row[0] = curNum.ToString() + ".";
				curNum++;
				// A leading apostrophe makes the spreadsheet keep spec numbers as text.
				row[1] = "'" + item.Spec.SpecNumber;
				row[2] = "'" + item.Spec.TRKSpecNumber;
				for (int i = 0; i < cols.Length; i++) {
					row[i + countSystemCols] = GetParamValueFromTemplate(item, cols[i]);
				}

				bool error;
				// PIR and the grand total come from the total cost. With a cost of 250 and
				// printPIR 20, PIR is 50 and the grand total is (20 + 100) * 250 / 100 = 300.
				decimal ifCost = GetCostFromFormula1(item, out error);
				row[countParams + 1] = ifCost.ToString();
				row[countParams + 2] = GetCostFromFormula2(item, out error).ToString();
				row[countParams + 3] = GetCostFromFormula3(item, out error).ToString();
				row[countParams + 4] = (printPIR * ifCost / 100.0M).ToString();
				row[countParams + 5] = ((printPIR + 100.0M) * ifCost / 100.0M).ToString();

				for (int i = 0; i < row.Length + 0; i++)
					sheet.Cells[rowC, colC + i].Text = row[i];

				//Подсчитываем итого
				for (int i = 0; i < totals.Length; i++) {
					// Totals sum every column from offset 3 on, parameter columns included, and
					// SumValue skips text that does not parse as a decimal. The value is boxed
					// into an object because SumValue takes a ref object.
					object total = totals[i];
					SumValue(ref total, row[i + countSystemCols]);
					totals[i] = (decimal)total;
				}
				// Wraps the whole row, cost columns included, and fits its height to the wrapped
				// text.
				sheet.Range[sheet.Cells[rowC, colC], sheet.Cells[rowC, colC + countParams + 5]].WrapText = true;
				sheet.Rows[rowC].AutoFit();
				rowC++;
			}

			//Вывод Итого
			sheet.Cells[rowC, colC].Text = "Итого:";
			for (int i = 0; i < totals.Length; i++) {
				// Totals are written through Value, unlike the row cells, which are written
				// through Text.
				sheet.Cells[rowC, colC + countSystemCols + i].Value = totals[i];
			}
			rowC++;

			// Two separately bordered blocks: the number, spec and parameter columns, then the
			// five cost columns.
			IRange range = sheet.Range[sheet.Cells[upperBound, colC], sheet.Cells[rowC - 1, colC + countParams]];
			ObjectReflector.CreateTableBorder(range);
			range = sheet.Range[sheet.Cells[upperBound, colC + countParams + 1], sheet.Cells[rowC - 1, colC + countParams + 5]];
			ObjectReflector.CreateTableBorder(range);
		}

		/// <summary>
		/// Writes the three header rows and returns 3. l receives columnI, the offset of the last
		/// parameter column. cols receives one template per parameter column: either {ParamNum}
		/// placeholders built from the work type's parameters, or the template halves of the '$'
		/// pairs.
		/// </summary>
		private int ExcelCreateTitleOfList(IWorkSheet sheet, int rowC, int colC, WorkType work, out int l, out IDictionary<String,int> map, int num, out bool oldFill, out String[] cols) {
			map = new Dictionary<String, int>();
			sheet.Cells[rowC, colC].Text = "вид работ";
			sheet.Cells[rowC, colC + 1].Text = num.ToString() + ". " + work.Description;
			sheet.Cells[rowC + 1, colC].Text = "№п/п";
			// The number heading spans header rows 2 and 3. The spec-number heading spans two
			// columns above the two organisation sub-headings.
			sheet.Range[sheet.Cells[rowC + 1, colC], sheet.Cells[rowC + 2, colC]].Merge();

			sheet.Cells[rowC + 1, colC + 1].Text = "№ технических условий";
			sheet.Range[sheet.Cells[rowC+1,colC+1],sheet.Cells[rowC+1,colC+2]].Merge();
			sheet.Cells[rowC + 2, colC + 1].Text = "ООО Torretor";
			sheet.Cells[rowC + 2, colC + 2].Text = "ОАО ZALNOVIA";
				
			int columnI = 2;
			if (work.InvestProgramTemplate == null || work.InvestProgramTemplate == String.Empty) {
				oldFill = false;

				int i = 0;
				cols = new string[work.WorkTypeParams.Count];
				foreach (WorkTypeParam param in work.WorkTypeParams) {
					columnI += 1;
					sheet.Cells[rowC + 1, colC + columnI].Text = param.ParamName;
					IRange header = sheet.Range[sheet.Cells[rowC + 1, colC + columnI], sheet.Cells[rowC + 2, colC + columnI]];
					header.Merge();
					header.WrapText = true;
					cols[i] = "{" + param.Id.ParamNum + "}";
					i++;
				}
			}
			else {
				oldFill = false;

				string[] tmplParams = work.InvestProgramTemplate.Split('$');
				// Length / 2 pairs: "A$x$B$y" gives A and B as headers and x and y as templates,
				// and a trailing odd piece is dropped.
				cols = new string[tmplParams.Length / 2];
				for (int i = 0; i < tmplParams.Length - 1; i += 2) {
					columnI += 1;
					sheet.Cells[rowC + 1, colC + columnI].Text = tmplParams[i];
					IRange header = sheet.Range[sheet.Cells[rowC + 1, colC + columnI], sheet.Cells[rowC + 2, colC + columnI]];
					header.Merge();
					header.WrapText = true;
					cols[i / 2] = tmplParams[i + 1];
				}
			}
			// The cost heading is merged across the five cost columns that follow the parameters.
			sheet.Cells[rowC + 1, colC + columnI + 1].Text = "Планируемые затраты (тыс.р.)";
			sheet.Range[sheet.Cells[rowC + 1, colC + columnI + 1], sheet.Cells[rowC + 1, colC + columnI + 5]].Merge();
			sheet.Cells[rowC + 2, colC + columnI + 1].Text = "Итого (тыс.руб.)";
			sheet.Cells[rowC + 2, colC + columnI + 1].WrapText = true;
			sheet.Cells[rowC + 2, colC + columnI + 2].Text = "в т.ч. материалы (тыс.руб.)";
			sheet.Cells[rowC + 2, colC + columnI + 2].WrapText = true;
			sheet.Cells[rowC + 2, colC + columnI + 3].Text = "в т.ч. машины и механизмы (тыс.руб.)";
			sheet.Cells[rowC + 2, colC + columnI + 3].WrapText = true;
			sheet.Cells[rowC + 2, colC + columnI + 4].Text = "ПИР (тыс.руб.)";
			sheet.Cells[rowC + 2, colC + columnI + 4].WrapText = true;
			sheet.Cells[rowC + 2, colC + columnI + 5].Text = "Всего (тыс.руб.)";
			sheet.Cells[rowC + 2, colC + columnI + 5].WrapText = true;

			// The title row, from colC+1 to the last cost column, becomes one merged 14-point
			// caption. The whole three-row block is then made bold and bordered.
			IRange range = sheet.Range[sheet.Cells[rowC, colC + 1], sheet.Cells[rowC, colC + columnI + 5]];
			range.Merge();
			range.Font.Size = 14;
			range = sheet.Range[sheet.Cells[rowC, colC], sheet.Cells[rowC + 2, colC + columnI + 5]];
			range.Font.Bold = true;
			ObjectReflector.CreateTableBorder(range);
			range.Borders[XBordersEnum.xlInsideHorizontal].Weight = 4;
			l = columnI;
			return 3;
		}

		#region backgroundPrint

		/// <summary>
		/// Runs on the worker thread and dispatches on the argument's type. btnExcelOut and
		/// btnPrint both pass a dictionary keyed by WorkType, which reaches ExcelOut.
		/// </summary>
		void backgroundPrint_DoWork(object sender, DoWorkEventArgs e) {
			if (e.Argument is IDictionary<TreeGridNode, IList<TreeGridNode>>) {
				IDictionary<TreeGridNode, IList<TreeGridNode>> printTree = (IDictionary<TreeGridNode, IList<TreeGridNode>>)e.Argument;
				PrintWork(printTree);
			}
			else if (e.Argument is IDictionary<WorkType, IList<SpecItem>>) {
				IDictionary<WorkType, IList<SpecItem>> printTree = (IDictionary<WorkType, IList<SpecItem>>)e.Argument;
				ExcelOut(printTree);
			}
		}

		/// <summary>
		/// Runs back on the UI thread. Resets the bar, logs any exception that escaped DoWork, and
		/// re-enables the three buttons that were disabled when the job started.
		/// </summary>
		void backgroundPrint_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {
			progressBar.Value = 0;
			if (e.Error != null)
				Program.TCLog.Log("Ошибка работы с экселом", LogLevel.Error, true, e.Error);
			btnExcelOut.Enabled = true;
			btnPrint.Enabled = true;
			btnRefresh.Enabled = true;
		}

		void backgroundPrint_ProgressChanged(object sender, ProgressChangedEventArgs e) {
			// The bar's Step is 1, so each ReportProgress call advances it by one unit whatever
			// percentage was passed.
			progressBar.PerformStep();
		}

		#endregion

		private void btnOpenSpec_Click(object sender, EventArgs e) {
			OpenSpec(treeGridView1.CurrentRow);
		}

		/// <summary>
		/// Disables the buttons that could start another job or rebuild associations while the
		/// worker reads from it; RunWorkerCompleted re-enables them.
		/// </summary>
		private void btnExcelOut_Click(object sender, EventArgs e) {
			btnExcelOut.Enabled = false;
			btnPrint.Enabled = false;
			btnRefresh.Enabled = false;

			// Copies the groups into a new dictionary so the worker iterates its own map; the item
			// lists inside are shared, not copied.
			IDictionary<WorkType, IList<SpecItem>> printTree = new Dictionary<WorkType, IList<SpecItem>>();
			IList<SpecItem> specItems;
			foreach (WorkType type in associations.Keys) {
				associations.TryGetValue(type, out specItems);
				printTree.Add(type, specItems);
			}
			progressBar.Value = 0;
			// One progress step per work type.
			progressBar.Maximum = printTree.Keys.Count;
			printPIR = numericPIR.Value;
			backgroundPrint.RunWorkerAsync(printTree);
		}

		/// <summary>
		/// Exports only the grid rows selected for the current work type, matched to spec items by
		/// the hidden ID column; rows that match no item are skipped. With no work type selected,
		/// the buttons are re-enabled and nothing runs.
		/// </summary>
		private void btnPrint_Click(object sender, EventArgs e) {
			btnExcelOut.Enabled = false;
			btnPrint.Enabled = false;
			btnRefresh.Enabled = false;
			//Create printng tree
			IDictionary<WorkType, IList<SpecItem>> printTree = new Dictionary<WorkType, IList<SpecItem>>();

			WorkType work = (WorkType)listWorks.SelectedItem;
			IList<SpecItem> newList = new List<SpecItem>();
			if (work == null || !associations.TryGetValue(work, out IList<SpecItem> list)) {
				btnExcelOut.Enabled = true;
				btnPrint.Enabled = true;
				btnRefresh.Enabled = true;
				return;
			}
			foreach (DataGridViewRow row in treeGridView1.SelectedRows) {
				foreach (SpecItem specItem in list) if (specItem.Id.Equals(row.Cells[ColumnID.Index].Value)) {
					newList.Add(specItem);
					break;
				}
			}

			printTree.Add(work, newList);
			printPIR = numericPIR.Value;
			backgroundPrint.RunWorkerAsync(printTree);
		}

		private void btnRefresh_Click(object sender, EventArgs e) {
			RefreshList();
		}

		private void btnSave_Click(object sender, EventArgs e) {
			// Saves only rows with at least one flagged cost cell. Tag false on the total cell,
			// set by the formula button, deletes any stored SpecItemCost so the formula applies
			// again. Otherwise the three cell values become the stored override, and a new
			// SpecItemCost keyed by the item's id is created if needed. One transaction covers all
			// rows; on failure it is logged and rolled back.
			if (listWorks.SelectedItem == null || !associations.TryGetValue((WorkType)listWorks.SelectedItem, out IList<SpecItem> list)) return;
			var transaction = Session.BeginTransaction();
			try {
				foreach (DataGridViewRow row in treeGridView1.Rows) {
					DataGridViewCell cell1 = row.Cells[ColumnCost1.Index];
					DataGridViewCell cell2 = row.Cells[ColumnCost2.Index];
					DataGridViewCell cell3 = row.Cells[ColumnCost3.Index];
					if (cell1.Tag == null && cell2.Tag == null && cell3.Tag == null) continue;
					SpecItem si = FindSpecItem(list, row);

					if (cell1.Tag is bool && !((bool)cell1.Tag)) {
						si.SpecItemCost = null;
						SpecItemCost oldCost = Session.Get<SpecItemCost>(si.Id);
						if (oldCost != null)
							Session.Delete(oldCost);
					}
					else {
						// The casts need each of the three cells to hold a decimal. After one cell
						// is edited, the other two still hold the values set by CreateBody or by
						// the formula button.
						Decimal val1 = (Decimal)cell1.Value, val2 = (Decimal)cell2.Value, val3 = (Decimal)cell3.Value;
						if (si.SpecItemCost == null) {
							si.SpecItemCost = new SpecItemCost(si.Id, val1, val2, val3, si);
							Session.Save(si.SpecItemCost);
						}
						else {
							si.SpecItemCost.CostSum = val1;
							si.SpecItemCost.CostMaterial = val2;
							si.SpecItemCost.CostMechanical = val3;
						}
					}
					// Clears the flags and the edit highlight once the row has been added to the
					// transaction.
					ResetCellModification(row, cell1);
					ResetCellModification(row, cell2);
					ResetCellModification(row, cell3);
				}
				transaction.Commit();
			}
			catch(Exception ex) {
				Program.TCLog.Log("Ошибка сохранения объектов", LogLevel.Error, true, new Exception("Ошибка при сохранении в инвестформе", ex));
				transaction.Rollback();
			}
			finally {
				transaction.Dispose();
			}
		}

		private void btnEditDicionary_Click(object sender, EventArgs e) {
			// With a work type selected, its id is passed by reference to the dictionary editor;
			// otherwise the work type dictionary is opened as a whole.
			if (listWorks.SelectedIndex > -1) {
				Int32 oldObjId = ((WorkType)listWorks.SelectedItem).WorkTypeID;
				COMConnector.PIS.EditDictionariesEx(PowerDictionaryConstants.WorkTypeID, ref oldObjId);
			}
			else
				COMConnector.PIS.EditDictionaries(PowerDictionaryConstants.WorkTypeID);
		}

		private void InvestForm_FormClosing(object sender, FormClosingEventArgs e) {
			// Saves form settings and asks a running export to stop; the export notices at its
			// next item.
			Utils.SaveFormSetting(this, Program.CurrentUserSettings);
			if (backgroundPrint.IsBusy) {
				backgroundPrint.CancelAsync();
			}
		}

		private static void ResetCellModification(DataGridViewRow row, DataGridViewCell cell) {
			// Undoes the marking made by CellEndEdit or by the formula button.
			cell.Tag = null;
			cell.Style.BackColor = row.DefaultCellStyle.BackColor;
		}

		private void treeGridView1_CellEndEdit(object sender, DataGridViewCellEventArgs e) {
			// Tag true marks a hand-edited cost for btnSave. Editing the total also recomputes PIR
			// and the grand total from the current percentage: a total of 500 at 20% gives 100 and
			// 600.
			if (e.ColumnIndex == ColumnCost1.Index || e.ColumnIndex == ColumnCost2.Index || e.ColumnIndex == ColumnCost3.Index) {
				DataGridViewCell cell = this.treeGridView1[e.ColumnIndex, e.RowIndex];
				cell.Tag = true;
				cell.Style.BackColor = Color.PaleGoldenrod;
			}
			if (e.ColumnIndex == ColumnCost1.Index) {
				decimal summa = (decimal)treeGridView1[e.ColumnIndex, e.RowIndex].Value;
				treeGridView1[ColumnPIR.Index, e.RowIndex].Value = (summa * numericPIR.Value / 100.0M);
				treeGridView1[ColumnAll.Index, e.RowIndex].Value = (summa * (1.0M + numericPIR.Value / 100.0M));
			}
		}	

		private void comboInvestYear_SelectedIndexChanged(object sender, EventArgs e) {
			RefreshList();
		}

		private void listBox1_SelectedIndexChanged(object sender, EventArgs e) {
			// Order matters here: CreateHeader inserts the parameter columns first, so CreateBody
			// can size its row arrays and find columns by Tag. A null selection, as after an empty
			// rebind, leaves the grid empty and disables dictionary editing.
			WorkType item = (WorkType)listWorks.SelectedItem;
			//Заполняем
			treeGridView1.Rows.Clear();
			if (item == null) {
				btnEditDicionary.Enabled = false;
				return;
			}
			btnEditDicionary.Enabled = true;
			CreateHeader(item);
			CreateBody(item);
			treeGridView1.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCellsExceptHeader);
		}

		private void CreateHeader(WorkType work) {
			// Removes the previous work type's parameter columns, which sit between ColumnTRK and
			// ColumnCost1, starting from the right. Example: with ColumnTRK at 1 and ColumnCost1
			// at 4, columns 3 and then 2 are removed.
			for (int i = ColumnCost1.Index; i - 1 > ColumnTRK.Index; i--) treeGridView1.Columns.RemoveAt(i - 1);
			int curIndex = ColumnCost1.Index;
			if (work.InvestProgramTemplate == null || work.InvestProgramTemplate == String.Empty) {
				templateFlag = false;
				foreach (WorkTypeParam param in work.WorkTypeParams) {
					DataGridViewTextBoxColumn column = new DataGridViewTextBoxColumn();
					column.Name = param.ParamName;
					column.HeaderText = param.ParamName;
					// Tag holds the parameter id, which FindCellPosition matches when filling
					// rows.
					column.Tag = param.Id;
					treeGridView1.Columns.Insert(curIndex, column);
					curIndex++;
				}
			}
			else {
				templateFlag = true;
				string[] templatesStrs = work.InvestProgramTemplate.Split('$');
				for (int i = 0; i < templatesStrs.Length - 1; i += 2) {
					DataGridViewTextBoxColumn column = new DataGridViewTextBoxColumn();
					column.Name = templatesStrs[i];
					column.HeaderText = templatesStrs[i];
					// Tag holds the template half of the pair, which CreateBody evaluates for each
					// item.
					column.Tag = templatesStrs[i + 1];
					treeGridView1.Columns.Insert(curIndex, column);
					curIndex++;
				}
			}
		}

		/// <summary>
		/// Adds one row per item of the work type and a final subtotal row. Row arrays are sized to
		/// the current column count, so CreateHeader must run first. Cost cells whose formula
		/// failed turn red.
		/// </summary>
		private void CreateBody(WorkType work) {
			IList<SpecItem> items = new List<SpecItem>();
			if (!associations.TryGetValue(work, out items)) return;
			Object[] subTotalRow = new Object[treeGridView1.ColumnCount];
			// The label goes in column 1, which is ColumnTRK. Summing starts after that column, so
			// the label is kept.
			subTotalRow[1] = "Итого";
			progressBar.Maximum = items.Count;
			progressBar.Value = 0;
			foreach (SpecItem item in items) {
				//creating row
				Object[] row = new Object[treeGridView1.ColumnCount];
				row[ColumnName.Index] = "Пункт ТУ №" + item.Spec.SpecNumber;
				row[ColumnTRK.Index] = item.Spec.TRKSpecNumber;
				if (templateFlag) {
					for (int i = ColumnTRK.Index + 1; i < ColumnCost1.Index; i++) row[i] = GetParamValueFromTemplate(item, (String)treeGridView1.Columns[i].Tag);
				}
				else {
					// Each parameter value goes to the column whose Tag equals the parameter's
					// work type parameter id; FindCellPosition throws if no column matches.
					foreach (SpecItemParam param in item.SpecItemParams) {
						//Set parameters
						int ind = FindCellPosition(treeGridView1, param.Id.WorkTypeParam.Id);
						row[ind] = GetParamValue(param);
					}
				}
				row[ColumnDetail.Index] = item.Details;
				row[ColumnID.Index] = item.Id;
				decimal summa = GetCostFromFormula1(item, out bool isSummaError);
				row[ColumnCost1.Index] = summa;
				row[ColumnCost2.Index] = GetCostFromFormula2(item, out bool isCost2Error);
				row[ColumnCost3.Index] = GetCostFromFormula3(item, out bool isCost3Error);
				row[ColumnPIR.Index] = (summa * numericPIR.Value / 100.0M);
				row[ColumnAll.Index] = (summa * (1.0M + numericPIR.Value / 100.0M));
				DataGridViewRow drow = treeGridView1.Rows[treeGridView1.Rows.Add(row)];
				if (isSummaError) {  //устанавливаем в случае возникновении ошибки кард-ть
					drow.Cells[this.ColumnCost1.Index].Style.BackColor = Color.Red;
				}
				if (isCost2Error) {
					drow.Cells[this.ColumnCost2.Index].Style.BackColor = Color.Red;
				}
				if (isCost3Error) {
					drow.Cells[this.ColumnCost3.Index].Style.BackColor = Color.Red;
				}

				//Footer
				for (int i = ColumnTRK.Index+1; i < treeGridView1.ColumnCount; i++) {
					// SumValue ignores null and non-numeric cells, so text columns stay empty in
					// the subtotal.
					SumValue(ref subTotalRow[i], row[i]);
				}
				progressBar.PerformStep();
			}

			treeGridView1.Rows.Add(subTotalRow);
		}

		/// <summary>
		/// Fills the template from the item. A result starting with ~ has the ~ removed and is
		/// evaluated as an expression; a failed evaluation is logged and gives an empty string. Any
		/// other result is returned as filled.
		/// </summary>
		private string GetParamValueFromTemplate(SpecItem item, string paramTemplate) {
			string parsedVal = Utils.ParseSpecItemTemplate(item, paramTemplate);
			string res;
			if (parsedVal.StartsWith("~")) {
				try {
					res = ExpressionAnaliz.Work(parsedVal.Remove(0, 1)).ToString();
				}
				catch (Exception e) {
					Program.TCLog.Log("Неправильная формула",
						LogLevel.Error,
						false,
						e);
					res = string.Empty;
				}
			}
			else
				res = parsedVal;
			return res;
		}

		/// <summary>
		/// Adds cell to target as decimals. A null cell, or text that decimal.Parse rejects, leaves
		/// target unchanged; a null target takes the parsed value. Example: starting from null, the
		/// cells "2", "abc" and "3" give 5.
		/// </summary>
		private void SumValue(ref object target, object cell) {
			decimal tmp;
			try {
				tmp = decimal.Parse(cell.ToString());
			}
			catch { return; }
			if (target == null) target = tmp;
			else target = tmp + (decimal)target;
		}

		private string GetParamValue(SpecItemParam param) {
			// Scalar types return the stored text. Dict resolves the stored integer through
			// DictItem to its description, or returns a fixed error text when RefTypeID is -1. Obj
			// loads the PowerObject with that id and returns its name, or an empty string when it
			// is missing. Empty values and any other class give an empty string.
			switch ((TCWorkParamType)param.Id.WorkTypeParam.ParamClass) {
				case TCWorkParamType.String:
				case TCWorkParamType.Int:
				case TCWorkParamType.Float:
				case TCWorkParamType.Bool:
				case TCWorkParamType.Date:
					return param.ParamValue;
				case TCWorkParamType.Dict:
					if (param.ParamValue != null && param.ParamValue != string.Empty) {
						if (param.Id.WorkTypeParam.RefTypeID.Value == -1) return "Неправильные данные";
						else
							return new DictItem(param.Id.WorkTypeParam.RefTypeID.Value,
								int.Parse(param.ParamValue)).Description;
					}
					break;
				case TCWorkParamType.Obj:
					if (param.ParamValue != null && param.ParamValue != string.Empty) {
						var po = Session.Get<PowerObject>(int.Parse(param.ParamValue));
						if (po == null) {
							break;
						}
						else
							return po.Name;
					}
					break;
			}
			return string.Empty;
		}

		private int FindCellPosition(DataGridView treeGridView1, WorkTypeParamId tcWorkTypeParamId) {
			// Scans the columns in order and matches on Tag; the parameter hides the field of the
			// same name.
			foreach (DataGridViewColumn column in treeGridView1.Columns) {
				if (tcWorkTypeParamId.Equals(column.Tag)) {
					return column.Index;
				}
			}
			throw new Exception("Ненормальные данные");
		}

		private void treeGridView1_CellDoubleClick(object sender, DataGridViewCellEventArgs e) {
			// Double-clicking a cost cell of an item row starts editing, the only way to edit
			// because EditMode is EditProgrammatically. Double-clicking anywhere else opens the
			// row's spec.
			if (e.RowIndex == -1) return;
			DataGridViewRow row = treeGridView1.Rows[e.RowIndex];
			if ((e.ColumnIndex == ColumnCost1.Index && row.Cells[ColumnID.Index].Value != null) ||
				(e.ColumnIndex == ColumnCost2.Index && row.Cells[ColumnID.Index].Value != null) ||
				(e.ColumnIndex == ColumnCost3.Index && row.Cells[ColumnID.Index].Value != null)) {
				this.treeGridView1.BeginEdit(true);
			}
			else {
				OpenSpec(row);
			}
		}

		private void OpenSpec(DataGridViewRow row) {
			// Rows without an ID, such as the subtotal row, do nothing. Otherwise the spec of the
			// item's SpecItemId opens non-modally, owned by this form.
			Object o = row.Cells[ColumnID.Index].Value;
			if (o == null) return;
			Int32 specId = (o as SpecItemId).SpecID;
			SpecForm frm = new SpecForm(specId);
			frm.Show(this);
		}

		private void treeGridView1_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e) {
			// Right-clicking a header copies its text into the parameter filter. The dynamic
			// column headers are the parameter or template names that DeleteCheck compares.
			if (e.Button == MouseButtons.Right) textParameter.Text = treeGridView1.Columns[e.ColumnIndex].HeaderText;
		}

		private void comboWorkClass_SelectedIndexChanged(object sender, EventArgs e) {
			//find work types classes
			if (comboWorkClass.SelectedItem as string == allWork) {
				ArrayList list = new ArrayList();
				list.AddRange(this.associations.Keys);
				this.listWorks.DataSource = list;
			}
			else {
				ArrayList list = new ArrayList();
				foreach (WorkType wt in this.associations.Keys) {
					if (wt.WorkTypeClass == comboWorkClass.SelectedItem as string)
						list.Add(wt);
				}
				this.listWorks.DisplayMember = "Description";
				this.listWorks.DataSource = list;
			}
		}

		private void treeGridView1_CellClick(object sender, DataGridViewCellEventArgs e) {
			if (e.RowIndex == -1) return;
			// The formula button drops the in-memory override and recomputes all three costs from
			// the formula. Each result shows green, or red on failure. Tag false on the total cell
			// tells btnSave to delete the stored override; nothing is saved until then.
			if (e.ColumnIndex == ColumnFormula.Index) {
				if (listWorks.SelectedItem == null || !associations.TryGetValue((WorkType)listWorks.SelectedItem, out IList<SpecItem> list))
					return;
				SpecItem si = FindSpecItem(list, treeGridView1.Rows[e.RowIndex]);
				if (si == null)
					return;
				si.SpecItemCost = null;

				DataGridViewRow row = this.treeGridView1.Rows[e.RowIndex];
				DataGridViewCell cell1 = row.Cells[ColumnCost1.Index];
				DataGridViewCell cell2 = row.Cells[ColumnCost2.Index];
				DataGridViewCell cell3 = row.Cells[ColumnCost3.Index];

				bool error;
				decimal cost = GetCostFromFormula1(si, out error);
				cell1.Value = cost;
				cell1.Style.BackColor = error ? Color.Red : Color.Green;

				cell2.Value = GetCostFromFormula2(si, out error);
				cell2.Style.BackColor = error ? Color.Red : Color.Green;

				cell3.Value = GetCostFromFormula3(si, out error);
				cell3.Style.BackColor = error ? Color.Red : Color.Green;

				row.Cells[ColumnPIR.Index].Value = (cost * numericPIR.Value / 100.0M);
				row.Cells[ColumnAll.Index].Value = (cost * (1.0M + numericPIR.Value / 100.0M));
				cell1.Tag = false;
			}
		}

		private SpecItem FindSpecItem(IList<SpecItem> items, DataGridViewRow row)
		{
			// Returns null when no item has the row's ID.
			foreach (SpecItem item in items)
			{
				if (item.Id.Equals(row.Cells[ColumnID.Index].Value))
					return item;
			}
			return null;
		}

		private void treeGridView1_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e) {
			// Right-clicking a cell copies its text into the value filter.
			if (e.Button == MouseButtons.Right)
				if (e.RowIndex != -1 && e.ColumnIndex != -1)
					textValue.Text = treeGridView1[e.ColumnIndex, e.RowIndex].Value != null ?
						treeGridView1[e.ColumnIndex, e.RowIndex].Value.ToString() :
						string.Empty;
		}

		/// <summary>
		/// Tracks one sheet for ExcelOut: its next row, its fixed start column 2 and its next table
		/// number. The constructor reuses existing sheets in order and adds one once n passes their
		/// count. It cuts the name to the 31-character sheet-name limit and sets columns 5 to 31 to
		/// width 20.
		/// </summary>
		private class ExelSheetInfo {
			public IWorkSheet sheet;
			public int rowC = 1;
			public int colC = 2;
			public int num = 1;
			public ExelSheetInfo(IWorkBook book, string workClassName, int n) {
				sheet = n > book.Sheets.Count ? book.Sheets.Add() : book.Sheets[n];
				sheet.Name = workClassName.Length > 31 ? workClassName.Substring(0, 31) : workClassName;
				for(int i = 3;i<30;i++) {
					sheet.Columns[i + colC].ColumnWidth = 20.0;
				}
			}
		}

		/// <summary>
		/// Thrown inside the export to unwind on cancellation; ExcelOut catches it apart from real
		/// errors.
		/// </summary>
		private class CancelExeption : System.Exception {
			public CancelExeption() { }
		}

		NHibernate.ISession session;
		/// <summary>
		/// Opened on first use and kept for the form's lifetime, so loading, filtering and saving
		/// share one session.
		/// </summary>
		private NHibernate.ISession Session {
			get {
				if (session == null) session = Program.InfoPowerRepository.GetSession();
				return session;
			}
		}
	}
}
