/*
 * Input for a new inspection of a flat; Date is supplied by the caller, and CreateTime is stamped
 * on save.
 */
namespace BLL.DTO.Inspection;

public class InspectionCreateDTO
{
    public string Title { get; set; }
    public string Comment { get; set; }
    public long Date { get; set; }
    public int FlatId { get; set; }
}
