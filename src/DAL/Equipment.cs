/*
 * A stored equipment item of a flat; CreateTime is stamped on insert.
 */
namespace DAL;

public class Equipment
{
    public int Id { get; set; }
    public int FlatId { get; set; }
    public string Title { get; set; }
    public string Description { get; set; }
    public string Comment { get; set; }
    public long CreateTime { get; set; }
}
