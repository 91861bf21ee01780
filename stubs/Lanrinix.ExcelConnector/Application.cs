// Stand-in for the maker's Excel wrapper (Lanrinix.ExcelConnector), working on ClosedXML: workbooks live in memory and are written as .xlsx under OutputPath when the application is made visible.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using ClosedXML.Excel;
using Lanrinix.ExcelConnector.Interfaces;

namespace Lanrinix.ExcelConnector.MSO
{
    public class Application : IApplication
    {
        private readonly List<Workbook> books = new List<Workbook>();

        public Application(bool flag)
        {
            WorkBooks = new Workbooks(this);
        }

        /// <summary>
        /// Setting true saves every workbook opened so far as an .xlsx file named after the book
        /// plus a timestamp, in OutputPath or the temp folder, instead of showing the window as
        /// Excel does; false does nothing.
        /// </summary>
        public bool Visible
        {
            set
            {
                if (value)
                {
                    Write();
                }
            }
        }

        /// <summary>
        /// The value is ignored here, while Excel suspends or resumes screen redrawing.
        /// </summary>
        public bool ScreenUpdating
        {
            set { }
        }

        public IWorkBooks WorkBooks { get; }

        public void Quit()
        {
            foreach (Workbook book in books)
            {
                book.Book.Dispose();
            }
            books.Clear();
        }

        private void Write()
        {
            string folder = ConfigurationManager.AppSettings["OutputPath"];
            folder = string.IsNullOrEmpty(folder) ? Path.GetTempPath() : LocalPath(folder);
            Directory.CreateDirectory(folder);
            string stamp = DateTime.Now.ToString("yyyyMMdd_HHmmss_fff");
            foreach (Workbook book in books)
            {
                string path = Path.Combine(folder, book.Name + "_" + stamp + ".xlsx");
                book.Book.SaveAs(path);
                Trace.WriteLine(path);
            }
        }

        private static string LocalPath(string path)
        {
            return Path.DirectorySeparatorChar == '\\' ? path : path.Replace('\\', '/');
        }

        private class Workbooks : IWorkBooks
        {
            private readonly Application application;

            public Workbooks(Application application)
            {
                this.application = application;
            }

            public IWorkBook Add()
            {
                XLWorkbook book = new XLWorkbook();
                book.Worksheets.Add("Лист1");
                return Open(book, "Книга" + (application.books.Count + 1));
            }

            public IWorkBook Add(string template)
            {
                string path = LocalPath(template);
                XLWorkbook book = new XLWorkbook(new MemoryStream(File.ReadAllBytes(path)));
                return Open(book, Path.GetFileNameWithoutExtension(path));
            }

            private IWorkBook Open(XLWorkbook book, string name)
            {
                Workbook result = new Workbook(book, name);
                application.books.Add(result);
                return result;
            }
        }

        private class Workbook : IWorkBook
        {
            public Workbook(XLWorkbook book, string name)
            {
                Book = book;
                Name = name;
                Sheets = new Worksheets(book);
            }

            public XLWorkbook Book { get; }

            public string Name { get; }

            public ISheets Sheets { get; }

            public ISheets WorkSheets
            {
                get { return Sheets; }
            }

            /// <summary>
            /// The value is ignored here; in Excel it marks the workbook as saved.
            /// </summary>
            public bool Saved
            {
                set { }
            }
        }

        private class Worksheets : ISheets
        {
            private readonly XLWorkbook book;

            public Worksheets(XLWorkbook book)
            {
                this.book = book;
            }

            public int Count
            {
                get { return book.Worksheets.Count; }
            }

            public IWorkSheet this[int index]
            {
                get { return new Worksheet(book.Worksheet(index)); }
            }

            public IWorkSheet Add()
            {
                int n = book.Worksheets.Count + 1;
                while (book.Worksheets.Contains("Лист" + n))
                {
                    n++;
                }
                return new Worksheet(book.Worksheets.Add("Лист" + n));
            }
        }

        private class Worksheet : IWorkSheet, ICells, IRangeOf
        {
            private readonly IXLWorksheet sheet;

            public Worksheet(IXLWorksheet sheet)
            {
                this.sheet = sheet;
                Rows = new Lines(index => sheet.Row(index));
                Columns = new Lines(index => sheet.Column(index));
            }

            public ICells Cells
            {
                get { return this; }
            }

            public IRangeOf Range
            {
                get { return this; }
            }

            public ILines Rows { get; }

            public ILines Columns { get; }

            public string Name
            {
                set { sheet.Name = value; }
            }

            public void Protect()
            {
                sheet.Protect();
            }

            public IRange this[int row, int column]
            {
                get { return new CellRange(sheet.Cell(row, column).AsRange()); }
            }

            /// <summary>
            /// An unknown name or address gives null here, whereas Excel's Range raises an error.
            /// </summary>
            public IRange this[string name]
            {
                get
                {
                    IXLNamedRange named = sheet.Workbook.NamedRange(name) ?? sheet.NamedRange(name);
                    if (named != null)
                    {
                        IXLRange first = named.Ranges.FirstOrDefault();
                        return first == null ? null : new CellRange(first);
                    }
                    if (XLHelper.IsValidRangeAddress(name))
                    {
                        return new CellRange(sheet.Range(name));
                    }
                    return null;
                }
            }

            public IRange this[IRange from, IRange to]
            {
                get
                {
                    CellRange a = (CellRange)from;
                    CellRange b = (CellRange)to;
                    return new CellRange(sheet.Range(
                        Math.Min(a.Top, b.Top), Math.Min(a.Left, b.Left),
                        Math.Max(a.Bottom, b.Bottom), Math.Max(a.Right, b.Right)));
                }
            }
        }

        private class Lines : ILines
        {
            private readonly Func<int, IXLRangeBase> line;

            public Lines(Func<int, IXLRangeBase> line)
            {
                this.line = line;
            }

            public IRange this[int index]
            {
                get { return new CellRange(line(index)); }
            }
        }

        private class CellRange : IRange
        {
            private readonly IXLRangeBase range;

            public CellRange(IXLRangeBase range)
            {
                this.range = range;
            }

            private IXLWorksheet Sheet
            {
                get { return range.Worksheet; }
            }

            public int Top
            {
                get { return range.RangeAddress.FirstAddress.RowNumber; }
            }

            public int Left
            {
                get { return range.RangeAddress.FirstAddress.ColumnNumber; }
            }

            public int Bottom
            {
                get { return range.RangeAddress.LastAddress.RowNumber; }
            }

            public int Right
            {
                get { return range.RangeAddress.LastAddress.ColumnNumber; }
            }

            /// <summary>
            /// An empty cell reads as null here, where Excel's Text gives an empty string.
            /// </summary>
            public string Text
            {
                get
                {
                    string text = range.FirstCell().GetFormattedString();
                    return text.Length == 0 ? null : text;
                }
                set
                {
                    string text = value ?? "";
                    if (text.StartsWith("'"))
                    {
                        text = text.Substring(1);
                    }
                    foreach (IXLCell cell in range.Cells())
                    {
                        cell.SetValue(text);
                    }
                }
            }

            public object Value
            {
                get { return range.FirstCell().Value; }
                set
                {
                    foreach (IXLCell cell in range.Cells())
                    {
                        cell.Value = value ?? "";
                    }
                }
            }

            public double ColumnWidth
            {
                get { return Sheet.Column(Left).Width; }
                set { Sheet.Columns(Left, Right).Width = value; }
            }

            public double RowHeight
            {
                get { return Sheet.Row(Top).Height; }
                set { Sheet.Rows(Top, Bottom).Height = value; }
            }

            public IFont Font
            {
                get { return new Font(range); }
            }

            public bool WrapText
            {
                set { range.Style.Alignment.WrapText = value; }
            }

            public IBorders Borders
            {
                get { return new Borders(Sheet, Top, Left, Bottom, Right); }
            }

            public void Clear()
            {
                range.Clear();
            }

            /// <summary>
            /// Any range that is not a column deletes its whole rows here, while Excel's Delete on
            /// part of a row removes only those cells and shifts the rest.
            /// </summary>
            public void Delete()
            {
                if (range is IXLColumn)
                {
                    Sheet.Columns(Left, Right).Delete();
                }
                else
                {
                    DeleteRows(Sheet, Top, Bottom);
                }
            }

            private static void DeleteRows(IXLWorksheet sheet, int first, int last)
            {
                // ClosedXML 0.95 moves a defined name up when its own rows are deleted; Excel drops or shrinks it.
                int count = last - first + 1;
                var fixes = new List<KeyValuePair<IXLNamedRange, List<(IXLWorksheet Sheet, int Top, int Left, int Bottom, int Right)>>>();
                foreach (IXLNamedRange named in sheet.Workbook.NamedRanges.Concat(sheet.NamedRanges))
                {
                    List<IXLRange> ranges = named.Ranges.ToList();
                    if (!ranges.Any(r => r.Worksheet == sheet
                        && r.RangeAddress.LastAddress.RowNumber >= first
                        && r.RangeAddress.FirstAddress.RowNumber <= last))
                    {
                        continue;
                    }
                    var areas = new List<(IXLWorksheet Sheet, int Top, int Left, int Bottom, int Right)>();
                    foreach (IXLRange r in ranges)
                    {
                        int top = r.RangeAddress.FirstAddress.RowNumber;
                        int bottom = r.RangeAddress.LastAddress.RowNumber;
                        if (r.Worksheet == sheet && bottom >= first)
                        {
                            if (top > last)
                            {
                                top -= count;
                                bottom -= count;
                            }
                            else
                            {
                                top = Math.Min(top, first);
                                bottom = bottom > last ? bottom - count : first - 1;
                            }
                        }
                        if (bottom >= top)
                        {
                            areas.Add((r.Worksheet, top, r.RangeAddress.FirstAddress.ColumnNumber, bottom, r.RangeAddress.LastAddress.ColumnNumber));
                        }
                    }
                    fixes.Add(new KeyValuePair<IXLNamedRange, List<(IXLWorksheet, int, int, int, int)>>(named, areas));
                }

                sheet.Rows(first, last).Delete();

                foreach (var fix in fixes)
                {
                    if (fix.Value.Count == 0)
                    {
                        fix.Key.Delete();
                    }
                    else
                    {
                        fix.Key.SetRefersTo(string.Join(",", fix.Value.Select(area =>
                            area.Sheet.Range(area.Top, area.Left, area.Bottom, area.Right)
                                .RangeAddress.ToStringFixed(XLReferenceStyle.A1, true))));
                    }
                }
            }

            /// <summary>
            /// Any range that is not a column inserts whole rows above it here, while Excel's
            /// Insert on part of a row inserts only cells.
            /// </summary>
            public void Insert()
            {
                if (range is IXLColumn)
                {
                    Sheet.Column(Left).InsertColumnsBefore(Right - Left + 1);
                }
                else
                {
                    Sheet.Row(Top).InsertRowsAbove(Bottom - Top + 1);
                }
            }

            public void AutoFit()
            {
                if (range is IXLColumn)
                {
                    Sheet.Columns(Left, Right).AdjustToContents();
                }
                else
                {
                    Sheet.Rows(Top, Bottom).AdjustToContents();
                }
            }

            public void Merge()
            {
                Sheet.Range(Top, Left, Bottom, Right).Merge();
            }
        }

        private class Font : IFont
        {
            private readonly IXLRangeBase range;

            public Font(IXLRangeBase range)
            {
                this.range = range;
            }

            public double Size
            {
                get { return range.FirstCell().Style.Font.FontSize; }
                set { range.Style.Font.FontSize = value; }
            }

            public bool Bold
            {
                get { return range.FirstCell().Style.Font.Bold; }
                set { range.Style.Font.Bold = value; }
            }

            public bool Italic
            {
                set { range.Style.Font.Italic = value; }
            }
        }

        private class Borders : IBorders
        {
            private readonly IXLWorksheet sheet;
            private readonly int top;
            private readonly int left;
            private readonly int bottom;
            private readonly int right;

            public Borders(IXLWorksheet sheet, int top, int left, int bottom, int right)
            {
                this.sheet = sheet;
                this.top = top;
                this.left = left;
                this.bottom = bottom;
                this.right = right;
            }

            public IBorder this[XBordersEnum index]
            {
                get { return new Border(this, index); }
            }

            public void Apply(XBordersEnum index, XLBorderStyleValues? style, XLColor color)
            {
                switch (index)
                {
                    case XBordersEnum.xlEdgeLeft:
                        Set(sheet.Range(top, left, bottom, left), XBordersEnum.xlEdgeLeft, style, color);
                        break;
                    case XBordersEnum.xlEdgeTop:
                        Set(sheet.Range(top, left, top, right), XBordersEnum.xlEdgeTop, style, color);
                        break;
                    case XBordersEnum.xlEdgeBottom:
                        Set(sheet.Range(bottom, left, bottom, right), XBordersEnum.xlEdgeBottom, style, color);
                        break;
                    case XBordersEnum.xlEdgeRight:
                        Set(sheet.Range(top, right, bottom, right), XBordersEnum.xlEdgeRight, style, color);
                        break;
                    case XBordersEnum.xlInsideVertical:
                        if (right > left)
                        {
                            Set(sheet.Range(top, left, bottom, right - 1), XBordersEnum.xlEdgeRight, style, color);
                            Set(sheet.Range(top, left + 1, bottom, right), XBordersEnum.xlEdgeLeft, style, color);
                        }
                        break;
                    case XBordersEnum.xlInsideHorizontal:
                        if (bottom > top)
                        {
                            Set(sheet.Range(top, left, bottom - 1, right), XBordersEnum.xlEdgeBottom, style, color);
                            Set(sheet.Range(top + 1, left, bottom, right), XBordersEnum.xlEdgeTop, style, color);
                        }
                        break;
                }
            }

            private static void Set(IXLRange range, XBordersEnum side, XLBorderStyleValues? style, XLColor color)
            {
                IXLBorder border = range.Style.Border;
                switch (side)
                {
                    case XBordersEnum.xlEdgeLeft:
                        if (style.HasValue) border.LeftBorder = style.Value; else border.LeftBorderColor = color;
                        break;
                    case XBordersEnum.xlEdgeTop:
                        if (style.HasValue) border.TopBorder = style.Value; else border.TopBorderColor = color;
                        break;
                    case XBordersEnum.xlEdgeBottom:
                        if (style.HasValue) border.BottomBorder = style.Value; else border.BottomBorderColor = color;
                        break;
                    case XBordersEnum.xlEdgeRight:
                        if (style.HasValue) border.RightBorder = style.Value; else border.RightBorderColor = color;
                        break;
                }
            }
        }

        private class Border : IBorder
        {
            private readonly Borders borders;
            private readonly XBordersEnum index;

            public Border(Borders borders, XBordersEnum index)
            {
                this.borders = borders;
                this.index = index;
            }

            /// <summary>
            /// The assigned value is ignored and one fixed color index is always applied, unlike
            /// Excel, which uses the index given.
            /// </summary>
            public XColorIndex ColorIndex
            {
                set { borders.Apply(index, null, XLColor.FromIndex(64)); }
            }

            public object Weight
            {
                set { borders.Apply(index, Style(Convert.ToInt32(value)), null); }
            }

            private static XLBorderStyleValues Style(int weight)
            {
                switch (weight)
                {
                    case (int)XBorderWeight.xlHairline:
                        return XLBorderStyleValues.Hair;
                    case (int)XBorderWeight.xlMedium:
                        return XLBorderStyleValues.Medium;
                    case 4:
                        return XLBorderStyleValues.Thick;
                    default:
                        return XLBorderStyleValues.Thin;
                }
            }
        }
    }
}
