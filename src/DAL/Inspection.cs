/*
 * A stored inspection of a flat; Date comes from the input, and CreateTime from the insert.
 */
namespace DAL;

public class Inspection
{
    public int Id { get; set; }
    public int FlatId { get; set; }
    public string Title { get; set; }
    public string Comment { get; set; }
    public long Date { get; set; }
    public long CreateTime { get; set; }
}
