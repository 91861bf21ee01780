/*
 * Builds Excel documents from workbook templates: two filtered list reports that put a
 * DataGridView under a filter header, a single technological-connection application form, and a
 * technical-specification document. Each public method starts a hidden Excel instance through the
 * connector and adds a workbook from a template under COMConnector.TemplatePath. It then fills
 * cells found by named ranges, deletes template rows whose data is absent and inserts rows for
 * repeated items. AutoFitRowHeight sizes rows whose text spans several columns, and
 * PrintTCSpecItem writes one specification line for PrintTCSpecReport. Failures in the form and
 * specification reports are logged through Program.TCLog, and the message field keeps the last
 * such text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanrinix.InfoPower.Hibernate.Objects;
using Lanrinix.ExcelConnector.Interfaces;
using Lanrinix.ExcelConnector;
using Lanrinix.InfoPower.Hibernate;
using System.Windows.Forms;
using System.IO;
using NHibernate;
using System.Collections;


namespace Lanrinix.InfoPower.TechnologicalConnection.Reports
{
    /// <summary>
    /// Holds no Excel state between calls: each Print method opens and fills its own workbook, and
    /// only the application form report stores its inputs in fields.
    /// </summary>
    public class PatternExcel
    {
        /// <summary>
        /// Text of the last error logged by PrintTCApplicationReport or PrintTCSpecReport; it is
        /// overwritten on every failure and never cleared.
        /// </summary>
        string message = string.Empty;


        /// <summary>
        /// Set at the start of PrintTCApplicationReport and read by the rest of that method, so a
        /// later call replaces the value from an earlier one.
        /// </summary>
        Lanrinix.InfoPower.Hibernate.Objects.TCApplication tcApplication;
        /// <summary>
        /// 1 means the legal entity is read as an Individual and 2 means it is read as an
        /// Organization; type 2 also adds the power-limit title suffix and the Pmin/Qmin, applicant
        /// and agent fields.
        /// </summary>
        int applicantType;




        /// <summary>
        /// Exposes the same object that PrintTCApplicationReport assigns, so reading it after that
        /// call returns the last application printed.
        /// </summary>
        public Lanrinix.InfoPower.Hibernate.Objects.TCApplication TCApplication
        {
            get { return tcApplication; }
            set { tcApplication = value; }
        }




        /// <summary>
        /// Excel row AutoFit does not account for merged cells, so this copies the text of the
        /// first cell into a spare column whose width equals the total width of the merged span. It
        /// autofits the row there and then pins the measured height on the real row. For example,
        /// with col = 3 and colCount = 5 and each column 10 wide, the helper column becomes 50
        /// wide. Column 200 of the row is used as scratch space and is cleared afterwards.
        /// </summary>
        private void AutoFitRowHeight(IWorkSheet workSheet, int row, int col, int colCount)
        {
            double width = 0;
            for (int i = col; i < col + colCount; i++)
            {
                // Sums the widths of columns col to col + colCount - 1, which is the span the
                // visible text wraps across.
                width = width + workSheet.Cells[row, i].ColumnWidth;
            }
            // Copies text, font size and boldness so the helper cell wraps the same way and gives
            // the same height as the real cell.
            workSheet.Cells[row, 200].Value = workSheet.Cells[row, col].Text;
            workSheet.Cells[row, 200].Font.Size = workSheet.Cells[row, col].Font.Size;
            workSheet.Cells[row, 200].Font.Bold = workSheet.Cells[row, col].Font.Bold;
            // Saves the helper column's width so it can be put back once the height has been
            // measured.
            double y = workSheet.Columns[200].ColumnWidth;
            workSheet.Columns[200].ColumnWidth = width;

            // Autofitting the whole row takes its height from the tallest cell, and the helper
            // cell is the one that carries the wrapped text at the right width.
            workSheet.Rows[row].AutoFit();

            // Reads the height before the helper is cleared, because clearing it would let a later
            // autofit shrink the row again.
            double height = workSheet.Rows[row].RowHeight;
            // Clearing the cell and restoring the saved width return column 200 to its former
            // state. Assigning the height back fixes the row at the measured value.
            workSheet.Cells[row, 200].Clear();
            workSheet.Cells[row, 200].ColumnWidth = y;
            workSheet.Rows[row].RowHeight = height;
        }


        /// <summary>
        /// Opens the consumer list template, writes each filter value into the named cell given by
        /// its key, removes the label rows of filters left empty and then hands the grid to
        /// ObjectReflector. Each key must have a matching named range, and key + "Cell" must name
        /// the label of that filter.
        /// </summary>
        public void PrintConsumersReport(IDictionary<string, string> cols, DataGridView dgv)
        {
            // The instance is never quit here; the finally block makes it visible, so the user is
            // left with the open, filled workbook.
            IApplication excelApp = new Lanrinix.ExcelConnector.MSO.Application(false);
            string template = COMConnector.TemplatePath + @"\" + "TCAppSheets\\ConsumerList.xls";
            excelApp.Visible = false;
            excelApp.ScreenUpdating = false;

            try
            {
                // Adds a new workbook based on the template rather than opening the template file
                // itself, so the template file on disk is not edited.
                IWorkBook book = excelApp.WorkBooks.Add(template);
                IWorkSheet sheet = book.WorkSheets[1];
                int m = 0;
                // Each filter takes two template rows, one for the label and one for the value,
                // below a two-row heading. n therefore starts at the row just past the filter
                // block; for 3 filters, n = 8. Every row deleted below lowers n by one so it keeps
                // pointing at the same template row.
                int n = 2 + cols.Count * 2;
                int i = 0;


                // Counts the filters with an empty value so the method can tell whether any filter
                // was set at all.
                foreach (KeyValuePair<string, string> e in cols)
                {
                    if (e.Value == "") m++;
                }
                // When no filter is set, the heading cell gets the "not set" text and every filter
                // row is removed. Row 3 is deleted again and again as the rows below move up,
                // until n - 1 reaches 3. For 3 filters, four deletions take n from 8 to 4.
                if (m == cols.Count)
                {
                    sheet.Cells[2, 1].Text = "не заданы";
                    sheet.Cells[2, 1].Font.Bold = false;
                    m = 3;
                    while (m < n - 1)
                    { sheet.Rows[m].Delete(); n--; }
                }
                else
                {
                    // Only the rows of empty filters are removed, so the heading shows just the
                    // filters the user actually set.
                    foreach (KeyValuePair<string, string> e in cols)
                    {
                        if (e.Value == "")
                        {
                            // This label takes a single row in the template, so only that one row
                            // is removed.
                            if (sheet.Cells[e.Key + "Cell"].Text == "Потребитель подключен:")
                            {
                                if (sheet.Cells[e.Key + "Cell"] != null)
                                { sheet.Rows[sheet.Cells[e.Key + "Cell"].Top].Delete(); n--; }
                            }
                            else
                            {
                                // Deletes the value row below the label first, so the label's Top
                                // still points at the right row for the second delete; deleting
                                // the label first would make Top + 1 hit the row after it.
                                if (sheet.Cells[e.Key + "Cell"] != null)
                                { sheet.Rows[sheet.Cells[e.Key + "Cell"].Top + 1].Delete(); sheet.Rows[sheet.Cells[e.Key + "Cell"].Top].Delete(); n = n - 2; }
                            }
                        }
                        else
                        {
                            // Writes the filter value into the value cell named exactly by the
                            // key.
                            sheet.Cells[e.Key].Text = e.Value;
                        }
                    }
                }

                // n, reduced by every deletion above, is passed with i as the position arguments
                // for copying the grid.
                ObjectReflector.ReflectDataGridViewToExcel(dgv, sheet, n, i, true);

            }
            finally
            {
                // Runs even if filling the sheet throws, so Excel is never left hidden with screen
                // updating turned off.
                excelApp.Visible = true;
                excelApp.ScreenUpdating = true;
            }
        }




        /// <summary>
        /// Works like PrintConsumersReport for the application list template. The difference is
        /// that empty filters are found by matching their label text in column A, and the two
        /// filing-date bounds share one row that is removed only when both are empty.
        /// </summary>
        public void PrintTCApplicationsReport(IDictionary<string, string> cols, DataGridView dgv)
        {
            IApplication excelApp = new Lanrinix.ExcelConnector.MSO.Application(false);
            string template = COMConnector.TemplatePath + @"\" + "TCAppSheets\\TCApplicationList.xls";
            excelApp.Visible = false;
            excelApp.ScreenUpdating = false;
            int m = 0;
            int n = 2 + cols.Count * 2;
            int i = 0;

            try
            {
                IWorkBook book = excelApp.WorkBooks.Add(template);
                IWorkSheet sheet = book.WorkSheets[1];

                foreach (KeyValuePair<string, string> e in cols)
                {
                    if (e.Value == "") m++;
                }
                if (m == cols.Count)
                {
                    sheet.Cells[2, 1].Text = "не заданы";
                    sheet.Cells[2, 1].Font.Bold = false;
                    m = 3;
                    while (m < n - 1)
                    { sheet.Rows[m].Delete(); n--; }
                }
                else
                {
                    foreach (KeyValuePair<string, string> e in cols)
                    {
                        if (e.Value == "")
                        {
                            // The lower and upper filing-date bounds are left out here because
                            // they share a row that is handled after the loop.
                            if (e.Key != "geFilingDate" && e.Key != "leFilingDate")
                            {
                                // Scans rows 1 to 10 of column A for the text of the filter's
                                // label. The "connection date from" row is excluded so it is never
                                // removed here, and the first match deletes the value row, then
                                // the label row, and stops the scan.
                                for (m = 1; m < 11; m++)
                                {
                                    if (sheet.Cells[m, 1].Value.ToString() == sheet.Cells[e.Key + "Cell"].Text && sheet.Cells[m, 1].Value.ToString() != "Дата подключения: с ")
                                    {
                                        // Deleting m + 1 before m keeps the label row index valid
                                        // for the second delete.
                                        sheet.Rows[m + 1].Delete();
                                        sheet.Rows[m].Delete();
                                        n = n - 2;
                                        break;
                                    }
                                }
                            }
                        }
                        else
                        {
                            sheet.Cells[e.Key].Text = e.Value;
                        }
                    }
                    // Checked after all filters are written, so a filled lower or upper bound
                    // keeps the date row. The row goes only when neither date cell received text.
                    if (sheet.Cells["geFilingDate"].Text == null && sheet.Cells["leFilingDate"].Text == null)
                    {
                        if (sheet.Cells["FilingDateCell"] != null)
                        { sheet.Rows[sheet.Cells["FilingDateCell"].Top].Delete(); n--; }
                    }

                }

                ObjectReflector.ReflectDataGridViewToExcel(dgv, sheet, n, i, true);

            }
            finally
            {
                excelApp.Visible = true;
                excelApp.ScreenUpdating = true;
            }
        }


        /// <summary>
        /// Fills the connection-application form for one application. appType must agree with the
        /// consumer class: 1 requires Category1 and 2 requires any other class. A mismatch or a
        /// missing template logs an error and quits Excel without a workbook. Most fields sit in
        /// their own try block, so one named cell that is missing or one null object skips only
        /// that field.
        /// </summary>
        public void PrintTCApplicationReport(Lanrinix.InfoPower.Hibernate.Objects.TCApplication tcApp, int appType)
        {
            tcApplication = tcApp;
            applicantType = appType;

            IApplication excelApp = new Lanrinix.ExcelConnector.MSO.Application(false);
            excelApp.Visible = false;
            excelApp.ScreenUpdating = false;

            string template = String.Empty;
            // Rejects an individual whose class is not Category1 and an organization whose class
            // is Category1, because each template holds the fields of one applicant kind.
            if ((applicantType == 1 && tcApplication.ConsumerClassID != ConsumerCategories.Category1) || (applicantType == 2 && tcApplication.ConsumerClassID == ConsumerCategories.Category1))
            {
                message = "Тип заявителя не соответствует выбранному шаблону";
                Program.TCLog.Log(message, LogLevel.Error, true);
                (excelApp as Lanrinix.ExcelConnector.MSO.Application).Quit();
            }
            else
            {
                template = String.Empty;
                // Category2 and Category3 open the same file. Any other class leaves the template
                // empty, and File.Exists returns false for an empty path, so that case goes to the
                // error branch below.
                switch (tcApplication.ConsumerClassID)
                {
                    case ConsumerCategories.Category1:
                        template = COMConnector.TemplatePath + @"\" + "TCAppSheets\\ТехПрисоединениеКат1.xls";
                        break;
                    case ConsumerCategories.Category2:
                        template = COMConnector.TemplatePath + @"\" + "TCAppSheets\\ТехПрисоединениеКат2.xls";
                        break;
                    case ConsumerCategories.Category3:
                        template = COMConnector.TemplatePath + @"\" + "TCAppSheets\\ТехПрисоединениеКат2.xls";
                        break;
                }
                // Checked before starting the workbook, so a wrong template directory ends in a
                // logged message instead of an exception from Excel.
                if (!File.Exists(template))
                {
                    message = "Не удается найти шаблон \n'" + template + "'\nВозможно указан неверный путь к шаблонам.";
                    Program.TCLog.Log(message, LogLevel.Error, true);
                    (excelApp as Lanrinix.ExcelConnector.MSO.Application).Quit();
                }
                else
                {
                    try
                    {
                        // book.Sheets is used here, while the list reports use book.WorkSheets;
                        // both are indexed from 1.
                        IWorkBook book = excelApp.WorkBooks.Add(template);
                        IWorkSheet sheet = book.Sheets[1];

                        // Only the organization form adds the power-limit wording to the template
                        // title.
                        if (applicantType == 2) sheet.Cells["Title"].Text += " не превышает 750кВА";

                        sheet.Cells["TCAppNumber"].Text = tcApplication.TCApplicationNumber;
                        if (tcApplication.FilingDate.HasValue)
                            sheet.Cells["TCAppDate"].Text = tcApplication.FilingDate.Value.ToShortDateString();
                        sheet.Cells["ReasonOfApplication"].Text = tcApplication.TCApplicationCause.Description;
                        // The cause text is spread over the five columns starting at column 3, so
                        // its row is resized to fit all of them.
                        AutoFitRowHeight(sheet, sheet.Cells["ReasonOfApplication"].Top, 3, 5);

                        sheet.Cells["MaxPowerEnHardware"].Text = tcApplication.Pmax.ToString() + " кВт";
                        try
                        {
                            // With no specified powers the "including" label is cleared. Otherwise
                            // both cells start fresh and each entry below adds a line, so
                            // descriptions and powers line up row by row within the two cells.
                            if (tcApplication.SpecifiedPowers.Count == 0) sheet.Cells["EPower"].Text = ""; else
                            {
                                sheet.Cells["EPower"].Text = "в том числе";
                                sheet.Cells["ExistingPower"].Text = "";
                            }
                            foreach (SpecifiedPower spec in tcApplication.SpecifiedPowers)
                            {
                                // Each entry adds a newline and then its text, so the first entry
                                // appears on the line under the "including" label.
                                sheet.Cells["EPower"].Text = sheet.Cells["EPower"].Text + "\n" + spec.Description;
                                sheet.Cells["ExistingPower"].Text = sheet.Cells["ExistingPower"].Text + "\n" + spec.P.ToString() + " кВт";
                            }

                        }
                        catch (Exception ex) { };
                        // Resizes the row for the multi-line text, measured on column 3 alone.
                        AutoFitRowHeight(sheet, sheet.Cells["EPower"].Top, 3, 1);

                        if (applicantType == 1)
                        {
                            // appType 1 has already been checked against Category1, and the legal
                            // entity is read as an Individual.
                            Individual applicant = tcApplication.LegalEntity as Individual;
                            sheet.Cells["ApplicName"].Text = applicant.Name;
                            sheet.Cells["ApplicantName"].Text = applicant.Name;

                            try
                            {
                                // A passport with no date, no issuer and a number of exactly six
                                // spaces counts as absent.
                                if (applicant.PassportDate == null && applicant.PassportIssuer == null && applicant.PassportNumber == "      ")
                                {
                                    // Row 6 is deleted three times, which removes the template's
                                    // rows 6 to 8 as the rows below move up; i only counts the
                                    // deletions.
                                    for (int i = 6; i < 9; i++)
                                        sheet.Rows[6].Delete();
                                }
                                else
                                {
                                    // The passport cells, and the agent phone along with them, are
                                    // written only when a passport number is present.
                                    if (applicant.PassportNumber != null)
                                    {
                                        sheet.Cells["AppPassportNumber"].Text = applicant.PassportNumber.ToString();
                                        if (applicant.PassportDate != null)
                                        {
                                            sheet.Cells["AppPassportDate"].Text = applicant.PassportDate.Value.ToShortDateString();
                                        }
                                        if (applicant.PassportIssuer != null)
                                        {
                                            sheet.Cells["AppPassportIssuer"].Text = applicant.PassportIssuer;
                                        }
                                        if (applicant.ContactInfo != null)
                                        {
                                            sheet.Cells["AppAgentPhone"].Text = applicant.ContactInfo;
                                        }
                                    }
                                }
                            }
                            catch (Exception ex) { };

                            try
                            {
                                // A missing address removes the address label row instead of
                                // leaving a blank line. The phone block below works the same way.
                                if (applicant.Address != null)
                                {
                                    sheet.Cells["ApplicantAddress"].Text = applicant.Address.FullView;
                                }
                                else
                                {
                                    if (sheet.Cells["AppAddress"] != null) sheet.Rows[sheet.Cells["AppAddress"].Top].Delete();
                                }
                            }
                            catch (Exception ex) { }

                            try
                            {
                                if (applicant.ContactInfo != null)
                                {
                                    sheet.Cells["ApplicantPhone"].Text = applicant.ContactInfo;
                                }
                                else
                                {
                                    if (sheet.Cells["AppPhone"] != null) sheet.Rows[sheet.Cells["AppPhone"].Top].Delete();
                                }
                            }
                            catch (Exception ex) { };

                        }
                        else
                        {
                            // appType 2 has been checked against a class other than Category1, and
                            // the legal entity is read as an Organization.
                            Organization applicant = tcApplication.LegalEntity as Organization;
                            sheet.Cells["OrganizationName"].Text = applicant.Name;
                            // When every bank and registration detail is null, the whole block of
                            // six template rows (6 to 11) is removed by deleting row 6 six times.
                            if (applicant.INN == null && applicant.KPP == null && applicant.OKPO == null && applicant.OKVED == null &&
                                applicant.OGRN == null && applicant.BIK == null && applicant.LegalAddress == null &&
                                applicant.SettlementAccount == null && applicant.LoroAccount == null)
                            {
                                for (int i = 6; i < 12; i++)
                                    sheet.Rows[6].Delete();
                            }
                            else
                            {
                                try
                                {
                                    // The leading apostrophe makes Excel store the value as text,
                                    // so leading zeros are kept and long digit strings are not
                                    // shown in exponent form. A null value clears the label
                                    // instead of removing the row, because each row holds two
                                    // fields.
                                    if (applicant.INN != null) { sheet.Cells["INN"].Text = @"'" + applicant.INN; }
                                    else
                                    {
                                        sheet.Cells["INNCell"].Text = "";
                                    }
                                }
                                catch (Exception ex) { };
                                try
                                {
                                    if (applicant.KPP != null) { sheet.Cells["KPP"].Text = @"'" + applicant.KPP; }
                                    else
                                    {
                                        sheet.Cells["KPPCell"].Text = "";
                                    }
                                }
                                catch (Exception ex) { };

                                // OKPO and OKVED share a row, so the row goes only when both are
                                // null. When one is null, just its label is blanked.
                                if (applicant.OKPO == null && applicant.OKVED == null)
                                {
                                    if (sheet.Cells["OKPOCell"] != null) sheet.Rows[sheet.Cells["OKPOCell"].Top].Delete();
                                }
                                else
                                {
                                    try
                                    {
                                        if (applicant.OKPO != null) { sheet.Cells["OKPO"].Text = @"'" + applicant.OKPO; }
                                        else
                                        {
                                            sheet.Cells["OKPOCell"].Text = "";
                                        }
                                    }
                                    catch (Exception ex) { };
                                    try
                                    {
                                        if (applicant.OKVED != null) { sheet.Cells["OKVED"].Text = @"'" + applicant.OKVED; }
                                        else
                                        {
                                            sheet.Cells["OKVEDCell"].Text = "";
                                        }
                                    }
                                    catch (Exception ex) { };
                                }
                                // OGRN and BIK share a row, handled in the same way as OKPO and
                                // OKVED.
                                if (applicant.OGRN == null && applicant.BIK == null)
                                {
                                    if (sheet.Cells["OGRNCell"] != null) sheet.Rows[sheet.Cells["OGRNCell"].Top].Delete();
                                }
                                else
                                {
                                    try
                                    {
                                        if (applicant.OGRN != null) { sheet.Cells["OGRN"].Text = @"'" + applicant.OGRN; }
                                        else
                                        {
                                            sheet.Cells["OGRNCell"].Text = "";
                                        }
                                    }
                                    catch (Exception ex) { };
                                    try
                                    {
                                        if (applicant.BIK != null) { sheet.Cells["BIK"].Text = @"'" + applicant.BIK; }
                                        else
                                        {
                                            sheet.Cells["BIKCell"].Text = "";
                                        }
                                    }
                                    catch (Exception ex) { };
                                }

                                try
                                {
                                    if (applicant.LegalAddress != null)
                                    {
                                        sheet.Cells["JurAddress"].Text = applicant.LegalAddress.ShortView;
                                    }
                                    else
                                    {
                                        if (sheet.Cells["JurAddressCell"] != null) sheet.Rows[sheet.Cells["JurAddressCell"].Top].Delete();
                                    }
                                }
                                catch (Exception ex) { }
                                try
                                {
                                    if (applicant.SettlementAccount != null) { sheet.Cells["Corr"].Text = @"'" + applicant.SettlementAccount.ToString(); }
                                    else
                                    {
                                        if (sheet.Cells["CorrCell"] != null) sheet.Rows[sheet.Cells["CorrCell"].Top].Delete();
                                    }
                                }
                                catch (Exception ex) { };
                                try
                                {
                                    if (applicant.LoroAccount != null) { sheet.Cells["LoroAccount"].Text = @"'" + applicant.LoroAccount.ToString(); }
                                    else
                                    {
                                        if (sheet.Cells["LoroAccountsCell"] != null) sheet.Rows[sheet.Cells["LoroAccountsCell"].Top].Delete();
                                    }
                                }
                                catch (Exception ex) { };
                            }
                            // The organization's address is written without a null check; if it is
                            // missing, the exception is caught and the cell stays as it is in the
                            // template.
                            try
                            { sheet.Cells["ApplicantAddress"].Text = applicant.Address.FullView; }
                            catch (Exception ex) { };
                            try
                            {
                                if (applicant.ContactInfo != null)
                                {
                                    sheet.Cells["ApplicantPhone"].Text = applicant.ContactInfo;
                                }
                                else
                                {
                                    if (sheet.Cells["AppPhone"] != null) sheet.Rows[sheet.Cells["AppPhone"].Top].Delete();
                                }
                            }
                            catch (Exception ex) { };

                        }

                        try
                        {
                            // The consuming object's address, name and category each either fill
                            // their cell or remove their own label row.
                            if (tcApplication.ConsumingObject.Address != null)
                            {
                                sheet.Cells["AddrEnHardware"].Text = tcApplication.ConsumingObject.Address.ShortView;
                            }
                            else
                            {
                                if (sheet.Cells["AddrEnHw"] != null) sheet.Rows[sheet.Cells["AddrEnHw"].Top].Delete();
                            }
                        }
                        catch (Exception ex) { }

                        try
                        {
                            if (tcApplication.ConsumingObject.Name != null)
                            {
                                sheet.Cells["NameEnHardware"].Text = tcApplication.ConsumingObject.Name;
                            }
                            else
                            {
                                if (sheet.Cells["NameEnHw"] != null) sheet.Rows[sheet.Cells["NameEnHw"].Top].Delete();
                            }
                        }
                        catch (Exception ex) { }

                        try
                        {
                            if (tcApplication.ConsumingObject.Category != null)
                            {
                                sheet.Cells["DeclareLevel"].Text = tcApplication.ConsumingObject.Category.ToString();
                            }
                            else
                            {
                                if (sheet.Cells["DecLevel"] != null) sheet.Rows[sheet.Cells["DecLevel"].Top].Delete();
                            }
                        }
                        catch (Exception ex) { }

                        try
                        {
                            // Both project dates are needed. Otherwise the two-row dates block is
                            // removed, the row below the label first so the label's Top stays
                            // valid.
                            if (tcApplication.ProjectBeginDate != null && tcApplication.ProjectEndDate != null)
                            {
                                sheet.Cells["ProjectBeginDate"].Text = tcApplication.ProjectBeginDate.Value.ToShortDateString();
                                sheet.Cells["ProjectEndDate"].Text = tcApplication.ProjectEndDate.Value.ToShortDateString();
                            }
                            else
                            {
                                if (sheet.Cells["PrDates"] != null)
                                {
                                    sheet.Rows[sheet.Cells["PrDates"].Top + 1].Delete();
                                    sheet.Rows[sheet.Cells["PrDates"].Top].Delete();
                                }
                            }
                        }
                        catch (Exception ex) { }

                        try
                        {
                            // Writes each power outlet from the TCPounts row, or from row 17 if
                            // that name is missing. The name goes in column 3 and Inom and Unom go
                            // in columns 4 and 5 on up to two rows. Rows are inserted at j + 2 so
                            // the next outlet does not overwrite the template content below. For
                            // two outlets that both have Inom and Unom: the first fills 17 and 18,
                            // two rows are inserted at 19, j becomes 19, and the second fills 19
                            // and 20.
                            if (tcApplication.PowerOutlets.Count != 0)
                            {
                                int poSize = tcApplication.PowerOutlets.Count;
                                int j = 17;
                                if (sheet.Cells["TCPounts"] != null) j = sheet.Cells["TCPounts"].Top;
                                for (int i = 0; i < poSize; i++)
                                {
                                    sheet.Cells[j, 3].Text = tcApplication.PowerOutlets[i].Name;
                                    if (tcApplication.PowerOutlets[i].Inom != null)
                                    {
                                        sheet.Cells[j, 4].Text = "Inom:";
                                        sheet.Cells[j, 5].Text = tcApplication.PowerOutlets[i].Inom.ToString() + " А";
                                        if (tcApplication.PowerOutlets[i].Unom != null)
                                        {
                                            sheet.Cells[j + 1, 4].Text = "Unom:";
                                            sheet.Cells[j + 1, 5].Text = tcApplication.PowerOutlets[i].Unom.ToString() + " В";
                                            // No rows are inserted after the last outlet, so the
                                            // two template rows are the only space it uses.
                                            if (!(i + 1 == poSize))
                                            {
                                                sheet.Rows[j + 2].Insert();
                                                sheet.Rows[j + 2].Insert();
                                            }
                                            j = j + 2;
                                        }
                                        else
                                        {
                                            // With only Inom, the second template line is blanked
                                            // and j moves by one, so the next outlet starts on
                                            // that blank row while one inserted row keeps the
                                            // block height.
                                            sheet.Cells[j + 1, 4].Text = "";
                                            if (!(i + 1 == poSize))
                                            {
                                                sheet.Rows[j + 2].Insert();
                                            }
                                            j++;
                                        }
                                    }
                                    else
                                    {
                                        // With only Unom, it takes the first line instead of Inom,
                                        // and the rows move in the same way as the Inom-only case.
                                        if (tcApplication.PowerOutlets[i].Unom != null)
                                        {
                                            sheet.Cells[j, 4].Text = "Unom:";
                                            sheet.Cells[j, 5].Text = tcApplication.PowerOutlets[i].Unom.ToString() + " В";
                                            sheet.Cells[j + 1, 4].Text = "";
                                            if (!(i + 1 == poSize))
                                            {
                                                sheet.Rows[j + 2].Insert();
                                            }
                                            j++;
                                        }
                                        else
                                        {
                                            sheet.Cells[j, 4].Text = "";
                                            sheet.Cells[j + 1, 4].Text = "";
                                            sheet.Rows[j + 2].Insert();
                                            j++;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                if (sheet.Cells["TCPounts"] != null)
                                {
                                    sheet.Rows[sheet.Cells["TCPounts"].Top + 1].Delete();
                                    sheet.Rows[sheet.Cells["TCPounts"].Top].Delete();
                                }
                            }
                        }
                        catch (Exception ex) { }


                        try
                        {
                            // Installations are written one row each under the InstallationCell
                            // label, or from row 24 if that name is missing. Name, date, power and
                            // category go in columns 3 to 6, and each written field is only filled
                            // when its value is present.
                            if (tcApplication.TCApplicationInstallations.Count != 0)
                            {
                                int tcaisize = tcApplication.TCApplicationInstallations.Count;
                                int j = 24;
                                if (sheet.Cells["InstallationCell"] != null) j = sheet.Cells["InstallationCell"].Top + 1;
                                for (int i = 0; i < tcaisize; i++)
                                {
                                    if (tcApplication.TCApplicationInstallations[i].Name != null)
                                    {
                                        sheet.Cells[j, 3].Text = tcApplication.TCApplicationInstallations[i].Name;
                                    }
                                    if (tcApplication.TCApplicationInstallations[i].InstallationDate != null)
                                    {
                                        sheet.Cells[j, 4].Text = tcApplication.TCApplicationInstallations[i].InstallationDate.Value.ToShortDateString();
                                    }
                                    if (tcApplication.TCApplicationInstallations[i].InstallationPower != null)
                                    {
                                        sheet.Cells[j, 5].Text = tcApplication.TCApplicationInstallations[i].InstallationPower.ToString() + " кВт";
                                    }
                                    if (tcApplication.TCApplicationInstallations[i].InstallationCategory != null)
                                    {
                                        sheet.Cells[j, 6].Text = tcApplication.TCApplicationInstallations[i].InstallationCategory.ToString() + " категория";
                                    }
                                    // Resizes the row for the installation name in column 3 before
                                    // the next row is inserted.
                                    AutoFitRowHeight(sheet, j, 3, 1);
                                    // Inserting at j + 2 keeps one spare template row under the
                                    // current entry, so the template content below keeps moving
                                    // down as the list grows.
                                    sheet.Rows[j + 2].Insert();
                                    j++;
                                }
                            }
                            else
                            {
                                if (sheet.Cells["InstallationCell"] != null)
                                {
                                    sheet.Rows[sheet.Cells["InstallationCell"].Top + 1].Delete();
                                    sheet.Rows[sheet.Cells["InstallationCell"].Top].Delete();
                                }
                            }
                        }
                        catch (Exception ex) { }

                        // The executor's position and name are written together only when both are
                        // present. The phone is written whenever an executor exists.
                        if (tcApplication.Executor != null && tcApplication.Executor.FullName != null
                            && tcApplication.Executor.Position != null)
                        {
                            sheet.Cells["ExecutorName"].Text = tcApplication.Executor.Position + ", " + tcApplication.Executor.FullName;
                        }
                        if (tcApplication.Executor != null)
                        {
                            sheet.Cells["ExecutorContactInfo"].Text = tcApplication.Executor.WorkingPhone;
                        }

                        try
                        {
                            if (tcApplication.TCApplicationAttachments.Count != 0)
                            {
                                int taasize = tcApplication.TCApplicationAttachments.Count;
                                // Attachments are numbered from 1 in column 2 starting at the
                                // Attachments row, or at row 10 if that name is missing. Each one
                                // merges columns 3 to 7 for its text and then inserts a row below
                                // for the next entry.
                                int j = 10;
                                if (sheet.Cells["Attachments"] != null) j = sheet.Cells["Attachments"].Top;
                                for (int i = 0; i < taasize; i++)
                                {
                                    sheet.Cells[j, 2].Text = (i + 1).ToString() + ".";
                                    if (tcApplication.TCApplicationAttachments[i].TCApplicationAttachmentType != null)
                                    {
                                        // The attachment type name, when present, is put in front
                                        // of the attachment name in the merged cell.
                                        sheet.Range[sheet.Cells[j, 3], sheet.Cells[j, 7]].Merge();
                                        sheet.Cells[j, 3].Text = tcApplication.TCApplicationAttachments[i].TCApplicationAttachmentType.AttachmentTypeName + " " + tcApplication.TCApplicationAttachments[i].AttachmentName;
                                        sheet.Rows[j + 1].Insert();
                                        j++;
                                    }
                                    else
                                    {
                                        sheet.Range[sheet.Cells[j, 3], sheet.Cells[j, 7]].Merge();
                                        sheet.Cells[j, 3].Text = tcApplication.TCApplicationAttachments[i].AttachmentName;
                                        sheet.Rows[j + 1].Insert();
                                        j++;
                                    }
                                    // Once j has moved on, j - 1 is the row just written, and it
                                    // is resized across the five merged columns.
                                    AutoFitRowHeight(sheet, j - 1, 3, 5);
                                }
                            }
                            else
                            {
                                if (sheet.Cells["Attachments"] != null)
                                {
                                    sheet.Rows[sheet.Cells["Attachments"].Top + 1].Delete();
                                    sheet.Rows[sheet.Cells["Attachments"].Top].Delete();
                                }
                            };
                        }
                        catch (Exception ex) { }

                        if (tcApplication.PerformanceDate != null)
                        {
                            sheet.Cells["PerformanceDate"].Text = tcApplication.PerformanceDate.Value.ToShortDateString();
                        }

                        if (applicantType == 2)
                        {
                            try
                            {
                                // Pmin and Qmin share a row. Both present fills both cells, Pmin
                                // alone blanks the Qmin label, neither removes the row pair, and
                                // Qmin alone blanks the Pmin label.
                                if (tcApplication.Pmin != null)
                                {
                                    sheet.Cells["Pmin"].Text = tcApplication.Pmin.ToString() + " кВт";
                                    if (tcApplication.Qmin != null) sheet.Cells["Qmin"].Text = tcApplication.Qmin.ToString() + " Вар"; else sheet.Cells["QminCell"].Text = "";
                                }
                                else
                                {
                                    if (tcApplication.Pmin == null && tcApplication.Qmin == null)
                                    {
                                        if (sheet.Cells["PQmin"] != null)
                                        {
                                            sheet.Rows[sheet.Cells["PQmin"].Top + 1].Delete();
                                            sheet.Rows[sheet.Cells["PQmin"].Top].Delete();
                                        }
                                    }
                                    else
                                        if (tcApplication.Qmin != null)
                                        {
                                            sheet.Cells["PminCell"].Text = "";
                                            sheet.Cells["Qmin"].Text = tcApplication.Qmin.ToString() + " Вар";
                                        }
                                }
                            }
                            catch (Exception ex) { }

                            if (tcApplication.Applicant != null)
                            {
                                sheet.Cells["ApplicantPosition"].Text = tcApplication.Applicant.Position;
                                sheet.Cells["ApplicantName"].Text = tcApplication.Applicant.FullName;
                            }

                            try
                            {
                                // Both parts present give "position, name". With only one part,
                                // that part alone is written.
                                if (tcApplication.ApplicantAgentName != null && tcApplication.ApplicantAgentPosition != null)
                                {
                                    sheet.Cells["AppAgentName"].Text = tcApplication.ApplicantAgentPosition + ", " + tcApplication.ApplicantAgentName;
                                }
                                else
                                {
                                    if (tcApplication.ApplicantAgentPosition == null)
                                    {
                                        sheet.Cells["AppAgentName"].Text = tcApplication.ApplicantAgentName;
                                    }
                                    else
                                        if (tcApplication.ApplicantAgentName == null)
                                        {
                                            sheet.Cells["AppAgentName"].Text = tcApplication.ApplicantAgentPosition;
                                        }
                                }
                            }
                            catch (Exception ex) { }

                            try
                            {
                                if (tcApplication.ApplicantAgentContactInfo != null)
                                {
                                    sheet.Cells["AppAgentContactInfo"].Text = tcApplication.ApplicantAgentContactInfo;
                                }
                            }
                            catch (Exception ex) { }

                        }

                        // Protects the finished sheet so the generated form cannot be edited by
                        // accident.
                        sheet.Protect();
                    }
                    finally
                    {
                        // Runs whether filling succeeded or threw, so Excel is shown with whatever
                        // was written up to that point.
                        excelApp.Visible = true;
                        excelApp.ScreenUpdating = true;
                    }
                }
            }
        }

        /// <summary>
        /// Inserts a new row at row, so existing rows and named anchors move down. It then writes
        /// one numbered specification line in column A, merges A:H and resizes the row. For itemNo
        /// 2 with work type "X", one parameter L with value "5" and details "d", the text is "2. X:
        /// L = 5; d". Any exception, such as a dictionary value that is not a number, is passed to
        /// the caller.
        /// </summary>
        private void PrintTCSpecItem(SpecItem item, int itemNo, IWorkSheet sheet, int row)
        {
            // The caller passes the same anchor row for every item and moves one row on after each
            // call, so the items appear above the anchor in print order.
            sheet.Rows[row].Insert();
            string s = itemNo.ToString() + ". ";
            if (item.WorkType != null)
                s += item.WorkType.Description;
            // && binds tighter than ||, so a colon follows when the item has parameters or
            // non-empty details, and a full stop when it has neither.
            s += (item.SpecItemParams.Count != 0 || item.Details != null && item.Details != "") ? ":" : ".";
            foreach (SpecItemParam param in item.SpecItemParams)
            {
                s += " " + param.Id.WorkTypeParam.ParamName + " = ";

                // Text, boolean, integer, float and date values are all appended as the stored
                // string. Only dictionary and object references are looked up to get readable
                // text.
                switch ((TCWorkParamType)param.Id.WorkTypeParam.ParamClass)
                {
                    case TCWorkParamType.Bool:
                    case TCWorkParamType.String:
                        s += param.ParamValue;
                        break;
                    case TCWorkParamType.Int:
                        s += param.ParamValue;
                        break;
                    case TCWorkParamType.Float:
                        s += param.ParamValue;
                        break;
                    case TCWorkParamType.Date:
                        s += param.ParamValue;
                        break;
                    case TCWorkParamType.Dict:
                        // The stored value is parsed as a base-10 integer key within the
                        // parameter's reference type. Without a reference type, the "unknown" text
                        // is written.
                        if (param.Id.WorkTypeParam.RefTypeID.HasValue)
                        {
                            DictItem di = new DictItem((int)param.Id.WorkTypeParam.RefTypeID, Convert.ToInt32(param.ParamValue, 10));
                            s += di.Description;
                        }
                        else
                        {
                            s += "неизвестно";
                        }
                        break;
                    case TCWorkParamType.Obj:
                        // The stored value is read as the id of a PowerObject, which is loaded
                        // through a stateless session so that its name can be printed.
                        PowerObject po = Program.InfoPowerRepository.GetStatelessSession().Get<PowerObject>(int.Parse(param.ParamValue));
                        s += po.Name;
                        break;
                    default:
                        s += "неизвестный тип работы " + param.Id.WorkTypeParam.ParamClass.ToString();
                        break;
                }
                s += "; ";

            }
            // Details go after the last "; ". A null value adds nothing, because string
            // concatenation treats null as empty.
            s += item.Details;
            sheet.Cells[row, 1].Text = s;
            // Merging A:H lets the long text wrap across the whole line, and AutoFitRowHeight then
            // sizes the row for that 8-column span.
            sheet.Cells[("A" + row.ToString() + ":" + "H" + row.ToString())].Merge();

            AutoFitRowHeight(sheet, row, 1, 8);
        }




        /// <summary>
        /// Fills the technical-specification template for one Spec. It writes the header, object
        /// and power data, then the executor's items and after them the applicant's items. Excel is
        /// made visible only when everything succeeds. On any exception, the error and its message
        /// are logged and Excel is quit, so no partial document is left open.
        /// </summary>
        public void PrintTCSpecReport(Spec tcSpec)
        {
            IApplication excelApp = new Lanrinix.ExcelConnector.MSO.Application(false);
            try
            {
                excelApp.Visible = false;
                excelApp.ScreenUpdating = false;

                string template = COMConnector.TemplatePath + @"\" + "TCAppSheets\\ТехУсловия.xls";
                IWorkBook book = excelApp.WorkBooks.Add(template);
                IWorkSheet sheet = book.Sheets[1];

                // The issue date part " from <date>" is added only when IssueDate has a value.
                sheet.Cells["DocDateNo"].Text = "№ " + tcSpec.SpecNumber + (tcSpec.IssueDate != null ? " от " + tcSpec.IssueDate.Value.ToShortDateString() : "");

                // An individual is addressed by name. An organization is addressed by the
                // applicant's position, the organization name and, on a new line, the applicant's
                // full name. The ?. operators leave those parts empty when there is no Applicant.
                if (tcSpec.TCApplication.LegalEntity is Individual)
                    sheet.Cells["DocTo"].Text = "Получатель: " + (tcSpec.TCApplication.LegalEntity as Individual).Name;
                else if (tcSpec.TCApplication.LegalEntity is Organization)
                    sheet.Cells["DocTo"].Text = "Получатель: " + tcSpec.TCApplication.Applicant?.Position + " "
                         + (tcSpec.TCApplication.LegalEntity as Organization).Name + "\n" + tcSpec.TCApplication.Applicant?.FullName;
                sheet.Cells["ConsumingDevicesName"].Text = tcSpec.TCApplication.ConsumingObject.Name;
                sheet.Cells["Address"].Text = tcSpec.TCApplication.ConsumingObject.Address.ShortView;
                // The reserve note is added to Pmax only when Pmin is set and not zero.
                sheet.Cells["Pnom"].Text = tcSpec.TCApplication.Pmax.ToString()
                    + (tcSpec.TCApplication.Pmin == null || tcSpec.TCApplication.Pmin == 0 ? "" :
                    " (в т.ч. величина технологической и аварийной брони Pmin = "
                    + tcSpec.TCApplication.Pmin.ToString() + " кВт)");
                // Voltage is taken from the first power outlet only, and only if that outlet has
                // Unom set.
                if (tcSpec.TCApplication.PowerOutlets.Count > 0 && tcSpec.TCApplication.PowerOutlets[0].Unom != null) sheet.Cells["Unom"].Text = tcSpec.TCApplication.PowerOutlets[0].Unom.Value.ToString();

                string psources, ps;
                psources = tcSpec.PowerSource;
                sheet.Cells["PowerSources"].Text = psources;

                // Categories 1 to 3 are written as ordinal words, and any other value as its
                // number.
                switch (tcSpec.TCApplication.ConsumingObject.Category)
                {
                    case 1:
                        sheet.Cells["Category"].Text = "первая";
                        break;
                    case 2:
                        sheet.Cells["Category"].Text = "вторая";
                        break;
                    case 3:
                        sheet.Cells["Category"].Text = "третья";
                        break;
                    default:
                        sheet.Cells["Category"].Text = tcSpec.TCApplication.ConsumingObject.Category.ToString();
                        break;
                }
                // Line breaks in the additional info are replaced by single spaces, for example
                // "a\r\nb" becomes "a b". The row is then resized across 8 columns starting at the
                // cell's own column.
                if (tcSpec.AdditionalInfo != null && tcSpec.AdditionalInfo != "")
                {
                    ps = "";
                    sheet.Cells["AdditionalInfo"].Text = tcSpec.AdditionalInfo;
                    int i = 0;
                    string st;
                    System.IO.StringReader strReader = new System.IO.StringReader(tcSpec.AdditionalInfo);
                    while ((st = strReader.ReadLine()) != null)
                    {
                        ps += (i > 0 ? " " : "") + st;
                        i++;
                    }
                    sheet.Cells["AdditionalInfo"].Text = ps;
                    AutoFitRowHeight(sheet, sheet.Cells["AdditionalInfo"].Top, sheet.Cells["AdditionalInfo"].Left, 8);
                }
                else
                {
                    // Without additional info, the info row and its title row are both removed.
                    // The title is looked up by name after the first delete, so it is found at its
                    // new position.
                    sheet.Rows[sheet.Cells["AdditionalInfo"].Top].Delete();
                    sheet.Rows[sheet.Cells["AdditionalInfoTitle"].Top].Delete();
                }

                if (tcSpec.Executor != null)
                {
                    string mp = tcSpec.Executor.WorkingPhone;
                    // The phone number is added only when it is neither null nor empty.
                    sheet.Cells["Maintainer"].Text = tcSpec.Executor.Position + " " + tcSpec.Executor.ShortName + ((mp != "" && mp != null) ? " " + mp : string.Empty);
                }

                // Executor items are those with ForExecutor == true. Each call inserts a row at
                // row, pushing the TCSpecItems anchor down, and row++ moves back onto that anchor.
                int row = sheet.Cells["TCSpecItems"].Top;
                int itemNo = 1;
                foreach (SpecItem item in tcSpec.SpecItems)
                {
                    if (item.ForExecutor != true) continue;
                    PrintTCSpecItem(item, itemNo, sheet, row);
                    row++;
                    itemNo++;
                }
                // After the loop, row is the pushed-down anchor row, and its template placeholder
                // text is cleared.
                sheet.Cells[row, 1].Text = "";
                // Looked up only after the executor items are in place, because those insertions
                // also move this anchor.
                row = sheet.Cells["TCSpecItemsApplicant"].Top;
                itemNo = 1;
                foreach (SpecItem item in tcSpec.SpecItems)
                {
                    // Items with ForExecutor false or null go to the applicant list, and numbering
                    // starts again at 1.
                    if (item.ForExecutor == true) continue;

                    PrintTCSpecItem(item, itemNo, sheet, row);
                    row++;
                    itemNo++;
                }
                sheet.Cells[row, 1].Text = "";

                // Protection and making Excel visible happen only here, on the success path.
                sheet.Protect();
                excelApp.Visible = true;
                excelApp.ScreenUpdating = true;

            }
            catch (Exception e)
            {
                // Quitting Excel after logging means a failed specification leaves no partly
                // filled workbook on screen.
                message = "Не удалось создать отчёт \"Технические условия\".\n" + e.Message;
                Program.TCLog.Log(message, LogLevel.Error, true);
                (excelApp as Lanrinix.ExcelConnector.MSO.Application).Quit();
            }

        }

    }
}
