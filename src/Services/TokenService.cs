/*
 * Issues JWT access tokens and random refresh tokens. Access tokens are signed with HMAC-SHA256
 * using AppSettings.Secret, which is the same key Program gives the bearer validator. They carry
 * the user id and role and last 15 minutes. Renewal builds a fresh access token the same way.
 */
using System.IdentityModel.Tokens.Jwt;
using System.Security.Claims;
using System.Security.Cryptography;
using System.Text;
using Microsoft.Extensions.Options;
using Microsoft.IdentityModel.Tokens;
using Web.Infrastructure.Settings;
using Web.Interfaces;
using Web.Models.API.Guest;

namespace Web.Services;

public class TokenService : ITokenService
{
    private const int AccessTokenLifeTimeInMinutes = 15;
    /// <summary>
    /// 60 * 24 * 7 = 10080 minutes, one week.
    /// </summary>
    private const int RefreshTokenLifeTimeInMinutes = 60 * 24 * 7;
    private readonly AppSettings _settings;

    public TokenService(IOptions<AppSettings> settings)
    {
        _settings = settings.Value;
    }

    /// <summary>
    /// The refresh token is 32 random bytes written as 64 hex characters; it is not a JWT, and
    /// nothing here records it.
    /// </summary>
    public TokenVM GeneratePairTokens(int userId, Role role)
    {
        return new TokenVM
        {
            AccessToken = CreateAccessToken(userId, role),
            RefreshToken = Convert.ToHexString(RandomNumberGenerator.GetBytes(32))
        };
    }

    public int GetRefreshTokenLifeTimeInMinutes() => RefreshTokenLifeTimeInMinutes;

    // The caller has checked the refresh token against the user it belongs to.
    public string GetAccessTokenByRefresh(string refreshToken, int userId, Role role) => CreateAccessToken(userId, role);

    private string CreateAccessToken(int userId, Role role)
    {
        var key = new SymmetricSecurityKey(Encoding.UTF8.GetBytes(_settings.Secret));
        // No issuer or audience is set, which is why Program turns off their validation; expiry is
        // the only time limit.
        var token = new JwtSecurityToken(
            claims: new[] { new Claim(ClaimTypes.NameIdentifier, userId.ToString()), new Claim(ClaimTypes.Role, role.ToString()) },
            expires: DateTime.UtcNow.AddMinutes(AccessTokenLifeTimeInMinutes),
            signingCredentials: new SigningCredentials(key, SecurityAlgorithms.HmacSha256));
        return new JwtSecurityTokenHandler().WriteToken(token);
    }
}
