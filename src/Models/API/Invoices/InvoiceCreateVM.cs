/*
 * Body for creating an invoice with a value; FlatId is required.
 */
using System.ComponentModel.DataAnnotations;

namespace Web.Models.API.Invoices;

public class InvoiceCreateVM
{
    public string Title { get; set; }
    public decimal Value { get; set; }
    public string Comment { get; set; }
    [Required]
    public int FlatId { get; set; }
}
