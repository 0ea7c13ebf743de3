// Stand-in for the Excel interop assembly (Microsoft.Office.Interop.Excel), which is not served
// here: only the interfaces, members and enum that Log.Export calls. Nothing implements them;
// Excel itself is a COM server that can't run here, so Log.Export ends in its catch.
using System.Collections;

namespace Microsoft.Office.Interop.Excel
{
    public enum XlAutoFilterOperator
    {
        xlAnd = 1,
        xlOr = 2
    }

    public interface Application
    {
        bool Visible { get; set; }
        Workbooks Workbooks { get; }
        Window ActiveWindow { get; }
    }

    public interface Workbooks
    {
        int Count { get; }
        Workbook this[object Index] { get; }
        Workbook Add(object Template = null);
    }

    public interface Workbook
    {
        Sheets Worksheets { get; }
    }

    public interface Sheets : IEnumerable
    {
        int Count { get; }
        Worksheet this[object Index] { get; }
        object Add(object Before = null, object After = null, object Count = null, object Type = null);
    }

    public interface Worksheet
    {
        string Name { get; set; }
        Application Application { get; }
        Range Cells { get; }
        Range Rows { get; }
        Range Columns { get; }
        void Delete();
    }

    public interface Range
    {
        Range this[object RowIndex, object ColumnIndex = null] { get; }
        object Value2 { get; set; }
        Style Style { get; }
        Font Font { get; }
        Range EntireRow { get; }
        object Activate();
        object Select();
        object AutoFit();
        object AutoFilter(object Field, object Criteria1, XlAutoFilterOperator Operator, object Criteria2, object VisibleDropDown);
    }

    public interface Style
    {
        Font Font { get; }
    }

    public interface Font
    {
        object Size { get; set; }
        object Bold { get; set; }
    }

    public interface Window
    {
        object SplitRow { get; set; }
        bool FreezePanes { get; set; }
    }
}
