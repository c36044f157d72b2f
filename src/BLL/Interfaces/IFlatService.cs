/*
 * Flat operations, with lists filtered by landlord, assigned employee or tenant, and lists that
 * pair each flat with its contract in force.
 */
using BLL.DTO.Flats;

namespace BLL.Interfaces;

public interface IFlatService
{
    Task<IEnumerable<FlatDTO>> GetAll();
    Task<FlatDTO> GetById(int id);
    Task Create(FlatCreateDTO item);
    Task Update(FlatUpdateDTO item);
    Task Delete(int id);
    Task<IEnumerable<FlatDTO>> GetAllByLandlordId(int landlordId);
    Task<IEnumerable<FlatDTO>> GetAllByEmployeeId(int employeeId);
    /// <summary>
    /// Matches flats on which the tenant has any rental contract, past or current.
    /// </summary>
    Task<IEnumerable<FlatDTO>> GetAllByTenantId(int tenantId);
    Task<IEnumerable<FlatContractDTO>> GetAllWithContract();
    Task<IEnumerable<FlatContractDTO>> GetAllWithContractByLandlordId(int landlordId);
}
