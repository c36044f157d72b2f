/*
 * An inspection as read back; Date comes from the input, and CreateTime comes from the first save.
 */
namespace BLL.DTO.Inspection;

public class InspectionDTO
{
    public int Id { get; set; }
    public string Title { get; set; }
    public string Comment { get; set; }
    public long Date { get; set; }
    public long CreateTime { get; set; }
}
