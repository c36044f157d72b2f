/*
 * An agreement as read back from an Agreement row; CreateTime holds the Unix milliseconds stamped
 * when the row was first saved.
 */
namespace BLL.DTO.Agreements;

public class AgreementDTO
{
    public int Id { get; set; }
    public string Title { get; set; }
    public string Description { get; set; }
    public AgreementType Type { get; set; }
    public long CreateTime { get; set; }
    public long StartDate { get; set; }
    public long EndDate { get; set; }
    public List<string> FilePaths { get; set; }
}
