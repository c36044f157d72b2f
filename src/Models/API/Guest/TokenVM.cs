/*
 * Pair handed out at sign-in: a JWT access token and a refresh token.
 */
namespace Web.Models.API.Guest;

public class TokenVM
{
    public string AccessToken { get; set; }
    public string RefreshToken { get; set; }
}
