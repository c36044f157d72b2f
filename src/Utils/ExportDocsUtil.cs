using BLL.DTO.Expenses;
using ClosedXML.Excel;

namespace Web.Utils;

public static class ExportDocsUtil
{
    // Saves an .xlsx with a header row and a row per expense at webRootPath/reportName; the folders the name holds are created.
    public static void ExportOrdersToXLSX(List<ExpensesDTO> expenses, string webRootPath, string reportName)
    {
        var path = Path.Combine(webRootPath, reportName);
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        using var workbook = new XLWorkbook();
        workbook.Worksheets.Add("Expenses").Cell(1, 1).InsertTable(expenses);
        workbook.SaveAs(path);
    }
}
