using BLL.DTO.Expenses;
using ClosedXML.Excel;

namespace Web.Utils;

public static class ExportDocsUtil
{
    // Saves an .xlsx with a header row and a row per expense at webRootPath/reportName.
    public static void ExportOrdersToXLSX(List<ExpensesDTO> expenses, string webRootPath, string reportName)
    {
        var path = Path.Combine(webRootPath, reportName);
        using var workbook = new XLWorkbook();
        workbook.Worksheets.Add("Expenses").Cell(1, 1).InsertTable(expenses);
        workbook.SaveAs(path);
    }
}
