/*
 * Edits one technical-conditions record (Spec) for a connection application: it loads the record
 * and its application into the tabs, lets the user edit the spec items and each item's typed
 * parameters, and writes them back on save. The list `parameters` holds one property descriptor
 * per spec item and must stay index-aligned with the rows of dgvTCSpecItems. AdditionalLoad builds
 * those descriptors from stored SpecItemParam rows, the grid and menu handlers keep them aligned
 * as rows are added, inserted or removed, and LoadData turns them back into SpecItemParam rows
 * during save. A work type's printing template is previewed by resolving its brace placeholders
 * against grid cells, item parameters and related records.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Globalization;
using System.Windows.Forms;
using NHibernate;
using NHibernate.Criterion;
using Lanrinix.InfoPower.Hibernate;
using Lanrinix.InfoPower.Hibernate.Objects;
using LanrinixPower;
using Lanrinix.InfoPower.TechnologicalConnection.Controls;
using Lanrinix.InfoPower.TechnologicalConnection.Reports;
using Lanrinix.InfoPower.TechnologicalConnection.Dialogs;
using Lanrinix.InfoPower.Hibernate.Interfaces;

namespace Lanrinix.InfoPower.TechnologicalConnection.Forms
{
    public partial class SpecForm : TCSpecFormProxy
    {
        /// <summary>
        /// One descriptor per spec item, in row order: entry i feeds the property grid for row i
        /// and is read back by LoadData for SpecItems[i], so every row insert or removal must make
        /// the same change here.
        /// </summary>
        private IList<GenericPropertyCollection_CustomTypeDescriptor> parameters = new List<GenericPropertyCollection_CustomTypeDescriptor>();
        /// <summary>
        /// The application this spec belongs to. For a new spec it is set in the constructor; for
        /// an existing spec AdditionalLoad takes it from EditObject.
        /// </summary>
        private TCApplication app;
        /// <summary>
        /// True until the first successful save. It drives the number-uniqueness prompt in Save,
        /// the control prefill in AdditionalLoad and the PmaxSource update in AdditionalSave.
        /// </summary>
        private bool newSpec = false;

        /// <summary>
        /// Opens an existing spec by id; the base class is handed the id and loads the record.
        /// </summary>
        public SpecForm(int specId) : base(specId)
        {
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// Starts a new, unsaved spec for the given application.
        /// </summary>
        public SpecForm(TCApplication app) : base(new Spec())
        {
            InitializeComponent();
            // Re-reads the application through this form's session so that later lazy loads, such
            // as PowerOutlets and ConsumingObject, use this session.
            this.app = Session.Get<TCApplication>(app.TCApplicationID);
            EditObject.TCApplication = app;
            newSpec = true;
            Init();
        }

        /// <summary>
        /// Sets the distance checkbox from the stored DistanceType before any CheckedChanged
        /// handler is attached. Because of this order, the initial value does not run
        /// DistanceChecked and does not mark the form dirty. A null or unknown DistanceType matches
        /// no case and leaves all four boxes clear.
        /// </summary>
        private void Init()
        {
            switch (EditObject.DistanceType)
            {
                case 0: chkTownL300.Checked = true; break;
                case 1: chkTownG300.Checked = true; break;
                case 2: chkCountryL500.Checked = true; break;
                case 3: chkCountryG500.Checked = true; break;
            }
            chkCountryG500.CheckedChanged += new EventHandler(DistanceChecked);
            chkCountryL500.CheckedChanged += new EventHandler(DistanceChecked);
            chkTownG300.CheckedChanged += new EventHandler(DistanceChecked);
            chkTownL300.CheckedChanged += new EventHandler(DistanceChecked);
        }

        /// <summary>
        /// Runs after the base class has loaded EditObject into the controls. It tags rows, builds
        /// the parameter descriptors, prefills a new spec, adds the work-class column and tags the
        /// consumer rows.
        /// </summary>
        protected override void AdditionalLoad()
        {
            if (EditObject != null)
            {
                if (!newSpec)
                {
                    app = EditObject.TCApplication;
                    Text = EditObject.Title;
                }
                // Each item row's Tag gets its ItemNum. The grid rows are assumed to be in the
                // same order as EditObject.SpecItems.
                foreach (DataGridViewRow row in dgvTCSpecItems.Rows)
                {
                    if (row.IsNewRow) continue;
                    row.Tag = EditObject.SpecItems[row.Index].Id.ItemNum;
                }
                // One descriptor is created for every SpecItem, in order. It is added before the
                // WorkType null check, so an item without a work type still takes up its slot and
                // the later slots stay aligned.
                foreach (SpecItem row in EditObject.SpecItems)
                {
                    GenericPropertyCollection_CustomTypeDescriptor newDescriptor = new GenericPropertyCollection_CustomTypeDescriptor();
                    parameters.Add(newDescriptor);
                    if (row.WorkType == null) continue;
                    foreach (WorkTypeParam cfg in row.WorkType.WorkTypeParams)
                    {
                        SpecItemParamId id = new SpecItemParamId(row, cfg);
                        // Loads the stored value for this item and parameter by its composite key;
                        // null means nothing was saved, and the property then starts empty.
                        SpecItemParam param = (SpecItemParam)Session.Get(typeof(SpecItemParam), id);
                        Attribute paramAttr = new ItemParamAttribute(cfg);
                        // Each parameter class becomes a typed property. The stored string is
                        // parsed back in the same format LoadData writes, and ItemParamAttribute
                        // is attached so the save step can find the WorkTypeParam again.
                        switch ((TCWorkParamType)cfg.ParamClass)
                        {
                            case TCWorkParamType.Bool:
                                Attribute[] boolAttrs = {
                                    new TypeConverterAttribute(typeof(BooleanTypeConverter)),
                                    paramAttr
                                };
                                // Uses bool.Parse, not TryParse, so a stored value must be exactly
                                // a boolean literal such as "True" or "False".
                                if (param != null)
                                    newDescriptor.AddProperty(new GenericProperty(cfg.Id.ParamNum, cfg.ParamName, bool.Parse(param.ParamValue), null, cfg.Description, typeof(bool?), boolAttrs));
                                else
                                    newDescriptor.AddProperty(new GenericProperty(cfg.Id.ParamNum, cfg.ParamName, null, null, cfg.Description, typeof(bool?), boolAttrs));
                                break;
                            case TCWorkParamType.Date:
                                Attribute[] dateAttrs = {paramAttr};
                                DateTime dt;
                                // Parsed with the current culture, matching the DateTime.ToString
                                // used when saving.
                                if (param != null && DateTime.TryParse(param.ParamValue, out dt))
                                    newDescriptor.AddProperty(new GenericProperty(cfg.Id.ParamNum, cfg.ParamName, dt, null, cfg.Description, typeof(DateTime?), dateAttrs));
                                else
                                    newDescriptor.AddProperty(new GenericProperty(cfg.Id.ParamNum, cfg.ParamName, null, null, cfg.Description, typeof(DateTime?), dateAttrs));
                                break;
                            case TCWorkParamType.Dict:
                                Attribute[] dictAttrs = {
                                new EditorAttribute(typeof(CustomEditor), typeof(UITypeEditor)),
                                new DictAttribute(cfg.RefTypeID),
                                paramAttr
                            };
                                DictItem di;
                                int dictId;
                                // A Dict property always gets a DictItem, with no id selected when
                                // nothing is stored, so the custom editor has the reference type
                                // even for an empty value.
                                if (param != null && int.TryParse(param.ParamValue, out dictId))
                                    di = new DictItem(cfg.RefTypeID.Value, dictId);
                                else
                                    di = new DictItem(cfg.RefTypeID.Value);
                                newDescriptor.AddProperty(new GenericProperty(cfg.Id.ParamNum, cfg.ParamName, di, null, cfg.Description, typeof(DictItem), dictAttrs));
                                break;
                            case TCWorkParamType.Float:
                                Attribute[] floatAttrs = {paramAttr};
                                // A "." decimal separator keeps the stored text independent of the
                                // user's culture; for example "12.5" reads as 12.5 even under a
                                // comma-decimal locale.
                                NumberFormatInfo nfi = new NumberFormatInfo();
                                nfi.NumberDecimalSeparator = ".";
                                double floatValue;
                                if (param != null && double.TryParse(param.ParamValue, NumberStyles.Float | NumberStyles.AllowThousands, nfi, out floatValue))
                                    newDescriptor.AddProperty(new GenericProperty(cfg.Id.ParamNum, cfg.ParamName, double.Parse(param.ParamValue, nfi), null, cfg.Description, typeof(double?), floatAttrs));
                                else
                                    newDescriptor.AddProperty(new GenericProperty(cfg.Id.ParamNum, cfg.ParamName, null, null, cfg.Description, typeof(double?), floatAttrs));
                                break;
                            case TCWorkParamType.Int:
                                Attribute[] intAttrs = {paramAttr};
                                int intValue;
                                if (param != null && int.TryParse(param.ParamValue, out intValue))
                                    newDescriptor.AddProperty(new GenericProperty(cfg.Id.ParamNum, cfg.ParamName, intValue, null, cfg.Description, typeof(int?), intAttrs));
                                else
                                    newDescriptor.AddProperty(new GenericProperty(cfg.Id.ParamNum, cfg.ParamName, null, null, cfg.Description, typeof(int?), intAttrs));
                                break;
                            case TCWorkParamType.Obj:
                                Attribute[] objAttrs = {
                                new EditorAttribute(typeof(CustomEditor), typeof(UITypeEditor)),
                                new ObjAttribute(cfg.RefTypeID),
                                paramAttr
                            };
                                int objId;
                                if (param != null && int.TryParse(param.ParamValue, out objId))
                                {
                                    // The stored text is a PowerObject id, which is resolved to
                                    // the entity through the session.
                                    PowerObject objValue = Session.Get<PowerObject>(objId);
                                    newDescriptor.AddProperty(new GenericProperty(cfg.Id.ParamNum, cfg.ParamName, objValue, null, cfg.Description, typeof(PowerObject), objAttrs));
                                }
                                else
                                    newDescriptor.AddProperty(new GenericProperty(cfg.Id.ParamNum, cfg.ParamName, null, null, cfg.Description, typeof(PowerObject), objAttrs));
                                break;
                            case TCWorkParamType.String:
                                Attribute[] strAttrs = {paramAttr};
                                if (param != null)
                                {
                                    newDescriptor.AddProperty(new GenericProperty(cfg.Id.ParamNum, cfg.ParamName, param.ParamValue, null, cfg.Description, typeof(string), strAttrs));
                                }
                                else
                                    newDescriptor.AddProperty(new GenericProperty(cfg.Id.ParamNum, cfg.ParamName, null, null, cfg.Description, typeof(string), strAttrs));
                                break;
                        }
                    }
                }
            }
            // A new spec is shown against a fresh Spec linked to the application, so the
            // application, contract and consuming-object fields are filled in before anything is
            // saved.
            if (newSpec)
            {
                // Clearing EditObject makes later code, including OnIssueDateChange, fall back to
                // the `app` field instead of the unsaved Spec.
                EditObject = null;
                Spec target = NewObject();
                reflector.ReflectObjectToControls(target, "Application");
                reflector.ReflectObjectToControls(target, "Contract");
                reflector.ReflectObjectToControls(target, "ConsumingObject");
                // Printing and opening the application or contract need a saved spec; Save enables
                // the print and contract buttons once a save succeeds.
                btnPrint.Enabled = false;
                btnShowTCApplication.Enabled = false;
                btnContractShow.Enabled = false;
                txtSpecNumber.Text = GenerateUniqNamber();
                if (Program.CurrentUser != null)
                {
                    executorControl.Employee = Program.CurrentUser.Employee;
                }
                // Checking the issue date and calling OnIssueDateChange sets a default expiry date
                // for the new spec.
                dtpIssueDate.Checked = true;
                OnIssueDateChange();
            }
            // The work-class combo column lists the distinct non-null WorkTypeClass values, with a
            // "<не задано>" entry first that means no filter. It is inserted at column index 2,
            // and CellEndEdit finds it by the name "WorkClass".
            DataGridViewComboBoxColumn classes = new DataGridViewComboBoxColumn();
            classes.Name = "WorkClass";
            classes.HeaderText = "Класс работы";
            ICriteria crit = Session.CreateCriteria(typeof(WorkType));
            IProjection prop = Projections.Property("WorkTypeClass");
            crit.SetProjection(Projections.Distinct(prop));
            crit.Add(Restrictions.IsNotNull(prop));
            IList list = crit.List();
            classes.Items.Clear();
            classes.Items.Add("<не задано>");
            classes.Items.AddRange((new ArrayList(list)).ToArray());
            // The drop-down is made as wide as the widest class name measured in the grid font,
            // and never narrower than the column's default drop-down width.
            int dropDownWidth = classes.DropDownWidth;
            using (Graphics g = dgvTCSpecItems.CreateGraphics())
            {
                for (int i = 0; i < list.Count; i++)
                {
                    dropDownWidth = Math.Max((int)g.MeasureString(list[i].ToString(), dgvTCSpecItems.Font).Width, dropDownWidth);
                }
            }
            classes.DropDownWidth = dropDownWidth;
            dgvTCSpecItems.Columns.Insert(2, classes);
            // Tags each consumer row's name cell with its Consumer. The dgvConsumers rows are
            // assumed to follow the order of app.ConsumingObject.Consumers.
            for(int i = 0; i < app.ConsumingObject.Consumers.Count; i++)
            {
                dgvConsumers["Consumer.Name", i].Tag = app.ConsumingObject.Consumers[i].Consumer;
            }
        }

        /// <summary>
        /// Edit rights come from the access setting for Spec records.
        /// </summary>
        protected override bool GetAccessRights()
        {
            return Utils.GetAccessFor(Edited.Spec);
        }

        public Spec Spec
        {
            get { return EditObject; }
        }

        /// <summary>
        /// For a new spec, the number is checked against existing specs before the base save runs.
        /// Yes replaces the number with a generated one, No keeps the duplicate, and Cancel aborts
        /// without saving. For example, if two rows already use the typed number, the count is 2
        /// and the prompt appears.
        /// </summary>
        protected override bool Save()
        {
            bool result = false;
            Cursor oldCursor = Cursor;
            Cursor = Cursors.WaitCursor;
            if (newSpec)
            {
                ICriteria crit = Session.CreateCriteria(typeof(Spec));
                if ((int)crit.SetProjection(Projections.RowCount()).
                    Add(Restrictions.Eq("SpecNumber", txtSpecNumber.Text)).UniqueResult() > 0)
                {
                    switch (MessageBox.Show("ТУ с заданным номером уже существует в системе!\n" +
                        "Нажмите \"Да\" чтобы сформировать новый номер автоматически\n" +
                        "\"Нет\" чтобы использовать существующий номер\n" +
                        "или \"Отмена\" чтобы прервать сохранение и вернуться к редактированию ТУ", "Неуникальный номер ТУ",
                        MessageBoxButtons.YesNoCancel))
                    {
                        case DialogResult.Yes:
                            txtSpecNumber.Text = GenerateUniqNamber();
                            break;
                        case DialogResult.No:
                            break;
                        case DialogResult.Cancel:
                            Cursor = oldCursor;
                            return false;
                    }
                }
            }
            // After the first successful save, newSpec is cleared so later saves skip the
            // uniqueness prompt and the PmaxSource update.
            result = base.Save();
            if (result && newSpec) newSpec = false;
            // `|=` only turns the print and contract buttons on after a successful save; a failed
            // save leaves them as they were.
            btnPrint.Enabled |= result;
            btnContractShow.Enabled |= result;
            Cursor = oldCursor;
            return result;
        }

        /// <summary>
        /// Every new Spec is linked to the form's application.
        /// </summary>
        protected override Spec NewObject()
        {
            Spec spec = new Spec();
            spec.TCApplication = app;
            return spec;
        }

        /// <summary>
        /// Before saving, copies the form's own state, the distance choice and the item parameters,
        /// into the object. On the first save it also records that the consuming object's Pmax now
        /// comes from the spec.
        /// </summary>
        protected override void AdditionalSave(Spec saveObject)
        {
            LoadData(saveObject);
            if (newSpec)
                app.ConsumingObject.PmaxSource = PmaxSource.Spec;
        }

        private void LoadData(Spec spec)
        {
            // The checked box maps to DistanceType: town under 300 m is 0, town over 300 m is 1,
            // country under 500 m is 2, country over 500 m is 3. If none is checked, the value is
            // null.
            if (chkTownL300.Checked) spec.DistanceType = 0;
            else if (chkTownG300.Checked) spec.DistanceType = 1;
            else if (chkCountryL500.Checked) spec.DistanceType = 2;
            else if (chkCountryG500.Checked) spec.DistanceType = 3;
            else spec.DistanceType = null;
            //Запишем параметры каждого пункта ТУ
            foreach (SpecItem item in spec.SpecItems)
            {
                SpecItem row = item;
                foreach (SpecItemParam param in row.SpecItemParams)
                {
                    Session.Delete(param);
                }
                row.SpecItemParams.Clear();
            }
            // Every old parameter row is deleted and flushed first. The new rows reuse the same
            // composite keys (item, parameter), so the deletes must reach the database before the
            // inserts.
            Session.Flush();
            for (int i = 0; i < spec.SpecItems.Count; i++)
            {
                SpecItem row = spec.SpecItems[i];
                // Reads descriptor i for SpecItems[i], which relies on the index alignment that
                // the grid handlers keep. Properties with no value are skipped and nothing is
                // stored for them.
                foreach (IGenericProperty gp in parameters[i])
                {
                    if (gp.Value == null) continue;
                    foreach (Attribute attr in gp.Attributes)
                    {
                        // The attribute is matched by type name to find the ItemParamAttribute,
                        // which carries the WorkTypeParam that the key is built from.
                        if (attr.GetType().Name == "ItemParamAttribute")
                        {
                            WorkTypeParam cfg = (attr as ItemParamAttribute).TCWorkTypeParam;
                            SpecItemParam param = new SpecItemParam();
                            param.Id = new SpecItemParamId(row, cfg);
                            if (gp.Value is bool || gp.Value is DateTime || gp.Value is int || gp.Value is string)
                                param.ParamValue = gp.Value.ToString();
                            else if (gp.Value is DictItem)
                            {
                                // A DictItem with ID 0 has no entry selected, so no row is written
                                // for it.
                                if ((gp.Value as DictItem).ID == 0) continue;
                                param.ParamValue = (gp.Value as DictItem).ID.ToString();
                            }
                            else if (gp.Value is double)
                            {
                                // Written with a "." separator so AdditionalLoad can parse it back
                                // in any culture; for example 0.4 is stored as "0.4".
                                NumberFormatInfo nfi = new NumberFormatInfo();
                                nfi.NumberDecimalSeparator = ".";
                                param.ParamValue = Convert.ToString(gp.Value, nfi);
                            }
                            else if (NHibernate.NHibernateUtil.GetClass(gp.Value) == typeof(PowerObject))
                                param.ParamValue = (gp.Value as PowerObject).ObjectID.ToString();
                            else continue;
                            row.SpecItemParams.Add(param);
                        }
                    }
                }
                SaveEPU(spec);
            }
        }

        /// <summary>
        /// Prints the saved spec. If btnSave is still enabled, the user is asked first, because the
        /// report reads the saved record and will not show pending edits. The cursor is restored in
        /// finally, including on the early return.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            Cursor oldCursor = Cursor;
            Cursor = Cursors.WaitCursor;
            try
            {
                if (EditObject == null)
                {
                    MessageBox.Show("Объект еще не создан!");
                    return;
                }

                if (btnSave.Enabled)
                {
                    if (MessageBox.Show("Не все данные сохранены, напечатать со старыми данными?", "Данные не сохранены", MessageBoxButtons.YesNo) == DialogResult.Yes)
                        TCReports.TCSpecReport(EditObject);
                }
                else
                {
                    TCReports.TCSpecReport(EditObject);
                } 
            }
            finally
            {
                Cursor = oldCursor;
            }
        }

        private void tsmiPrintAs_Click(object sender, EventArgs e)
        {
            Cursor oldCursor = Cursor;
            Cursor = Cursors.WaitCursor;
            try
            {
                if (EditObject == null)
                {
                    MessageBox.Show("Объект еще не создан!");
                    return;
                }
                // Each print-as menu item's Tag holds a TCSpecReportType member name, such as
                // "Attachment" or "BuildingObject". Enum.Parse throws if the tag does not match a
                // member name exactly.
                TCSpecReportType? t = (TCSpecReportType?)Enum.Parse(typeof(TCSpecReportType), (sender as ToolStripMenuItem).Tag.ToString());
                TCReports.TCSpecReport(EditObject, t);
            }
            finally
            {
                Cursor = oldCursor;
            }

        }

        /// <summary>
        /// Fills the info-sheet Word template. Before the spec exists, it passes the application
        /// and its contract with no spec; after that it passes the spec's own application, the spec
        /// and the contract.
        /// </summary>
        private void btnInfoList_Click(object sender, EventArgs e)
        {
            if (EditObject != null)
            {
                WordPropertyFill.OpenFillTemplate("Информационный лист.doc",
                    EditObject.TCApplication,
                    EditObject,
                    EditObject.TCApplication.Contract, null, null);
            }
            else
            {
                WordPropertyFill.OpenFillTemplate("Информационный лист.doc",
                    app,
                    null,
                    app.Contract, null, null);
            }
        }

        private void btnShowTCApplication_Click(object sender, EventArgs e)
        {
            // Opens the application as a non-modal window owned by this form's owner.
            if (EditObject.TCApplication != null)
            {
                TCApplicationForm tcaForm = new TCApplicationForm(EditObject.TCApplication.TCApplicationID);
                tcaForm.Show(Owner);
            }
        }

        private void btnContractShow_Click(object sender, EventArgs e)
        {
            if (EditObject.TCApplication != null)
            {
                // With no contract yet, a modal ContractForm is opened for the application,
                // presumably to create one. An existing contract opens non-modally by its id.
                if (EditObject.TCApplication.Contract == null)
                    new ContractForm(EditObject.TCApplication).ShowDialog();
                else
                {
                    ContractForm cf = new ContractForm(EditObject.TCApplication.Contract.ContractID);
                    cf.Show(Owner);
                }
            }
        }

        private void btn300m_Click(object sender, EventArgs e)
        {
            // Both distance-act templates are filled only from the application.
            WordPropertyFill.OpenFillTemplate("Акт расстояния1.doc", app, null, null, null, null);
        }

        private void btn500m_Click(object sender, EventArgs e)
        {
            WordPropertyFill.OpenFillTemplate("Акт расcтояния2.doc", app, null, null, null, null);
        }

        /// <summary>
        /// Reacts to changes broadcast for related records. A change to this spec's application
        /// either closes the form (on delete) or refreshes it and its "Application" fields.
        /// Contract and consuming-object changes refresh those entities and their control groups.
        /// The base handler runs in every case.
        /// </summary>
        protected override void Program_ObjectChange(Actions action, int id, object obj, Control source)
        {
            if (EditObject != null)
            {
                if (obj is TCApplication && EditObject.TCApplication.TCApplicationID == id)
                {
                    if (action == Actions.Delete)
                        this.Close();
                    else
                    {
                        Session.Refresh(EditObject.TCApplication);
                        reflector.ReflectObjectToControls(EditObject, "Application");
                    }
                }
                else if (obj is Contract && EditObject.TCApplication.TCApplicationID == id)
                {
                    Contract c = obj as Contract;
                    // The contract counts as related when it belongs to this application or is the
                    // contract the application currently points to.
                    if (EditObject.TCApplication.TCApplicationID == c.TCApplication.TCApplicationID
                        || (EditObject.TCApplication.Contract != null && EditObject.TCApplication.Contract.ContractID == c.ContractID))
                    {
                        switch (action)
                        {
                            case Actions.Save:
                                Session.Refresh(EditObject.TCApplication.Contract);
                                break;
                            // Adding a contract changes the application's reference, so the
                            // application is refreshed, not the contract.
                            case Actions.Add:
                                Session.Refresh(EditObject.TCApplication);
                                break;
                            case Actions.Delete:
                                // A deleted contract is evicted before the application is
                                // refreshed, so the session does not keep the stale entity.
                                Session.Evict(EditObject.TCApplication.Contract);
                                Session.Refresh(EditObject.TCApplication);
                                break;
                        }
                        reflector.ReflectObjectToControls(EditObject, "Contract");
                    }
                }
                else if (obj is ConsumingObject && EditObject.TCApplication.ConsumingObject != null)
                {
                    if (EditObject.TCApplication.ConsumingObject.ID == id)
                    {
                        Session.Refresh(EditObject.TCApplication.ConsumingObject);
                        reflector.ReflectObjectToControls(EditObject, "ConsumingObject");
                    }
                }
            }
            base.Program_ObjectChange(action, id, obj, source);
        }

        /// <summary>
        /// The expiry checkbox follows the issue checkbox. When it is checked, expiry is the issue
        /// date plus 6 months if the application's ShortSpec is true, or plus 2 years if ShortSpec
        /// is false or null.
        /// </summary>
        private void OnIssueDateChange()
        {
            dtpExpDate.Checked = dtpIssueDate.Checked;
            if (dtpExpDate.Checked)
            {
                // Uses the spec's application once EditObject exists; before that, for a new spec,
                // uses the form's `app` field.
                TCApplication app = EditObject != null ? EditObject.TCApplication : this.app;
                if (app.ShortSpec ?? false)
                    dtpExpDate.Value = dtpIssueDate.Value.AddMonths(6);
                else
                    dtpExpDate.Value = dtpIssueDate.Value.AddYears(2);
            }
        }

        private void dtpIssueDate_ValueChanged(object sender, EventArgs e)
        {
            OnIssueDateChange();
        }

        /// <summary>
        /// Resolves one template placeholder to text for the given row. A name that exactly matches
        /// an item-grid column returns that cell. Otherwise the part before the first '.' picks the
        /// source: an entity prefix goes to Utils.GetSpecParamValue, "TCWorkType" reads a work-type
        /// property, and a number indexes the item's parameters. Anything else gives an empty
        /// string.
        /// </summary>
        private string GetParamValue(int rowIndex, WorkType wt, string paramValue)
        {
            string[] propWOR = paramValue.Split(new char[] { '.' }, StringSplitOptions.RemoveEmptyEntries);
            if(propWOR.Length == 0)
                return string.Empty;
            // A column match with a null cell falls through to the empty result at the end, not to
            // the prefix lookup.
            if (dgvTCSpecItems.Columns.Contains(paramValue))
            {
                object val = dgvTCSpecItems.Rows[rowIndex].Cells[paramValue].Value;
                if (val != null)
                    return val.ToString();
            }
            else
            {
                switch (propWOR[0])
                {
                    case "Spec": case "TCApplication": case "ConsumingObject": case "Contract": case "LegalEntity":
                        // Entity prefixes need a saved spec to read from, so they resolve to empty
                        // text while EditObject is null.
                        if (EditObject == null)
                            return string.Empty;
                        break;
                    case "TCWorkType":
                        return Utils.GetObjectProperty(wt, typeof(WorkType), propWOR[1]);
                    default:
                        int paramIndex;
                        // A numeric prefix indexes the descriptor shown in pgItemProps, which
                        // RowEnter set to this row's descriptor. The same index is used for
                        // wt.WorkTypeParams, because properties were added in WorkTypeParams
                        // order. For example, "2" returns the third parameter's value, and "2.X"
                        // on an object parameter returns property X of that object.
                        if (int.TryParse(propWOR[0], out paramIndex))
                        {
                            GenericPropertyCollection_CustomTypeDescriptor parameter = pgItemProps.SelectedObject as GenericPropertyCollection_CustomTypeDescriptor;
                            if(parameter != null && (paramIndex > -1 && paramIndex < parameter.Count) && parameter.GetProperty(paramIndex) != null)
                            {
                                if (wt.WorkTypeParams[paramIndex].ParamClass == (int)TCWorkParamType.Obj)  //параметр объект
                                {
                                    PowerObject po = parameter.GetProperty(paramIndex).Value as PowerObject;
                                    IPowerObject obj = null;
                                    // Object parameters are resolved through the COMConnector.PIS
                                    // object model by ObjectID. With no property suffix, the
                                    // object's Name is returned.
                                    if (po != null)
                                        obj = COMConnector.PIS.get_ObjectByID(po.ObjectID);
                                    if(obj != null && propWOR.Length > 1)
                                    {
                                        object owRes = obj.get_Properties(propWOR[1]);
                                        if (owRes != null)
                                            return owRes.ToString();
                                    }
                                    else if (obj != null)
                                        return obj.Name;
                                }
                                else
                                {
                                    //any other property
                                    object value = parameter.GetProperty(paramIndex).Value;
                                    if (value != null)
                                        return value.ToString();
                                }
                            }
                           
                        }
                      return string.Empty;
            };
                return Utils.GetSpecParamValue(EditObject, propWOR);
            }
            return string.Empty;
        }

        private void dgvTCSpecItems_UserAddedRow(object sender, DataGridViewRowEventArgs e)
        {
            // A row typed into the new-row slot gets its own empty descriptor at the end of
            // `parameters`, keeping the two lists the same length.
            parameters.Add(new GenericPropertyCollection_CustomTypeDescriptor());
        }

        private void dgvTCSpecItems_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            txtPrinting.Clear();
            txtPrinting.Tag = null;
            // Rows outside the descriptor list, such as the uncommitted new row, clear the
            // property grid instead of indexing past the end.
            if (e.RowIndex > -1 && e.RowIndex < parameters.Count)
            {
                pgItemProps.SelectedObject = parameters[e.RowIndex];
                int? wtID = (int?)dgvTCSpecItems.Rows[e.RowIndex].Cells["WorkType"].Value;
                WorkType wt = null;
                if (wtID.HasValue) wt = Session.Get<WorkType>(wtID);
                // Only a work type with a non-empty printing template gets a preview. The work
                // type is stored in txtPrinting.Tag so MakePrintingPreview can rebuild the text
                // later without a new lookup.
                if (wt != null && wt.PrintingTemplate != null && wt.PrintingTemplate != string.Empty)
                {
                    txtPrinting.Tag = wt;
                    MakePrintingPreview();
                }
            }
            else
            {
                pgItemProps.SelectedObject = null;
            }
        }

        /// <summary>
        /// Builds the preview text by splitting the template on braces. Odd-index pieces are
        /// placeholder names and even-index pieces are literal text. The placeholders are
        /// renumbered as {0}, {1}, and so on, and the resolved values are passed to string.Format.
        /// </summary>
        private void MakePrintingPreview()
        {
            txtPrinting.Clear();
            if (dgvTCSpecItems.CurrentCell == null) return;
            WorkType wt = txtPrinting.Tag as WorkType;
            if (wt == null) return;
            string baseText = wt.PrintingTemplate;
            string[] parts = baseText.Split(new char[] { '{', '}' });
            baseText = wt.PrintingTemplate;
            parts = baseText.Split(new char[] { '{', '}' });
            string dynText = string.Empty;
            // For example, "Cable {A} to {B}." splits into ["Cable ", "A", " to ", "B", "."],
            // which gives "Cable {0} to {1}." and two values, since 5 / 2 = 2.
            for (int j = 0; j < parts.Length; j++)
                if (j % 2 == 1)
                    dynText += "{" + ((j - 1) / 2).ToString() + "}";
                else
                    dynText += parts[j];
            object[] values = new object[parts.Length / 2];
            for (int j = 1; j < parts.Length; j += 2)
                values[j / 2] = GetParamValue(dgvTCSpecItems.CurrentCell.RowIndex, wt, parts[j]);
            string destText = string.Format(dynText, values);
            txtPrinting.Text = destText;
        }

        private void dgvTCSpecItems_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            //если был изменён пункт мы должны изменить доступные типовые работы и классы работ
            if (e.RowIndex < parameters.Count && dgvTCSpecItems.Columns[e.ColumnIndex].Name == "WorkClass")
            {
                // When the work class changes, the row's WorkType combo is refilled with the types
                // of that class. "<не задано>", an empty string or null lists every type.
                string newClass = (string)dgvTCSpecItems.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                ICriteria c = Session.CreateCriteria(typeof(WorkType));
                if (newClass != "<не задано>" && newClass != string.Empty && newClass != null)
                    c.Add(Restrictions.Eq("WorkTypeClass", newClass));
                IList<IDictEntry> list = c.List<IDictEntry>();
                ObjectReflector.FillCombo(dgvTCSpecItems, ((DataGridViewComboBoxCell)dgvTCSpecItems.Rows[e.RowIndex].Cells["WorkType"]), typeof(WorkType), list);
            }
            // When the work type changes, the row's parameter set is rebuilt from the new type
            // with every value empty, so values entered for the old type are lost. CostType is
            // copied from the work type, or cleared along with the parameters when no type is
            // chosen.
            if (e.RowIndex < parameters.Count && dgvTCSpecItems.Columns[e.ColumnIndex].Name == "WorkType")
            {
                int? newType = (int?)dgvTCSpecItems.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                if (newType == null)
                {
                    parameters[e.RowIndex] = new GenericPropertyCollection_CustomTypeDescriptor();
                    dgvTCSpecItems["CostType", e.RowIndex].Value = null;
                }
                else
                {
                    WorkType wt = Session.Get<WorkType>(newType);
                    dgvTCSpecItems["CostType", e.RowIndex].Value = wt.CostType != null ? (object)wt.CostType.DictID : null;
                    // The existing descriptor object is cleared and refilled in place instead of
                    // replaced, so its slot in `parameters` keeps the same instance.
                    GenericPropertyCollection_CustomTypeDescriptor newDescriptor = parameters[e.RowIndex];
                    newDescriptor.ClearProperties();
                    Attribute paramAttr;
                    foreach (WorkTypeParam cfg in wt.WorkTypeParams)
                    {
                        paramAttr = new ItemParamAttribute(cfg);
                        switch ((TCWorkParamType)cfg.ParamClass)
                        {
                            case TCWorkParamType.Bool:
                                Attribute[] boolAttrs = {
                                    new TypeConverterAttribute(typeof(BooleanTypeConverter)),
                                    paramAttr
                                };
                                newDescriptor.AddProperty(new GenericProperty(cfg.Id.ParamNum, cfg.ParamName, null, null, cfg.Description, typeof(bool?), boolAttrs));
                                break;
                            case TCWorkParamType.Date:
                                Attribute[] dateAttrs = { paramAttr };
                                newDescriptor.AddProperty(new GenericProperty(cfg.Id.ParamNum, cfg.ParamName, null, null, cfg.Description, typeof(DateTime?), dateAttrs));
                                break;
                            case TCWorkParamType.Dict:
                                Attribute[] dictAttrs = {
                                new EditorAttribute(typeof(CustomEditor), typeof(UITypeEditor)),
                                new DictAttribute(cfg.RefTypeID),
                                paramAttr
                            };
                                DictItem di = new DictItem(cfg.RefTypeID.Value);
                                newDescriptor.AddProperty(new GenericProperty(cfg.Id.ParamNum, cfg.ParamName, di, null, cfg.Description, typeof(DictItem), dictAttrs));
                                break;
                            case TCWorkParamType.Float:
                                Attribute[] floatAttrs = { paramAttr };
                                NumberFormatInfo nfi = new NumberFormatInfo();
                                nfi.NumberDecimalSeparator = ".";
                                newDescriptor.AddProperty(new GenericProperty(cfg.Id.ParamNum, cfg.ParamName, null, null, cfg.Description, typeof(double?), floatAttrs));
                                break;
                            case TCWorkParamType.Int:
                                Attribute[] intAttrs = { paramAttr };
                                newDescriptor.AddProperty(new GenericProperty(cfg.Id.ParamNum, cfg.ParamName, null, null, cfg.Description, typeof(int?), intAttrs));
                                break;
                            case TCWorkParamType.Obj:
                                Attribute[] objAttrs = {
                                new EditorAttribute(typeof(CustomEditor), typeof(UITypeEditor)),
                                new ObjAttribute(cfg.RefTypeID),
                                paramAttr
                            };
                                newDescriptor.AddProperty(new GenericProperty(cfg.Id.ParamNum, cfg.ParamName, null, null, cfg.Description, typeof(PowerObject), objAttrs));
                                break;
                            case TCWorkParamType.String:
                                Attribute[] strAttrs = { paramAttr };
                                newDescriptor.AddProperty(new GenericProperty(cfg.Id.ParamNum, cfg.ParamName, null, null, cfg.Description, typeof(string), strAttrs));
                                break;
                        }
                    }
                    // Reassigning and refreshing makes the property grid show the rebuilt property
                    // list.
                    pgItemProps.SelectedObject = parameters[e.RowIndex];
                    pgItemProps.Refresh();
                }
            }
        }

        /// <summary>
        /// cmsTCSpecItems.Tag holds the row index stored by the right-click handler. A blank row
        /// and an empty descriptor are inserted just below it at the same index; for example, a
        /// right-click on row 2 inserts at 3.
        /// </summary>
        private void miInsertLine_Click(object sender, EventArgs e)
        {
            dgvTCSpecItems.Rows.Insert((int)cmsTCSpecItems.Tag + 1, 1);
            parameters.Insert((int)cmsTCSpecItems.Tag + 1, new GenericPropertyCollection_CustomTypeDescriptor());
        }

        private void dgvTCSpecItems_MouseDown(object sender, MouseEventArgs e)
        {
            // The context menu opens only for a right-click on the header of an existing row,
            // never the new-row slot, and remembers that row's index for the menu commands.
            if (e.Button == MouseButtons.Right)
            {
                DataGridView.HitTestInfo ht = dgvTCSpecItems.HitTest(e.X, e.Y);
                if ((ht.Type == DataGridViewHitTestType.RowHeader) && !dgvTCSpecItems.Rows[ht.RowIndex].IsNewRow)
                {
                    cmsTCSpecItems.Tag = ht.RowIndex;
                    cmsTCSpecItems.Show(dgvTCSpecItems, e.Location);
                }
            }
        }

        private void miRemoveTCItem_Click(object sender, EventArgs e)
        {
            // Removing the grid row raises RowsRemoved, and that handler drops the matching
            // descriptor.
            dgvTCSpecItems.Rows.RemoveAt((int)cmsTCSpecItems.Tag);
        }

        private void dgvTCSpecItems_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            // Drops the descriptor at the removed row's index. The guard skips an empty list.
            if (parameters != null && parameters.Count > 0)
                parameters.RemoveAt(e.RowIndex);
        }

        /// <summary>
        /// A parameter edit marks the form dirty so it can be saved, and rebuilds the preview,
        /// because template placeholders can refer to parameter values.
        /// </summary>
        private void pgItemProps_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            reflector.SetDirty(pgItemProps);
            MakePrintingPreview();
        }

        private void SaveEPU(Spec spec)
        {
        }

        /// <summary>
        /// Adds one unsaved consumer row per power outlet in the application. A missing voltage or
        /// current counts as 0, and Pnom = Unom × Inom; for example, 0.4 and 100 give 40. The name
        /// cell is tagged with the Consumer object.
        /// </summary>
        private void btnCreateConsumer_Click(object sender, EventArgs e)
        {
            foreach (PowerOutlet outlet in app.PowerOutlets)
            {
                Consumer cons = new Consumer();
                cons.Name = outlet.Name;
                cons.Unom = outlet.Unom ?? 0.0;
                cons.Pnom = cons.Unom * (outlet.Inom ?? 0.0);
                dgvConsumers.ReflectObjectToDataGridRow(new ConsumingObjectConsumer(false, cons), null).Cells["Consumer.Name"].Tag = cons;
            }
        }

        private void btnChooseEPU_Click(object sender, EventArgs e)
        {
            ConsumerDialog cd = new ConsumerDialog();
            // Adds a row only when the dialog returns OK with a selection.
            if (cd.ShowDialog() == DialogResult.OK)
            {
                if (cd.Selected != null)
                {
                    dgvConsumers.ReflectObjectToDataGridRow(new ConsumingObjectConsumer(false, cd.Selected), null).Cells["Consumer.Name"].Tag = cd.Selected;
                }
            }
        }

        private string GenerateUniqNamber()
        {
            // The number is produced by Utils.GenerateUniqName<Spec> from the SpecNumber and
            // IssueDate fields through this form's session.
            return Utils.GenerateUniqName<Spec>("SpecNumber", "IssueDate", Session);
        }

        /// <summary>
        /// Makes the four distance boxes act like radio buttons that can also all be clear.
        /// Checking one unchecks the other three. Those unchecks re-enter this handler with Checked
        /// false and only mark the form dirty.
        /// </summary>
        private void DistanceChecked(object sender, EventArgs e)
        {
            CheckBox cb = (CheckBox)sender;
            if (cb.Checked)
            {
                if(!chkCountryG500.Equals(cb))
                    chkCountryG500.Checked = false;
                if(!chkCountryL500.Equals(cb))
                    chkCountryL500.Checked = false;
                if(!chkTownG300.Equals(cb))
                    chkTownG300.Checked = false;
                if (!chkTownL300.Equals(cb))
                    chkTownL300.Checked = false;
            }
            reflector.SetDirty(cb);
        }
    }
}
