/*
 * Input for a new expense of a flat; UpdateTime and CreateTime are stamped on save and are not
 * taken from here.
 */
namespace BLL.DTO.Expenses;

public class ExpensesCreateDTO
{
    public ExpensesType Type { get; set; }
    public ExpensesStatus Status { get; set; }
    public decimal Value { get; set; }
    public string AccountNumber { get; set; }
    public string Comment { get; set; }
    public int FlatId { get; set; }
    public long StartDate { get; set; }
}
