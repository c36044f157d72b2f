/*
 * The Id and Role of a user; User implements it, and VerifyRefreshToken returns it.
 */
namespace Common.Interfaces;

public interface IUser
{
    int Id { get; }
    Role Role { get; }
}
