/*
 * The kind of an expense; Rent is the zero, default value.
 */
namespace Common.Enums;

public enum ExpensesType
{
    Rent,
    Utilities,
    Other
}
