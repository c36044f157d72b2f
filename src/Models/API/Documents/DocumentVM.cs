/*
 * Document as the API returns it, with its creation time.
 */
namespace Web.Models.API.Documents;

public class DocumentVM
{
    public int Id { get; set; }
    public string Title { get; set; }
    public string Description { get; set; }
    public long CreateTime { get; set; }
}
