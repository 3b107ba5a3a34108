using OfficeOpenXml;

namespace Belderen.ListViewEx.Export
{
    /// <summary>
    /// Bridges the Cell(row, col) call the exports make to the Cells indexer of EPPlus 4.5.
    /// </summary>
    public static class ExcelWorksheetExtensions
    {
        public static ExcelRange Cell(this ExcelWorksheet worksheet, int row, int col)
        {
            return worksheet.Cells[row, col];
        }
    }
}
