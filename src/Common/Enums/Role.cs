/*
 * A user's role; Landlord is zero, so a DTO with no Role set means Landlord.
 */
namespace Common.Enums;

public enum Role
{
    Landlord,
    Employee
}
