/*
 * Contract for issuing a user's token pair and renewing the access token.
 */
using Web.Models.API.Guest;

namespace Web.Interfaces;

public interface ITokenService
{
    TokenVM GeneratePairTokens(int userId, Role role);
    int GetRefreshTokenLifeTimeInMinutes();
    string GetAccessTokenByRefresh(string refreshToken, int userId, Role role);
}
