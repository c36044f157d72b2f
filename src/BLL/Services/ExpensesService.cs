/*
 * Expenses over BaseService; Create first saves the expense, then looks up the flat's contract in
 * force and that contract's tenant, so the caller learns whom to notify.
 */
using AutoMapper;
using BLL.DTO.Contracts;
using BLL.DTO.Expenses;
using BLL.Interfaces;
using DAL;
using Microsoft.EntityFrameworkCore;

namespace BLL.Services;

public class ExpensesService : BaseService<Expenses>, IExpensesService
{
    public ExpensesService(AppDbContext db, IMapper mapper) : base(db, mapper)
    {
    }

    public Task<IEnumerable<ExpensesDTO>> GetAllByFlatId(int flatId) => GetAllWhere<ExpensesDTO>(x => x.FlatId == flatId);

    public Task<ExpensesDTO> GetById(int id) => Find<ExpensesDTO>(id);

    // Returns what the rent reminder needs: the tenant of the flat's actual contract and the value; null without one.
    public async Task<ExpensesNotifyDTO> Create(ExpensesCreateDTO item)
    {
        // The expense stays saved even when no contract is found and null comes back.
        await Add(item);
        var contract = await _db.ActualContracts().FirstOrDefaultAsync(c => c.FlatId == item.FlatId);
        if (contract == null)
            return null;
        var tenant = await _db.Users.FindAsync(contract.TenantId);
        // Example: Value 1200 for flat 5, whose contract in force names tenant 9, gives Value 1200
        // and tenant 9's name and e-mail.
        return new ExpensesNotifyDTO { Value = item.Value, Tenant = _mapper.Map<TenantDTO>(tenant) };
    }

    public Task Update(ExpensesUpdateDTO item) => Change(item.Id, item);
}
