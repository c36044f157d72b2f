/*
 * The payment state of an expense; Unpaid is the zero, default value.
 */
namespace Common.Enums;

public enum ExpensesStatus
{
    Unpaid,
    Paid
}
