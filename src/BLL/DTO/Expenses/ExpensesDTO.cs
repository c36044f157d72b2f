/*
 * An expense as read back; CreateTime is set once on insert, while UpdateTime moves on every save
 * that changes the row, both in Unix milliseconds.
 */
namespace BLL.DTO.Expenses;

public class ExpensesDTO
{
    public int Id { get; set; }
    public ExpensesType Type { get; set; }
    public ExpensesStatus Status { get; set; }
    public long UpdateTime { get; set; }
    public long CreateTime { get; set; }
    public long StartDate { get; set; }
    public decimal Value { get; set; }
    public string AccountNumber { get; set; }
    public string Comment { get; set; }
}
