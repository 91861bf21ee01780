/*
 * Edits one contract that belongs to a connection application. It loads the stored cost into
 * separate ruble and kopeck fields and saves the contract and its attached document inside an
 * NHibernate transaction. It also builds the contract text as a Word document, either from a
 * template chosen by Pmax or from the bytes already stored, and keeps the result in
 * ContractBinary.Binaries. For a new contract, Save must succeed before text can be created,
 * because btnSaveContract stays disabled until then. openContractPath is shared state:
 * btnOpenContract_Click sets it, btnSaveEdit_Click reads the edited copy back from it, and closing
 * the form deletes that file.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Security.AccessControl;
using Lanrinix.InfoPower.Hibernate.Objects;
using NHibernate;
using NHibernate.Criterion;
using Lanrinix.WordConnector.Interfaces;
using Lanrinix.WordConnector.MSO;
using Lanrinix.InfoPower.TechnologicalConnection.Reports;

namespace Lanrinix.InfoPower.TechnologicalConnection.Forms
{
    public partial class ContractForm : ContractFormProxy
    {
        /// <summary>
        /// Caption of btnSaveContract once the contract already has stored text; it switches back
        /// to strCreateContractText when the text is deleted.
        /// </summary>
        private const string strSaveContractText = "Сохранить текст договора";
        private const string strCreateContractText = "Создать текст договора";

        /// <summary>
        /// Set only by the two constructors that take arguments, so after the parameterless
        /// constructor it is null; of the methods here, only comboTariff_SelectedIndexChanged
        /// checks it for null.
        /// </summary>
        private TCApplication application;
        /// <summary>
        /// Stays empty until a stored text has been opened in Word; after that it holds the full
        /// path of the temporary copy.
        /// </summary>
        private string openContractPath = string.Empty;

        public ContractForm()
        {
            InitializeComponent();            
        }

        /// <summary>
        /// Reads EditObject right after the base constructor runs, so EditObject must already be
        /// set by then.
        /// </summary>
        public ContractForm(int contractId)
            :base(contractId)
        {
            InitializeComponent();
            application = EditObject.TCApplication;
            Init();
        }

        /// <summary>
        /// Fetches the application again by its ID through this form's Session, instead of keeping
        /// the instance that was passed in.
        /// </summary>
        public ContractForm(TCApplication app)
        {
            InitializeComponent();
            application = Session.Get<TCApplication>(app.TCApplicationID);
            Init();
        }

        private void Init()
        {
            // A null flag compares as not true, so null leaves the title alone.
            if (application.NoContract == true)
                this.Text = "Договор - не нужен!";

            // Договор актуально?
            if (application.NoActual == true)
                this.Text = "ЗАЯВКА НЕ ДЕЙСТВИТЕЛЬНА!";
        }

        /// <summary>
        /// Splits the stored cost between the two number fields: 1234.56 gives 1234 rubles and
        /// (1234.56 - 1234) * 100 = 56 kopecks.
        /// </summary>
        protected override void AdditionalLoad()
        {
            if (EditObject != null)
            {
                decimal tmp;
                if (EditObject.Cost.HasValue)
                {
                    tmp = Math.Truncate(EditObject.Cost.Value);
                    numRubly.Value = tmp;
                    numCent.Value = ( EditObject.Cost.Value - tmp) * 100;
                }

                // Stored text already exists, so the button switches to "save" wording and the
                // open and delete actions become available.
                if (EditObject.ContractBinary != null && EditObject.ContractBinary.Binaries != null)                
                {
                    btnSaveContract.Text = strSaveContractText;
                    btnOpenContract.Enabled = true;
                    btnDeleteContractText.Enabled = true;
                }

                // These handlers are attached only after the values above are assigned, so loading
                // those values does not trigger ContractForm_TextChanged.
                numRubly.TextChanged += new EventHandler(ContractForm_TextChanged);
                numCent.TextChanged += new EventHandler(ContractForm_TextChanged);

                // Заполняем Итого сумму.
                this.SumPay();

                if (EditObject.AdditionalContract == true)
                {
                    // Any other enum value leaves both radio buttons unchecked.
                    switch (EditObject.ContractTypeOpt)
                    {
                        case OptionalContractType.Addition:                            
                            rbAddon.Checked = true;
                            break;
                        case OptionalContractType.Conversion:
                            rbChange.Checked = true;
                            break;
                        default:
                            break;
                    }
                }
            }
            else
            {
                // New contract: a generated number is proposed; if generation returns an empty
                // string, the box is disabled until FillContract supplies a number at save time.
                txtTCContractNumber.Text = GenerateUniqNameContract();
                dtpConclusionDate.Checked = true;

                btnSaveContract.Enabled = false; // кнопка сохранения Текста договора. нужна только если договор уже сохранен в БД

                if (txtTCContractNumber.Text == string.Empty)
                    txtTCContractNumber.Enabled = false;
            }

            // Runs for both branches and disables opening whenever there are no stored bytes.
            if (EditObject == null
                || EditObject.ContractBinary == null
                || EditObject.ContractBinary.Binaries == null)
                    btnOpenContract.Enabled = false;
        }

        protected override bool GetAccessRights()
        {
            return Utils.GetAccessFor(Edited.Contract);
        }

        /// <summary>
        /// Returns true only when the commit succeeds; the cursor is restored on every path,
        /// including the early return.
        /// </summary>
        protected override bool Save()
        {
            bool error = true;

            Cursor tmpCursor = this.Cursor;
            this.Cursor = Cursors.WaitCursor;

            if (EditObject == null)
            {
                // Cancel in the duplicate-number dialog stops the save before any contract object
                // is created.
                if (!CheckContractNumber())
                {
                    this.Cursor = tmpCursor;
                    return false;
                }
                EditObject = GetContract();
            }
            // FillContract sets Cost from the number fields; after that the reflector copies the
            // other bound controls onto the object.
            FillContract(EditObject);
            
            // Передача данных из контролов в объект
            reflector.ReflectControlsToObject(EditObject);

            ITransaction t = Session.BeginTransaction();
            try
            {
                Session.Save(EditObject);

                // A DocumentID of 0 marks a document that has not been saved yet, so it has to be
                // saved separately.
                if (EditObject.ContractBinary != null && EditObject.ContractBinary.DocumentID == 0)
                    Session.Save(EditObject.ContractBinary);

                // Типа договора.
                if (rbAddon.Checked)
                    EditObject.ContractTypeOpt = OptionalContractType.Addition;

                // This is set after Session.Save but inside the transaction, on an object the
                // session already tracks, so it is written at commit. If neither radio button is
                // checked, the type stays as it was.
                if (rbChange.Checked)
                    EditObject.ContractTypeOpt = OptionalContractType.Conversion;

                t.Commit();
                // The application is linked to this contract only if it has no contract yet; an
                // existing link is never replaced.
                if (application.Contract == null)
                    application.Contract = EditObject;
                // Now that the contract is in the database, its text can be generated.
                btnSaveContract.Enabled = true;
                error = false;
            }
            catch (Exception exp)
            {
                Program.TCLog.Log("Не удалось сохранить договор!", LogLevel.Error, true, exp);
                t.Rollback();
            }
            finally
            {
                this.Cursor = tmpCursor;
            }

            return !error;
        }

        /// <summary>
        /// получение нового договора
        /// </summary>
        private Contract GetContract()
        {
            Contract newContract = new Contract();
            newContract.TCApplication = application;
            return newContract;
        }

        /// <summary>
        /// заполнение полей договора в зависимости от состояния контролов
        /// </summary>
        /// <param name="target"></param>
        private void FillContract(Contract target)
        {            
            // Covers the case where the box was left empty or disabled by AdditionalLoad: a number
            // is generated and the box is enabled again.
            if (txtTCContractNumber.Text == string.Empty)
            {
                txtTCContractNumber.Text = GenerateUniqNameContract();
                txtTCContractNumber.Enabled = true;
            }           

            // Joins the two fields back into one value: 1234 rubles and 56 kopecks give 1234 + 56
            // / 100 = 1234.56.
            target.Cost = numRubly.Value + numCent.Value / 100;
        }

        private void btnSaveContract_Click(object sender, EventArgs e)
        {
            Cursor tmpCursor = this.Cursor;
            this.Cursor = Cursors.WaitCursor;

            // Reachable only for a saved contract, because the button is disabled until Save
            // succeeds. The first time, an empty document record is created and named after the
            // contract number.
            if (EditObject.ContractBinary == null)
            {                
                string docName = string.Format("Договор №{0}.doc", EditObject.ContractNumber);
                EditObject.ContractBinary = new StoreDocument(docName, DateTime.Now, null, StoreDocumentType.ContractBinary);
            }

            // On success the new bytes are only attached to the object; marking the form dirty
            // makes the next Save write them.
            if (CreateContractText(EditObject))
            {
                btnOpenContract.Enabled = true;
                btnSaveContract.Text = strSaveContractText;
                btnDeleteContractText.Enabled = true;
                reflector.SetDirty(sender as Control);
            }

            this.Cursor = tmpCursor;
        }

        private bool CreateContractText(Contract contract)
        {
            // Each build uses its own fresh folder under the temp path, and the folder is removed
            // afterwards.
            string path = Path.GetTempPath() + "\\" + Path.GetRandomFileName();
            try
            {
                Directory.CreateDirectory(path);

                string fileName = BuildContract(contract, path);
                // TakeContractText logs read failures itself and does not rethrow them, so they
                // never reach the catch below.
                TakeContractText(contract, fileName);

                Directory.Delete(path, true);
            }
            catch (Exception exp)
            {
                Program.TCLog.Log("Проблема с созданием файла договора!", LogLevel.Error, true, exp);
                try
                {
                    // Cleanup is best-effort: an IOException during deletion is swallowed so that
                    // the original failure is the one reported.
                    Directory.Delete(path, true);
                }
                catch (IOException)
                {
                }
                return false;
            }

            return true;
        }

        /// <summary>
        /// взятие начального текста договора из выбраного файла 
        /// </summary>
        /// <param name="contract">объект активного договора</param>
        /// <param name="path">путь на текст для договора</param>
        private void TakeContractText(Contract contract, string path)
        {
            try
            {
                // Replaces the stored bytes with the whole built file; if reading fails, the
                // previous bytes stay as they were.
                byte[] array = File.ReadAllBytes(path);
                contract.ContractBinary.Binaries = array;
            }
            catch 
            {                                                
                string message = "Проблема с чтением файла договора. По адрессу: " + path;
                Program.TCLog.Log(message, LogLevel.Error, true);
            }

        }

        /// <summary>
        /// Открытие текста договора
        /// </summary>        
        private void btnOpenContract_Click(object sender, EventArgs e)
        {
            try
            {
                string path = Path.GetTempPath() + Path.GetRandomFileName();
                Directory.CreateDirectory(path);

                // Falls back to the same naming pattern that btnSaveContract_Click uses when the
                // document has no name.
                if (EditObject.ContractBinary.DocumentName == null)
                    EditObject.ContractBinary.DocumentName = string.Format("Договор №{0}.doc", EditObject.ContractNumber);

                path += "\\" + EditObject.ContractBinary.DocumentName;

                byte[] array = EditObject.ContractBinary.Binaries;
                File.WriteAllBytes(path, array);

                IApplication wordApp = new Lanrinix.WordConnector.MSO.Application();
                IDocuments docs = wordApp.Documents;
                // The copy is saved to the same path so that edits made in Word land in the file
                // btnSaveEdit_Click reads back. The Word instance is not disposed here; it is left
                // visible for the user.
                IDocument doc = docs.Add(path);
                doc.Save(path);
                wordApp.Visible = true;

                openContractPath = path;
                btnSaveEdit.Enabled = true;
            }
            catch
            {                                                
                string message = "Не удается открыть файл";
                Program.TCLog.Log(message, LogLevel.Error, true);
            }
        }

        /// <summary>
        /// Returns the path of the built file, "Договор типовой.doc", inside pathDirectory. The
        /// Word instance is disposed when the using block ends.
        /// </summary>
        private string BuildContract(Contract contract, string pathDirectory)
        {
            string destFile = pathDirectory + "\\Договор типовой.doc";
            using (IApplication wordApp = new Lanrinix.WordConnector.MSO.Application())
            {
                IDocuments docs = wordApp.Documents;
                IDocument doc;
                if (contract.ContractBinary.Binaries == null)
                {
                    string sourceFile = COMConnector.TemplatePath;

                    double? Pmax = contract.TCApplication.Pmax;
                    // A null Pmax counts as the smallest class. For example, Pmax 50 falls in the
                    // middle template and 150 in the last one.
                    if (Pmax <= 15 || Pmax == null)
                        sourceFile += "\\TCAppSheets\\Договор.doc";
                    else if (Pmax <= 100)
                        sourceFile += "\\TCAppSheets\\Договор_15-100кВт.doc";
                    else
                        sourceFile += "\\TCAppSheets\\Договор_свыше100кВт.doc";

                    // CheckPath only logs a missing file, so execution continues into docs.Add
                    // even when the template is absent.
                    CheckPath(sourceFile);
                    doc = docs.Add(sourceFile);

                    // Доп. файл к Договору
                    if (Pmax > 15)
                    {
                        string fileAdd = COMConnector.TemplatePath + "\\TCAppSheets\\Заказ_свыше550.doc";
                        CheckPath(fileAdd);
                        doc.AddInDocumentEnd(fileAdd);
                    }
                    else
                    {
                        string fileAdd = COMConnector.TemplatePath + "\\TCAppSheets\\Заказ.doc";
                        CheckPath(fileAdd);
                        doc.AddInDocumentEnd(fileAdd);
                    }

                }
                else
                {
                    string fileName = pathDirectory + "\\Договор.doc";
                    // CreateNew would fail if the file already existed; the folder was created
                    // fresh by CreateContractText, so it does not.
                    using (FileStream fs = new FileStream(fileName, FileMode.CreateNew, FileAccess.Write))
                    {
                        byte[] bytes = contract.ContractBinary.Binaries;
                        fs.Write(bytes, 0, bytes.Length);
                        fs.Close();
                        doc = docs.Add(fileName);
                    }
                }
                // Общий Бук.
                IBookmarks bookmarks = doc.Bookmarks;

                // Deletes the appendix that an earlier build inserted and marked, so rebuilding
                // from stored text does not insert it twice.
                if (bookmarks.Exists("Add1Exists"))
                {
                    IBookmark bookmark = bookmarks["Add1Exists"];
                    bookmark.Range.Delete();
                }
                
                IDocumentProperties pr = doc.CustomDocumentProperties;

                // Метод для заполнения свойтв заполняет свойства.
                WordPropertyFill.SetPropertiesApplication(contract.TCApplication, pr);
                WordPropertyFill.SetPropertiesContract(contract, pr);

                // Refreshes the document fields so they show the custom properties that were just
                // set.
                doc.Fields.Update();

                string fileAdd1 = pathDirectory + "\\Приложение1.doc";
                // Appendix 1 is generated from the form's application field, not from
                // contract.TCApplication. The inserted range is bookmarked "Add1Exists" so the
                // next rebuild can remove it.
                if (TCReports.GetAddon1(application, fileAdd1))
                {
                    IBookmark bookmark = bookmarks["Add1"];
                    doc.GoToBookMark(bookmark);
                    IRange range = doc.AddInDocument(fileAdd1);
                    bookmarks.Add("Add1Exists", range);
                }

                doc.Save(destFile);
                doc.Close();
            }
            return destFile;
        }

        /// <summary>
        /// Регион проверки наличия файлов 
        /// </summary>
        /// <param name="path">полный путь к файлу</param>
        private void CheckPath(string path)
        {
            // Only writes a log entry; it throws nothing and returns nothing, so callers cannot
            // tell whether the file was found.
            if (!File.Exists(path))
            {
                string message = "Не удается найти шаблон \n'" + path + "'\n" +
                        "Возможно указан неверный путь к шаблонам.";
                Program.TCLog.Log(message, LogLevel.Error, true);
            }
        }
        /// <summary>
        /// генерирование уникального имени для договора
        /// </summary>
        /// <returns></returns>
        private string GenerateUniqNameContract()
        {
            return Utils.GenerateUniqName<Contract>("ContractNumber", "ConclusionDate", Session);
        }

        /// <summary>
        /// проверка уникальности номера договора
        /// </summary>
        /// <returns></returns>
        private bool CheckContractNumber()
        {
            // An empty number is accepted here because FillContract generates one afterwards.
            if (txtTCContractNumber.Text == string.Empty)
                return true;

            ICriteria criteria = Session.CreateCriteria(typeof(Contract))
                .SetProjection(Projections.RowCount())
                .Add(Restrictions.Eq("ContractNumber", txtTCContractNumber.Text));

            // Counts contracts with exactly this number. Yes replaces it with a generated one, No
            // keeps the duplicate, and Cancel aborts the save. Any other result falls through to
            // true.
            if (((int)criteria.UniqueResult()) > 0)
            {
                switch (MessageBox.Show("Договор с заданным номером уже существует в системе!\n" +
                                        "Нажмите \"Да\" чтобы сформировать новый номер автоматически\n" +
                                        "\"Нет\" чтобы использовать существующий номер\n" +
                                        "или \"Отмена\" чтобы прервать сохранение и вернуться к редактированию Заявки", "Не уникальный номер Договора", MessageBoxButtons.YesNoCancel))
                {
                    case DialogResult.Yes:
                        txtTCContractNumber.Text = GenerateUniqNameContract();
                        return true;
                    case DialogResult.No:
                        return true;
                    case DialogResult.Cancel:
                        return false;
                }
            }
            return true;
        }

        // после закрытия формы удаляем временный файл
        private void ContractForm_FormClosing(object sender, FormClosingEventArgs e)
        {            
            if (openContractPath != string.Empty && File.Exists(openContractPath))
            {
                try
                {
                    // Directory.Delete is non-recursive and fails if the folder still holds other
                    // files. Deleting the document fails while it is still open. Both raise
                    // IOException, which is ignored.
                    File.Delete(openContractPath);
                    string path = Path.GetDirectoryName(openContractPath);
                    Directory.Delete(path);
                }
                catch (IOException)
                {
                }
            }
        }

        private void btnSaveEdit_Click(object sender, EventArgs e)
        {
            if (openContractPath != string.Empty && File.Exists(openContractPath))
            {
                byte[] originalBytes = EditObject.ContractBinary.Binaries;
                Byte[] nowBytes = new Byte[1];

                try
                {
                    // Reading fails while the editor still holds the file, so the method logs and
                    // returns without changing anything.
                    nowBytes = File.ReadAllBytes(openContractPath);
                }
                catch (IOException exp)
                {
                    Program.TCLog.Log("Не удалось прочитать договор! Закройте его в редакторе и повторите.", LogLevel.Error, true, exp);
                    return;
                }

                // The bytes are written to the database only when the file content differs. A null
                // original always counts as different.
                if (!CompareByteArrays(originalBytes, nowBytes))
                {
                    ITransaction t = Session.BeginTransaction();
                    try
                    {
                        EditObject.ContractBinary.Binaries = nowBytes;
                        Session.Save(EditObject);
                        t.Commit();
                    }
                    catch (Exception exp)
                    {
                        Program.TCLog.Log("Не удалось изменить договор!", LogLevel.Error, true, exp);
                        t.Rollback();
                    }
                }
            }
        }

        private bool CompareByteArrays(byte[] b1, byte[] b2)
        {
            // A null on either side counts as unequal, even when both are null. Otherwise the
            // arrays must match in length and in every byte.
            if (b1 == null || b2 == null)
                return false;

            if (b1.Length != b2.Length)
                return false;

            for (int i = 0; i < b1.Length; i++)
            {
                if (b1[i] != b2[i])
                    return false;
            }
            
            return true;
        }

        private void tabCommon_MouseMove(object sender, MouseEventArgs e)
        {
            // A disabled button does not receive mouse events, so the tab tracks the pointer
            // instead and shows a hint over the button while it is disabled.
            if (btnSaveContract.Enabled)
                return;

            Rectangle bounds = btnSaveContract.Bounds;
            if (bounds.Contains(e.Location))
            {
                // Shows the tip once per entry, centred on the button for 1500 ms; enterBtn resets
                // when the pointer leaves the button bounds.
                if (!enterBtn)
                {
                    toolTip1.Show("Необходимо сохранить договор", tabCommon, bounds.X + bounds.Width / 2, bounds.Y + bounds.Height / 2, 1500);
                    enterBtn = true;
                }
            }
            else
                enterBtn = false;
        }

        /// <summary>
        /// True while the pointer stays over the disabled save button after the tip has been shown.
        /// </summary>
        private bool enterBtn = false;

        private void ContractForm_TextChanged(object sender, EventArgs e)
        {
            // Marks the form dirty through numRubly, whichever of the two fields raised the event.
            reflector.SetDirty(numRubly);
        }

        private void dgvTCContractOutgoings_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == dgvTCContractOutgoings.Columns["PaySize"].Index)
            {
                object cell = dgvTCContractOutgoings["CompanyPart", e.RowIndex].Value;
                // Only an empty company share is filled in automatically; a value already entered
                // is kept. For example, a payment of 1000 at 30% gives 1000 * 30 / 100 = 300.
                if (cell == null)
                {
                    // The cast assumes the cell holds a boxed decimal; an empty cell counts as 0.
                    decimal tmpCell = (decimal)(dgvTCContractOutgoings[e.ColumnIndex, e.RowIndex].Value ?? 0M);
                    dgvTCContractOutgoings["CompanyPart", e.RowIndex].Value = tmpCell * numCompanyPercent.Value / 100;
                }
                this.SumPay();                
            }
            if(e.ColumnIndex == dgvTCContractOutgoings.Columns["CompanyPart"].Index)
                this.SumPay();
        }

        private void btnDeleteContractText_Click(object sender, EventArgs e)
        {
            // Only the bytes are cleared and the document record stays; marking the form dirty
            // makes Save persist the removal.
            EditObject.ContractBinary.Binaries = null;
            
            btnDeleteContractText.Enabled = false;
            btnOpenContract.Enabled = false;
            btnSaveEdit.Enabled = false;
            btnSaveContract.Text = strCreateContractText;
            reflector.SetDirty(sender as Control);
        }

        private void comboTariff_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Fills the price only while rubles are still 0 and Pmax is known, so a price already
            // entered is not overwritten. For example, fixed part 550 plus 100 per unit with Pmax
            // 10 gives 1550.
            if (application != null && numRubly.Value == 0 && application.Pmax.HasValue)
            {
                ConnectionTariff tariff = comboTariff.SelectedItem as ConnectionTariff;
                if (tariff != null)
                {
                    numRubly.Value = Convert.ToDecimal(tariff.CostConst + tariff.Cost * application.Pmax.Value);
                }
            }
        }

        private void numRubly_ValueChanged(object sender, EventArgs e)
        {
            reflector.SetDirty(sender as Control);
        }

        private void groupAdditionalContract_CheckStateChanged(object sender, EventArgs e)
        {
            // Whenever the group check state changes and no type is selected, Addition is chosen,
            // so Save has a type to store.
            if (!rbAddon.Checked && !rbChange.Checked)
                rbAddon.Checked = true;
        }

        // Итого сумма.
        private void SumPay()
        {
            // Sums both columns over every grid row and counts empty cells as 0. Like CellEndEdit,
            // it assumes the non-empty cells hold decimals.
            decimal sumPay = 0;
            decimal companyPay = 0;
            DataGridViewCell cell;
            foreach (DataGridViewRow inc in dgvTCContractOutgoings.Rows)
            {
                cell = inc.Cells["PaySize"];
                sumPay += (decimal)(cell.Value ?? 0M);
                cell = inc.Cells["CompanyPart"];
                companyPay += (decimal)(cell.Value ?? 0M);
            }
            textPaySum.Text = sumPay.ToString();
            textCompanyPart.Text = companyPay.ToString();
        }
    }
}
