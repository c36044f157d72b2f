/*
 * Flats over BaseService: the simple lists filter Flat rows by landlord, employee or tenant. The
 * contract lists load the chosen flats and all contracts in force, then pair them in memory.
 * Update uses the DTO's Id, and Delete is inherited.
 */
using System.Linq.Expressions;
using AutoMapper;
using BLL.DTO.Contracts;
using BLL.DTO.Flats;
using BLL.Interfaces;
using DAL;
using Microsoft.EntityFrameworkCore;

namespace BLL.Services;

public class FlatService : BaseService<Flat>, IFlatService
{
    public FlatService(AppDbContext db, IMapper mapper) : base(db, mapper)
    {
    }

    public Task<IEnumerable<FlatDTO>> GetAll() => GetAllWhere<FlatDTO>(x => true);

    public Task<FlatDTO> GetById(int id) => Find<FlatDTO>(id);

    public Task Create(FlatCreateDTO item) => Add(item);

    public Task Update(FlatUpdateDTO item) => Change(item.Id, item);

    public Task<IEnumerable<FlatDTO>> GetAllByLandlordId(int landlordId) => GetAllWhere<FlatDTO>(x => x.LandlordId == landlordId);

    /// <summary>
    /// Flats with a null EmployeeId never match.
    /// </summary>
    public Task<IEnumerable<FlatDTO>> GetAllByEmployeeId(int employeeId) => GetAllWhere<FlatDTO>(x => x.EmployeeId == employeeId);

    /// <summary>
    /// The subquery checks all rental contracts, not only current ones; for example, tenant 9 with
    /// an ended contract on flat 3 still gets flat 3.
    /// </summary>
    public Task<IEnumerable<FlatDTO>> GetAllByTenantId(int tenantId) =>
        GetAllWhere<FlatDTO>(x => _db.RentalContracts.Any(c => c.FlatId == x.Id && c.TenantId == tenantId));

    public Task<IEnumerable<FlatContractDTO>> GetAllWithContract() => GetAllWithContract(x => true);

    public Task<IEnumerable<FlatContractDTO>> GetAllWithContractByLandlordId(int landlordId) =>
        GetAllWithContract(x => x.LandlordId == landlordId);

    // Each flat with its actual contract and that contract's rent, or null and 0.
    private async Task<IEnumerable<FlatContractDTO>> GetAllWithContract(Expression<Func<Flat, bool>> predicate)
    {
        var flats = await _db.Flats.Where(predicate).ToListAsync();
        // All contracts in force are loaded, not only those of the chosen flats; the two queries
        // are awaited one after the other because a DbContext allows one operation at a time.
        var contracts = await _db.ActualContracts().ToListAsync();
        return flats.Select(flat =>
        {
            // A flat with more than one contract in force takes the first one in list order.
            var contract = contracts.FirstOrDefault(c => c.FlatId == flat.Id);
            return new FlatContractDTO
            {
                Flat = _mapper.Map<FlatDTO>(flat),
                Rent = contract?.Rent ?? 0,
                ActualContract = _mapper.Map<RentalContractDTO>(contract)
            };
        }).ToList();
    }
}
