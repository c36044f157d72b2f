/*
 * Input for a new invoice of the flat that FlatId names.
 */
namespace BLL.DTO.Invoices;

public class InvoiceCreateDTO
{
    public string Title { get; set; }
    public decimal Value { get; set; }
    public string Comment { get; set; }
    public int FlatId { get; set; }
}
