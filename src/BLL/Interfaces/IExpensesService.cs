/*
 * Expense operations; Create also returns reminder data for the flat's current tenant, or null.
 */
using BLL.DTO.Expenses;

namespace BLL.Interfaces;

public interface IExpensesService
{
    Task<IEnumerable<ExpensesDTO>> GetAllByFlatId(int flatId);
    Task<ExpensesDTO> GetById(int id);
    Task<ExpensesNotifyDTO> Create(ExpensesCreateDTO item);
    Task Update(ExpensesUpdateDTO item);
    Task Delete(int id);
}
