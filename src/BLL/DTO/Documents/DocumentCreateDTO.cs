/*
 * Title and description of a new document; CreateTime is stamped on save.
 */
namespace BLL.DTO.Documents;

public class DocumentCreateDTO
{
    public string Title { get; set; }
    public string Description { get; set; }
}
