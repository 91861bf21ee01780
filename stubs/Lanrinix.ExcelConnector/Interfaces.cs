// Stand-in for the interfaces and constants of the maker's Excel wrapper (Lanrinix.ExcelConnector), implemented by MSO.Application on ClosedXML.
namespace Lanrinix.ExcelConnector.Interfaces
{
    public enum XBordersEnum
    {
        xlEdgeLeft = 7,
        xlEdgeTop = 8,
        xlEdgeBottom = 9,
        xlEdgeRight = 10,
        xlInsideVertical = 11,
        xlInsideHorizontal = 12
    }

    public enum XColorIndex
    {
        xlColorIndexAutomatic = -4105
    }

    public enum XBorderWeight
    {
        xlHairline = 1,
        xlThin = 2,
        xlMedium = -4138
    }

    public interface IApplication
    {
        bool Visible { set; }
        bool ScreenUpdating { set; }
        IWorkBooks WorkBooks { get; }
    }

    public interface IWorkBooks
    {
        IWorkBook Add();
        IWorkBook Add(string template);
    }

    public interface IWorkBook
    {
        ISheets Sheets { get; }
        ISheets WorkSheets { get; }
        bool Saved { set; }
    }

    public interface ISheets
    {
        int Count { get; }
        IWorkSheet this[int index] { get; }
        IWorkSheet Add();
    }

    public interface IWorkSheet
    {
        ICells Cells { get; }
        IRangeOf Range { get; }
        ILines Rows { get; }
        ILines Columns { get; }
        string Name { set; }
        void Protect();
    }

    public interface ICells
    {
        IRange this[int row, int column] { get; }
        IRange this[string name] { get; }
    }

    public interface IRangeOf
    {
        IRange this[IRange from, IRange to] { get; }
    }

    public interface ILines
    {
        IRange this[int index] { get; }
    }

    public interface IRange
    {
        string Text { get; set; }
        object Value { get; set; }
        double ColumnWidth { get; set; }
        double RowHeight { get; set; }
        IFont Font { get; }
        int Top { get; }
        int Left { get; }
        bool WrapText { set; }
        IBorders Borders { get; }
        void Clear();
        void Delete();
        void Insert();
        void AutoFit();
        void Merge();
    }

    public interface IFont
    {
        double Size { get; set; }
        bool Bold { get; set; }
        bool Italic { set; }
    }

    public interface IBorders
    {
        IBorder this[XBordersEnum index] { get; }
    }

    public interface IBorder
    {
        XColorIndex ColorIndex { set; }
        object Weight { set; }
    }
}
