/*
 * A stored invoice of a flat; CreateTime is stamped on insert.
 */
namespace DAL;

public class Invoice
{
    public int Id { get; set; }
    public int FlatId { get; set; }
    public string Title { get; set; }
    public decimal Value { get; set; }
    public string Comment { get; set; }
    public long CreateTime { get; set; }
}
