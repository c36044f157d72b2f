/*
 * An account's state; Login refuses Blocked, and Active is the zero default.
 */
namespace Common.Enums;

public enum UserStatus
{
    Active,
    Blocked
}
