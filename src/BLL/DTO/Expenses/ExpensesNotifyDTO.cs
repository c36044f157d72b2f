/*
 * The amount and tenant that ExpensesService.Create returns when the flat has a contract in force.
 */
using BLL.DTO.Contracts;

namespace BLL.DTO.Expenses;

public class ExpensesNotifyDTO
{
    public decimal Value { get; set; }
    public TenantDTO Tenant { get; set; }
}
