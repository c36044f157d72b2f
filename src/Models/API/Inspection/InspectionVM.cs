/*
 * Inspection as the API returns it, with its date and creation time.
 */
namespace Web.Models.API.Inspection;

public class InspectionVM
{
    public int Id { get; set; }
    public string Title { get; set; }
    public string Comment { get; set; }
    public long Date { get; set; }
    public long CreateTime { get; set; }
}
