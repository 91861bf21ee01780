/*
 * Backs the editing form for the project-work and construction-work (СМР) record of a connection
 * application, with tabs for the project, the works and the applicant's own project. Init keeps
 * only the application's spec items marked for the investment programme. It loads each item's
 * stored XML into worksData and binds the items to listWorks. Picking an item rebuilds the
 * dgvWorks columns from its work type and fills three rows: the plan, computed from cost formulas
 * and read-only, then the project and fact rows read from the XML. Cell edits write back into that
 * XML and refresh the cost totals. On save, AdditionalSave serializes the XML into each item's
 * byte data, saves the record and rebuilds the executor list from the grid. OnDirtyChange records
 * the current user as executor for the tab whose field changed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Lanrinix.InfoPower.Hibernate.Objects;
using Lanrinix.InfoPower.TechnologicalConnection.Controls;
using Lanrinix.InfoPower.TechnologicalConnection.Dialogs;
using NHibernate.Criterion;
using Lanrinix.InfoPower.TechnologicalConnection.Properties;

namespace Lanrinix.InfoPower.TechnologicalConnection.Forms
{
    /// <summary>
    /// Заявка на проектные работы
    /// </summary>
    public partial class PIRAndSMRForm : PIRAndSMRFormProxy
    {
        /// <summary>
        /// Runs only InitializeComponent and skips Init, so no record is loaded or bound.
        /// </summary>
        public PIRAndSMRForm()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Просмотр и редактирование
        /// </summary>
        public PIRAndSMRForm(int id) : base(id)
        {
            InitializeComponent();
            // Init runs after the base constructor, which is given the record id, so it relies on
            // EditObject and its TCApplication being set.
            Init();
        }

        /// <summary>
        /// Создание для заявки
        /// </summary>
        /// <param name="application">Заявка</param>
        public PIRAndSMRForm(TCApplication application)
        {
            InitializeComponent();
            int tcApplicationId = application.TCApplicationID;
            // The application is fetched again by id through this form's Session, so the new
            // record refers to an object from the same session that will save it.
            TCApplication owner = Session.Get<TCApplication>(tcApplicationId);
            EditObject = new PIRAndSMR(tcApplicationId, owner);
            Init();
        }

        protected void Init()
        {
            // Appends the application number to the designer caption "ПИР и СМР по заявке".
            Text += " номер " + EditObject.TCApplication.TCApplicationNumber;
            empProject.Organization = Program.OwnerOrganization;
            attachProject.StoreDocumentType = StoreDocumentType.ProjectAttach;
            attachTechWatch.StoreDocumentType = StoreDocumentType.ProjectRusTechWatchAttach;
            tcSpecItems = new List<SpecItem>();
            // Only items whose ForInvestProgramm is set and true are kept; a null flag counts as
            // false. tcSpecItems feeds both the works list and the totals.
            foreach (var specItem in EditObject.TCApplication.Spec.SpecItems)
            {
                if (specItem.ForInvestProgramm.HasValue && specItem.ForInvestProgramm.Value)
                    tcSpecItems.Add(specItem);
            }
            // XML is loaded before the list is bound, because binding can select the first item
            // and fill the grid, and that fill reads worksData.
            LoadSMRData(tcSpecItems);
            listWorks.DataSource = tcSpecItems;
            listWorks.DisplayMember = "WorkType";
            orgSMR.ObjectChange += orgSMR_ObjectChange;
            // Fills the nine total boxes once at start; afterwards only edits to the three cost
            // columns recalculate them.
            CalculateSumCost();
        }

        protected override void BaseEditorFormGeneric_Load(object sender, EventArgs e)
        {
            base.BaseEditorFormGeneric_Load(sender, e);
            // Without a fulfilment date on the application's spec, the two connection-deadline
            // pickers are hidden.
            if (!EditObject.TCApplication.Spec.FulfilmentDate.HasValue)
            {
                dtpNeedSMR.Visible = false;
                dtpNeedProject.Visible = false;
            }
            // The enable rules live in ValueChanged handlers, which do not run for values that are
            // already loaded. Calling them here with null arguments applies the rules to the saved
            // state.
            dtpProjectApplicantDateReady_ValueChanged(null, null);
            dtpStartSMR_ValueChanged(null, null);
            // Stores each saved executor's Employee in the Tag of its row's name cell, since
            // SaveSMRExecutors reads executors only from these Tags. This assumes grid row i shows
            // executor i of SMRWorksExecutors.
            for (int i = 0; i < EditObject.SMRWorksExecutors.Count; i++)
                dgvSMRExecutors[smrNameColumn, i].Tag = EditObject.SMRWorksExecutors[i].Executor;
        }

        protected override bool GetAccessRights()
        {
            // Editing rights come from the PIRAndSMR entry in the access table.
            return Utils.GetAccessFor(Edited.PIRAndSMR);
        }

        protected override void AdditionalSave(PIRAndSMR saveObject)
        {
            // XML from the works grid is copied into the spec items' byte data before the record
            // is saved. The executor list is rebuilt after the Session.Save call.
            SaveSMRData();
            Session.Save(saveObject);
            SaveSMRExecutors(saveObject);
        }

        /// <summary>
        /// Agreement, refusal, giving date and refusal reason are all off until the date the
        /// project arrived for agreement is checked. Unchecking that date also clears the three
        /// dependent dates.
        /// </summary>
        private void dtpProjectApplicantDateReady_ValueChanged(object sender, EventArgs e)
        {
            if (dtpProjectApplicantDateReady.Checked)
            {
                dtpProjectApplicantDateAgreement.Enabled = true;
                dtpProjectApplicantDateNotAgreement.Enabled = true;
                // Re-applies both branch rules. The refusal handler runs second, so when neither
                // date is checked it leaves the agreement date enabled and the reason box
                // disabled.
                dtpProjectApplicantDateAgreement_ValueChanged(null, null);
                dtpProjectApplicantDateNotAgreement_ValueChanged(null, null);
            }
            else
            {
                dtpProjectApplicantDateAgreement.Checked = false;
                dtpProjectApplicantDateNotAgreement.Checked = false;
                dtpProjectApplicantDateAgreement.Enabled = false;
                dtpProjectApplicantDateNotAgreement.Enabled = false;
                dtpProjectApplicantGiving.Checked = false;
                dtpProjectApplicantGiving.Enabled = false;
                cbNotAgreement.Enabled = false;
            }
        }

        /// <summary>
        /// A checked agreement date makes the refusal date unavailable and allows the date the
        /// agreed project was handed to the applicant. Unchecking it clears that handover date and
        /// reopens refusal.
        /// </summary>
        private void dtpProjectApplicantDateAgreement_ValueChanged(object sender, EventArgs e)
        {
            if (dtpProjectApplicantDateAgreement.Checked)
            {
                dtpProjectApplicantGiving.Enabled = true;
                dtpProjectApplicantDateNotAgreement.Enabled = false;
                cbNotAgreement.Enabled = false;
            }
            else
            {
                dtpProjectApplicantGiving.Enabled = false;
                dtpProjectApplicantGiving.Checked = false;
                dtpProjectApplicantDateNotAgreement.Enabled = true;
            }
        }

        /// <summary>
        /// The mirror of the agreement rule: a checked refusal date locks agreement and the
        /// handover date and enables the refusal reason.
        /// </summary>
        private void dtpProjectApplicantDateNotAgreement_ValueChanged(object sender, EventArgs e)
        {
            if (dtpProjectApplicantDateNotAgreement.Checked)
            {
                dtpProjectApplicantGiving.Enabled = false;
                dtpProjectApplicantDateAgreement.Enabled = false;
                cbNotAgreement.Enabled = true;
            }
            else
            {
                dtpProjectApplicantDateAgreement.Enabled = true;
                cbNotAgreement.Enabled = false;

            }
        }

        /// <summary>
        /// Wired to both project radio buttons. The project panel is disabled while "Нет" is
        /// checked.
        /// </summary>
        private void radioProjectNotNeed_CheckedChanged(object sender, EventArgs e)
        {
            panelProject.Enabled = !radioProjectNotNeed.Checked;
            // When the project is needed and no number exists, a default is made from the current
            // date (year-month-day) followed by the "-ЭС" suffix. An existing number is never
            // overwritten.
            if (radioProjectNeed.Checked && textProjectNumber.Text == string.Empty)
            {
                          textProjectNumber.Text = DateTime.Now.ToString("yyyy-MM-dd")+"-ЭС";
            }
        }

        private void radioProjectWatchNotNeed_CheckedChanged(object sender, EventArgs e)
        {
            // The supervision-agreement table is usable unless "Нет" is chosen; only the "Нет"
            // button is wired, which covers both because checking either button of the pair
            // changes its state.
            tlpTechWatch.Enabled = !radioProjectWatchNotNeed.Checked;
        }

        private void rdProjectApplicantNotNeed_CheckedChanged(object sender, EventArgs e)
        {
            // The same rule for the applicant's project table, keyed on the "Нет" button of "Есть
            // проект".
            tlpProjectApplicant.Enabled = !rdProjectApplicantNotNeed.Checked;
        }

        private void radioWorksNeed_CheckedChanged(object sender, EventArgs e)
        {
            // Only radioWorksNeed is wired. That is enough because checking either button of the
            // pair changes radioWorksNeed's state.
            panelWorks.Enabled = !radioWorksNotNeed.Checked;
        }

        private void dtpStartSMR_ValueChanged(object sender, EventArgs e)
        {
            // An end date can only be set once a start date is checked. Unchecking the start
            // clears and disables the end.
            if (dtpStartSMR.Checked)
                dtpEndSMR.Enabled = true;
            else
            {
                dtpEndSMR.Checked = false;
                dtpEndSMR.Enabled = false;
            }
        }

        private void orgSMR_ObjectChange(object sender, EventArgs e)
        {
            // SMR executors are chosen from the selected SMR organization, so the executor grid
            // and its buttons stay disabled until one is picked.
            if (orgSMR.KeepObject == null)
            {
                dgvSMRExecutors.Enabled = false;
                btnAddSMRExecutor.Enabled = false;
                btnRemoveSMRExecutor.Enabled = false;
            }
            else
            {
                dgvSMRExecutors.Enabled = true;
                btnAddSMRExecutor.Enabled = true;
                btnRemoveSMRExecutor.Enabled = true;
            }
        }

        private void btnDefSMR_Click(object sender, EventArgs e)
        {
            // Sets the SMR organization to the program's owner organization, the same one Init
            // gives the project employer control.
            orgSMR.KeepObject = Program.OwnerOrganization;
        }

        private void LoadSMRData(IList<SpecItem> items)
        {
            foreach (SpecItem item in items)
            {
                // Items without stored data get no entry here; dgvWorks_CellEndEdit creates one on
                // their first edit.
                if (item.SpecItemData != null && item.SpecItemData.Data != null)
                {
                    XmlDocument data = new XmlDocument();
                    Stream stream = new MemoryStream(item.SpecItemData.Data);
                    try
                    {
                        // Parse errors are swallowed. A failed load leaves DocumentElement null,
                        // and the next check then skips the item.
                        data.Load(stream);
                    }
                    catch
                    {
                    }
                    if (data.DocumentElement == null)
                        continue;
                    // A clone is stored, so later edits change only the dictionary copy until
                    // SaveSMRData writes it back.
                    worksData.Add(item, (XmlDocument) data.Clone());
                }
            }
        }
        private void SaveSMRData()
        {
            // Only items present in worksData are written, meaning those loaded with a root
            // element or edited in this session. Other items keep their bytes untouched.
            foreach (KeyValuePair<SpecItem, XmlDocument> pair in worksData)
            {
                Stream stream = new MemoryStream();
                pair.Value.Save(stream);
                if (pair.Key.SpecItemData == null)
                    pair.Key.SpecItemData = new SpecItemData(pair.Key.Id, pair.Key);
                pair.Key.SpecItemData.Data = new byte[stream.Length];
                // The stream is rewound after Save, because Save leaves the position at the end
                // and reading from there would copy nothing.
                stream.Seek(0, SeekOrigin.Begin);
                stream.Read(pair.Key.SpecItemData.Data, 0, (int)stream.Length);
            }
        }

        private void dgvWorks_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Plan row 0 is read-only, so edits come from row 1, stored under a "Project" node, or
            // from row 2, stored under "Fact".
            SpecItem item = (SpecItem) listWorks.SelectedItem;
            XmlDocument data;
            XmlNode dataRoot;
            // The first edit of an item without XML creates a document with a "Columns" root and
            // registers it, so SaveSMRData will persist it.
            if (!worksData.TryGetValue(item, out data))
            {
                data = new XmlDocument();
                dataRoot = data.CreateElement("Columns");
                data.AppendChild(dataRoot);
                worksData.Add(item, data);
            }
            else
                dataRoot = data.DocumentElement;
            int rowIndex = e.RowIndex;
            XmlNode persentNode;
            if (rowIndex == 1)
            {
                persentNode = Utils.FindChildNodeByName(dataRoot, "Project");
                if (persentNode == null)
                {
                    persentNode = data.CreateElement("Project");
                    dataRoot.AppendChild(persentNode);
                }
                else
                    persentNode.RemoveAll();
            }
            else
            {
                persentNode = Utils.FindChildNodeByName(dataRoot, "Fact");
                if (persentNode == null)
                {
                    persentNode = data.CreateElement("Fact");
                    dataRoot.AppendChild(persentNode);
                }
                else
                    persentNode.RemoveAll();
            }
            // Covers every column after the name column and before the PIR column. These are the
            // work-type parameter columns inserted by CreateHeader plus the three cost columns.
            // PIR, total and details are never stored.
            for (int i = ColumnName.Index + 1; i < ColumnPIR.Index; i++)
            {
                object value = dgvWorks.Rows[rowIndex].Cells[i].Value;
                // Empty cells produce no ColumnValue element, so a cleared cost is absent rather
                // than stored as zero.
                if (value == null ||(value.ToString() == string.Empty))
                    continue;
                XmlNode valueNode = data.CreateElement("ColumnValue");
                XmlAttribute nameAttr = data.CreateAttribute("ColumnName");
                nameAttr.InnerText = dgvWorks.Columns[i].Name;
                valueNode.Attributes.Append(nameAttr);
                valueNode.InnerText = value.ToString();
                persentNode.AppendChild(valueNode);
            }
            // Totals change only through cost columns, so parameter edits skip the recalculation.
            if (e.ColumnIndex == ColumnCost1.Index || e.ColumnIndex == ColumnCost2.Index ||
                e.ColumnIndex == ColumnCost3.Index)
                CalculateSumCost();
            // Marks the form as changed for the grid, since its values live in worksData rather
            // than in a bound property.
            reflector.SetDirty(dgvWorks);
        }

        private void listWorks_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Rows are cleared before the null check, so a lost selection leaves an empty grid.
            dgvWorks.Rows.Clear();
            SpecItem item = (SpecItem)(sender as ListBox).SelectedItem;
            if (item == null)
                return;
            // Columns must be rebuilt first: FillSMRGrid sizes its row array from the column count
            // and locates parameters by column Tag.
            CreateHeader(item.WorkType);
            FillSMRGrid(item);
        }

        private void CreateHeader(WorkType work)
        {
            // Removes the previous work type's parameter columns between ColumnName and
            // ColumnCost1. With ColumnName at 0, parameters at 1 and 2 and ColumnCost1 at 3: i=3
            // removes index 2, i=2 removes index 1, and i=1 stops. i is fixed at the start, so the
            // shifting ColumnCost1.Index does not disturb the loop.
            for (int i = ColumnCost1.Index; i - 1 > ColumnName.Index; i--)
                dgvWorks.Columns.RemoveAt(i - 1);
            int pos = ColumnCost1.Index;
            DataGridViewColumn column;
            foreach (WorkTypeParam param in work.WorkTypeParams)
            {
                // Only integer and float parameters get a numeric column; any other parameter
                // class gets no column and so is absent from the grid.
                if (param.ParamClass == (int)TCWorkParamType.Int)
                    column = new Lanrinix.Controls.IntNumericUpDownColumn();
                else if (param.ParamClass == (int)TCWorkParamType.Float )
                    column = new Lanrinix.Controls.RealNumericUpDownColumn<double>();
                else
                    column = null;
                if (column != null)
                {
                    column.Name = param.ParamName;
                    column.HeaderText = param.ParamName;
                    // The Tag holds the work-type parameter id, which FindCellPosition matches
                    // against each spec item parameter.
                    column.Tag = param.Id;
                    // Inserting at the moving position keeps the parameters in WorkTypeParams
                    // order, directly before ColumnCost1.
                    dgvWorks.Columns.Insert(pos, column);
                    pos++;
                }
            }
        }

        private void FillSMRGrid(SpecItem item)
        {
            object[] row = new object[dgvWorks.ColumnCount];
            // Index 0 is ColumnName, the first column added in the designer; CreateHeader only
            // inserts after it.
            row[0] = "По плану:";
            foreach (SpecItemParam param in item.SpecItemParams)
            {
                // Parameters whose class has no column yield -1 and are left out of the plan row.
                int pos = FindCellPosition(dgvWorks, param.Id.WorkTypeParam.Id);
                if (pos == -1)
                    continue;
                row[pos] = GetParamValue(param);
            }
            row[ColumnDetail.Index] = item.Details;
            bool error;
            decimal cost = GetCostFromFormula1(item, out error);
            row[ColumnCost1.Index] = cost;
            bool error2;
            row[ColumnCost2.Index] = GetCostFromFormula2(item, out error2);
            bool error3;
            row[ColumnCost3.Index] = GetCostFromFormula3(item, out error3);
            // The PIR constant is a percentage read from the COM connector's float constants and
            // parsed via its string form.
            decimal pir = decimal.Parse(COMConnector.PIS.GetFloatConst("PIR").ToString());
            // With a cost of 1000 and PIR 10, the PIR column shows 1000*10/100 = 100 and the total
            // shows 1000*(1+10/100) = 1100.
            row[ColumnPIR.Index] = cost*pir/100;
            row[ColumnAll.Index] = cost*(((decimal) 1) + (pir/100));
            DataGridViewRow viewRow = dgvWorks.Rows[dgvWorks.Rows.Add(row)];
            // A cost whose formula failed shows 0 on a red background, marking that figure as not
            // computed.
            if (error)
                viewRow.Cells[ColumnCost1.Index].Style.BackColor = System.Drawing.Color.Red;
            if (error2)
                viewRow.Cells[ColumnCost2.Index].Style.BackColor = System.Drawing.Color.Red;
            if (error3)
                viewRow.Cells[ColumnCost3.Index].Style.BackColor = System.Drawing.Color.Red;

            // The plan row is derived from the application data and cannot be edited here.
            viewRow.ReadOnly = true;
            viewRow = dgvWorks.Rows[dgvWorks.Rows.Add()];
            viewRow.Cells[ColumnName.Index].Value = "По проекту:";
            XmlDocument data = null;
            // When the item has no XML, TryGetValue sets data to null, and the fact branch below
            // checks for that.
            if (worksData.TryGetValue(item, out data))
            {
                XmlNode persentNode = Utils.FindChildNodeByName(data.DocumentElement, "Project");
                if (persentNode != null)
                {
                    foreach (XmlNode valueNode in persentNode)
                    {
                        string colName = Utils.GetAttributeValue(valueNode, "ColumnName");
                        if (!dgvWorks.Columns.Contains(colName))
                            continue;
                        // Values are matched by column name; names no longer among the current
                        // columns are skipped.
                        dgvWorks[colName, 1].Value = valueNode.InnerText;
                    }
                    // Only the total is recomputed from the stored general cost (0 when absent).
                    // The PIR cell of this row stays empty.
                    string mainPersent = dgvWorks[ColumnCost1.Index, 1].Value != null ? dgvWorks[ColumnCost1.Index, 1].Value.ToString() : "0";
                    dgvWorks[ColumnAll.Index, 1].Value = decimal.Parse(mainPersent) * (1 + pir / 100);
                }
            }
            viewRow = dgvWorks.Rows[dgvWorks.Rows.Add()];
            viewRow.Cells[ColumnName.Index].Value = "По факту:";
            if (data != null)
            {
                XmlNode persentNode = Utils.FindChildNodeByName(data.DocumentElement, "Fact");
                if (persentNode != null)
                {
                    foreach (XmlNode valueNode in persentNode)
                    {
                        string colName = Utils.GetAttributeValue(valueNode, "ColumnName");
                        if (!dgvWorks.Columns.Contains(colName))
                            continue;
                        dgvWorks[colName, 2].Value = valueNode.InnerText;
                    }
                    string mainPersent = dgvWorks[ColumnCost1.Index, 2].Value != null ? dgvWorks[ColumnCost1.Index, 2].Value.ToString() : "0";
                    dgvWorks[ColumnAll.Index, 2].Value = decimal.Parse(mainPersent)*(1 + pir / 100);
                }
                else
                {
                    // With no "Fact" node, ColumnValue elements directly under the root are read
                    // as fact values. CalculateSumCost sums only the Project and Fact nodes, not
                    // these.
                    persentNode = Utils.FindChildNodeByName(data.DocumentElement, "ColumnValue");
                    if (persentNode != null)
                    {
                        foreach (XmlNode valueNode in data.DocumentElement)
                        {
                            string colName = Utils.GetAttributeValue(valueNode, "ColumnName");
                            if (!dgvWorks.Columns.Contains(colName))
                                continue;
                            dgvWorks[colName, 2].Value = valueNode.InnerText;
                        }
                        string mainPersent = dgvWorks[ColumnCost1.Index, 2].Value != null ? dgvWorks[ColumnCost1.Index, 2].Value.ToString() : "0";
                        dgvWorks[ColumnAll.Index, 2].Value = decimal.Parse(mainPersent)*(1 + pir / 100);
                    }
                }
            }
        }

        private string GetParamValueFromTemplate(SpecItem item, string paramTemplate)
        {
            // The template is expanded against the item. A result starting with "~" is treated as
            // an expression: the marker is stripped, the rest is evaluated, and an evaluation
            // failure is logged and returns an empty string.
            string result = Utils.ParseSpecItemTemplate(item, paramTemplate);
            if (result.StartsWith("~"))
            {
                try
                {
                    return ExpressionAnaliz.Work(result.Remove(0, 1)).ToString();
                }
                catch (Exception ex)
                {
                    Program.TCLog.Log("Неправильная формула", LogLevel.Error, false, ex);
                }
                return string.Empty;
            }
            return result;
        }

        private string GetParamValue(SpecItemParam param)
        {
            // Simple classes return the stored text unchanged. Dictionary and object classes store
            // an id, which is turned into a display text.
            switch ((TCWorkParamType)param.Id.WorkTypeParam.ParamClass)
            {
                case TCWorkParamType.Int:
                case TCWorkParamType.Float:
                case TCWorkParamType.String:
                case TCWorkParamType.Bool:
                case TCWorkParamType.Date:
                    return param.ParamValue;
                case TCWorkParamType.Dict:
                    if (param.ParamValue != null && param.ParamValue != string.Empty)
                    {
                        // A reference type id of -1 yields the fixed text "Неправильные данные"
                        // instead of a dictionary lookup.
                        if (param.Id.WorkTypeParam.RefTypeID.Value == -1)
                            return "Неправильные данные";
                        return new DictItem(param.Id.WorkTypeParam.RefTypeID.Value, int.Parse(param.ParamValue)).Description;
                    }
                    break;
                case TCWorkParamType.Obj:
                    if (param.ParamValue != null && param.ParamValue != string.Empty)
                    {
                        // The object id is looked up in the session; a missing object falls
                        // through to the empty string.
                        PowerObject obj = Session.Get<PowerObject>(int.Parse(param.ParamValue));
                        if (obj == null)
                            break;
                        return obj.Name;
                    }
                    break;
            }
            return string.Empty;
        }

        private int FindCellPosition(DataGridView grid, WorkTypeParamId tcWorkTypeParamId)
        {
            // Returns the index of the first column whose Tag equals the id, or -1. Fixed designer
            // columns have no Tag and never match.
            foreach (DataGridViewColumn column in grid.Columns)
            {
                if (tcWorkTypeParamId.Equals(column.Tag))
                    return column.Index;
            }
            return -1;
        }
        /// <summary>
        /// The filtered spec items from Init, shared by the works list and CalculateSumCost.
        /// </summary>
        IList<SpecItem> tcSpecItems;
        private void CalculateSumCost()
        {
            bool error;
            decimal planMain = new decimal(0);
            decimal planMaterial = new decimal(0);
            decimal planMech = new decimal(0);
            decimal projectMain = new decimal(0);
            decimal projectMaterial = new decimal(0);
            decimal projectMech = new decimal(0);
            decimal factMain = new decimal(0);
            decimal factMaterial = new decimal(0);
            decimal factMech = new decimal(0);
            // Plan totals come from the cost formulas for every item. Project and fact totals come
            // from worksData, so items without XML add only to the plan.
            foreach (var spec in tcSpecItems)
            {
                planMain += GetCostFromFormula1(spec, out error);
                planMaterial += GetCostFromFormula2(spec, out error);
                planMech += GetCostFromFormula3(spec, out error);
                XmlDocument data;
                // Items without XML contribute only to the plan totals.
                if (!worksData.TryGetValue(spec, out data))
                    continue;
                XmlNode persentNode = Utils.FindChildNodeByName(data.DocumentElement, "Project");
                if (persentNode != null)
                {
                    foreach (XmlNode valueNode in persentNode)
                    {
                        string colName = Utils.GetAttributeValue(valueNode, "ColumnName");
                        // Stored values are matched to the three cost columns by column name.
                        // Parameter values under the same node are ignored, and unparseable text
                        // adds nothing.
                        if (colName == ColumnCost1.Name)
                        {
                            try
                            {
                                projectMain += decimal.Parse(valueNode.InnerText);
                            }
                            catch
                            {
                                //ничего не делаем
                            }
                        }
                        else if (colName == ColumnCost2.Name)
                        {
                            try
                            {
                                projectMaterial += decimal.Parse(valueNode.InnerText);
                            }
                            catch
                            {
                                //ничего не делаем
                            }
                        }
                        else if (colName == ColumnCost3.Name)
                        {
                            try
                            {
                                projectMech += decimal.Parse(valueNode.InnerText);
                            }
                            catch
                            {
                                //ничего не делаем
                            }
                        }
                    }
                }
                persentNode = Utils.FindChildNodeByName(data.DocumentElement, "Fact");
                if (persentNode != null)
                {
                    foreach (XmlNode valueNode in persentNode)
                    {
                        string colName = Utils.GetAttributeValue(valueNode, "ColumnName");
                        if (colName == ColumnCost1.Name)
                        {
                            try
                            {
                                factMain += decimal.Parse(valueNode.InnerText);
                            }
                            catch
                            {
                                //ничего не делаем
                            }
                        }
                        else if (colName == ColumnCost2.Name)
                        {
                            try
                            {
                                factMaterial += decimal.Parse(valueNode.InnerText);
                            }
                            catch
                            {
                                //ничего не делаем
                            }
                        }
                        else if (colName == ColumnCost3.Name)
                        {
                            try
                            {
                                factMech += decimal.Parse(valueNode.InnerText);
                            }
                            catch
                            {
                                //ничего не делаем
                            }
                        }
                    }
                }
            }
            // Totals are shown with decimal's default formatting and are not rounded.
            textPlanAllCost.Text = planMain.ToString();
            textPlanMaterialCost.Text = planMaterial.ToString();
            textPlanMechCost.Text = planMech.ToString();
            textProjectAllCost.Text = projectMain.ToString();
            textProjectMaterialCost.Text = projectMaterial.ToString();
            textProjectMechCost.Text = projectMech.ToString();
            textFactAllCost.Text = factMain.ToString();
            textFactMaterialCost.Text = factMaterial.ToString();
            textFactMechCost.Text = factMech.ToString();
        }

        private decimal GetCostFromFormula1(SpecItem item, out bool error)
        {
            // A stored cost on the item overrides the formula and never sets the error flag.
            // Formula2 and Formula3 apply the same rule to material and mechanism costs.
            error = false;
            if ((item.SpecItemCost != null) && (item.SpecItemCost.CostSum.HasValue))
                return item.SpecItemCost.CostSum.Value;
            return GetCostFromFormula(item, out error, TCWorkTypeCostPart.Sum);
        }

        private decimal GetCostFromFormula2(SpecItem item, out bool error)
        {
            error = false;
            if ((item.SpecItemCost != null) && (item.SpecItemCost.CostMaterial.HasValue))
                return item.SpecItemCost.CostMaterial.Value;
            return GetCostFromFormula(item, out error, TCWorkTypeCostPart.Material);
        }

        private decimal GetCostFromFormula3(SpecItem item, out bool error)
        {
            error = false;
            if ((item.SpecItemCost != null) && (item.SpecItemCost.CostMechanical.HasValue))
                return item.SpecItemCost.CostMechanical.Value;
            return GetCostFromFormula(item, out error, TCWorkTypeCostPart.Mechanical);
        }

        private static decimal GetCostFromFormula(SpecItem item, out bool error, TCWorkTypeCostPart costType)
        {
            error = false;
            // A spec item without a work type or cost expression costs 0 and is not an error.
            if (item.WorkType == null || item.WorkType.CostExpr == null || item.WorkType.CostExpr == string.Empty)
            {
                return new decimal(0);
            }
            // The same cost expression is expanded for each cost part, with the part passed to the
            // template parser.
            string formula = Utils.ParseSpecItemTemplate(item, item.WorkType.CostExpr, costType);
            decimal cost = new decimal(0);
            try
            {
                cost = ExpressionAnaliz.Work(formula);
            }
            catch (Exception ex)
            {
                Program.TCLog.Log("Неправильная формула", LogLevel.Error, false, ex);
                // On a failed evaluation the cost stays 0 and the flag is set, which FillSMRGrid
                // shows in red.
                error = true;
            }
            return cost;
        }

        private void SaveSMRExecutors(PIRAndSMR applicationWorks)
        {
            // The executor list is rebuilt from scratch on each save. Rows whose name cell has no
            // Employee in its Tag are dropped.
            applicationWorks.SMRWorksExecutors.Clear();
            foreach (DataGridViewRow row in dgvSMRExecutors.Rows)
            {
                if (row.IsNewRow)
                    continue;
                Employee executor = (Employee)row.Cells[smrNameColumn].Tag;
                if (executor != null)
                    applicationWorks.SMRWorksExecutors.Add(new WorksToExecutor(executor));
            }
        }

        /// <summary>
        /// Name of the executor name column. The Tag of its cell carries the Employee object saved
        /// by SaveSMRExecutors.
        /// </summary>
        private const string smrNameColumn = "Executor.Name";
        private void btnAddSMRExecutor_Click(object sender, EventArgs e)
        {
            FindEmployersDialog dialog = new FindEmployersDialog(Session);
            // The employee search is restricted to the organization chosen in orgSMR.
            dialog.SetOrganization(orgSMR.KeepObject);
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                if (dialog.Selected != null)
                {
                    // A WorksToExecutor is reflected into a new row. The Employee is kept in the
                    // Tag because saving reads it from there, not from the displayed text.
                    var row = dgvSMRExecutors.ReflectObjectToDataGridRow(new WorksToExecutor(dialog.Selected), null);
                    row.Cells[smrNameColumn].Tag = dialog.Selected;
                    dgvSMRExecutors.CurrentCell = row.Cells[smrNameColumn];
                }
            }
        }

        private void btnRemoveSMRExecutor_Click(object sender, EventArgs e)
        {
            if (dgvSMRExecutors.RowCount > 0)
            {
                DataGridViewRow row = dgvSMRExecutors.CurrentRow;
                if (row != null)
                    dgvSMRExecutors.Rows.Remove(row);
            }
        }

        private void DeleteExecutorEnable()
        {
            btnRemoveSMRExecutor.Enabled = dgvSMRExecutors.RowCount > 0;
        }

        private void dgvSMRExecutors_SelectionChanged(object sender, EventArgs e)
        {
            DataGridViewRow row = dgvSMRExecutors.CurrentRow;
            // Removal is allowed only while a current row exists.
            btnRemoveSMRExecutor.Enabled = !(row == null);
        }

        private void btnApplication_Click(object sender, EventArgs e)
        {
            // Opens the control form for the application's act without blocking this form.
            ActForm actForm = new ActForm(EditObject.TCApplication.Act.ActID);
            actForm.Show();
        }

        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The three executor controls share one location at the bottom of the form, so exactly
            // one is shown, matching the selected tab. The base executor label is hidden on any
            // other tab.
            if (tabControl1.SelectedTab == tpProject)
            {
                executorCtrProject.Visible = true;
                executorCtrProjectApplicant.Visible = false;
                executorCtrWorks.Visible = false;
                labelExecutorBase.Visible = true;
            }
            else if (tabControl1.SelectedTab == tpApplicantProject)
            {
                executorCtrProject.Visible = false;
                executorCtrProjectApplicant.Visible = true;
                executorCtrWorks.Visible = false;
                labelExecutorBase.Visible = true;
            }
            else if (tabControl1.SelectedTab == tpWorks)
            {
                executorCtrProject.Visible = false;
                executorCtrProjectApplicant.Visible = false;
                executorCtrWorks.Visible = true;
                labelExecutorBase.Visible = true;
            }
            else
            {
                executorCtrProject.Visible = false;
                executorCtrProjectApplicant.Visible = false;
                executorCtrWorks.Visible = false;
                labelExecutorBase.Visible = false;
            }
        }

        protected override void OnDirtyChange(object sender, EventArgs e)
        {
            base.OnDirtyChange(sender, e);
            if (sender is Control)
            {
                // Without a logged-in user no executor is stamped.
                if (Program.CurrentUser == null)
                    return;
                // A change to any listed project field makes the current user the project
                // executor; the applicant fields stamp the applicant-project executor.
                switch ((sender as Control).Name)
                {
                    case "radioProjectNeed":
                    case "radioProjectNotNeed":
                    case "textProjectNumber":
                    case "textProjectName":
                    case "dtpProjectGiveTask":
                    case "empProject":
                    case "dtpProjectPlan":
                    case "dtpProject":
                    case "attachProject":
                    case "numProjectCost":
                    case "numProjectSMRCost":
                    case "radioProjectWatchNeed":
                    case "radioProjectWatchNotNeed":
                    case "dtpProjectTechWatchGive":
                    case "dtpProjectTechWatchDate":
                    case "attachTechWatch":
                        executorCtrProject.Employee = Program.CurrentUser.Employee;
                        break;
                    case "rdProjectApplicantNeed":
                    case "rdProjectApplicantNotNeed":
                    case "orgProject":
                    case "textProjectApplicantNumber":
                    case "textProjectApplicantName":
                    case "dtpProjectApplicantDateReady":
                    case "dtpProjectApplicantDateAgreement":
                    case "dtpProjectApplicantDateNotAgreement":
                    case "dtpProjectApplicantGiving":
                    case "cbNotAgreement":
                        executorCtrProjectApplicant.Employee = Program.CurrentUser.Employee;
                        break;
                }
                // Works fields are found by searching tpWorks recursively for a control with the
                // sender's name, not by a fixed list.
                Control[] controls = tpWorks.Controls.Find((sender as Control).Name, true);
                if (controls.Length > 0)
                {
                    executorCtrWorks.Employee = Program.CurrentUser.Employee;
                }
            }
        }

        protected override void Program_ObjectChange(Actions action, int id, object obj, Control source)
        {
            base.Program_ObjectChange(action, id, obj, source);
        }
    }
}
