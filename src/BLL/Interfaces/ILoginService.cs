/*
 * Login and token steps; Login gives a user id or null, and ResetPassword returns the new plain
 * password.
 */
using Common.Interfaces;

namespace BLL.Interfaces;

public interface ILoginService
{
    Task<int?> Login(string email, string password);
    Task UpdateRefreshToken(int? userId, string token, int lifetimeInMinutes);
    Task<IUser> VerifyRefreshToken(string token);
    Task<string> ResetPassword(string email);
}
