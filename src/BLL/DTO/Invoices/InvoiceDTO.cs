/*
 * An invoice as read back, with CreateTime in Unix milliseconds from the first save.
 */
namespace BLL.DTO.Invoices;

public class InvoiceDTO
{
    public int Id { get; set; }
    public string Title { get; set; }
    public decimal Value { get; set; }
    public string Comment { get; set; }
    public long CreateTime { get; set; }
}
