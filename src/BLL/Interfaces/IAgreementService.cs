/*
 * Agreement operations per flat; AgreementService implements them, and its Delete comes from
 * BaseService.
 */
using BLL.DTO.Agreements;

namespace BLL.Interfaces;

public interface IAgreementService
{
    Task<IEnumerable<AgreementDTO>> GetAllByFlatId(int flatId);
    Task<AgreementDTO> GetById(int id);
    Task Create(AgreementCreateDTO item);
    Task Update(AgreementUpdateDTO item);
    Task Delete(int id);
}
