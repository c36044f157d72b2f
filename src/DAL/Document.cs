/*
 * A stored document, not tied to any flat; CreateTime is stamped on insert.
 */
namespace DAL;

public class Document
{
    public int Id { get; set; }
    public string Title { get; set; }
    public string Description { get; set; }
    public long CreateTime { get; set; }
}
