/*
 * Agreement operations over BaseService: each method maps between agreement DTOs and Agreement
 * rows, and the inherited public Delete fulfils IAgreementService.Delete.
 */
using AutoMapper;
using BLL.DTO.Agreements;
using BLL.Interfaces;
using DAL;

namespace BLL.Services;

public class AgreementService : BaseService<Agreement>, IAgreementService
{
    public AgreementService(AppDbContext db, IMapper mapper) : base(db, mapper)
    {
    }

    public Task<IEnumerable<AgreementDTO>> GetAllByFlatId(int flatId) => GetAllWhere<AgreementDTO>(x => x.FlatId == flatId);

    public Task<AgreementDTO> GetById(int id) => Find<AgreementDTO>(id);

    public Task Create(AgreementCreateDTO item) => Add(item);

    /// <summary>
    /// Uses the DTO's Id to find the row; an unknown id changes nothing.
    /// </summary>
    public Task Update(AgreementUpdateDTO item) => Change(item.Id, item);
}
