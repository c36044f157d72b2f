/*
 * Documents are not tied to a flat, so GetAll lists every one.
 */
using BLL.DTO.Documents;

namespace BLL.Interfaces;

public interface IDocumentService
{
    Task<IEnumerable<DocumentDTO>> GetAll();
    Task Create(DocumentCreateDTO item);
    Task Delete(int id);
}
