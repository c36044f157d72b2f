/*
 * Documents over BaseService: GetAll passes an always-true predicate to list every row, Create
 * adds one, and the inherited Delete removes one.
 */
using AutoMapper;
using BLL.DTO.Documents;
using BLL.Interfaces;
using DAL;

namespace BLL.Services;

public class DocumentService : BaseService<Document>, IDocumentService
{
    public DocumentService(AppDbContext db, IMapper mapper) : base(db, mapper)
    {
    }

    public Task<IEnumerable<DocumentDTO>> GetAll() => GetAllWhere<DocumentDTO>(x => true);

    public Task Create(DocumentCreateDTO item) => Add(item);
}
