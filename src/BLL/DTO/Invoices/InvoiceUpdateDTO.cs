/*
 * Fields that Update copies onto a stored invoice; FlatId and CreateTime are kept.
 */
namespace BLL.DTO.Invoices;

public class InvoiceUpdateDTO
{
    public int Id { get; set; }
    public string Title { get; set; }
    public decimal Value { get; set; }
    public string Comment { get; set; }
}
