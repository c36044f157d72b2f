/*
 * Tests sign-in and password reset. An e-mail login issues a token pair whose access token names
 * the user, and the refresh token renews it. Wrong or blocked logins are refused. A reset mails a
 * new password that replaces the old one.
 */
using System.IdentityModel.Tokens.Jwt;
using System.Net;
using System.Net.Http.Headers;
using System.Net.Http.Json;
using System.Security.Claims;
using System.Text.RegularExpressions;
using Web.Models.API.Employees;
using Web.Models.API.Guest;

namespace Web.Tests;

public class GuestTests : IClassFixture<ApiFactory>
{
    private readonly ApiFactory _api;

    public GuestTests(ApiFactory api) => _api = api;

    private async Task<int> CreateEmployee(string email, string password)
    {
        await _api.Post("/api/Employee/Create", new { firstName = "Ewa", email, password });
        return (await _api.Get<EmployeeVM[]>("/api/Employee/GetAll")).Single(e => e.Email == email).Id;
    }

    private Task<HttpResponseMessage> Login(string email, string password) =>
        _api.Post("/api/Guest/LoginEmail", new { email, password });

    /// <summary>
    /// Parses the token without checking its signature, only to read the user id claim.
    /// </summary>
    private static string UserIdOf(string accessToken) =>
        new JwtSecurityTokenHandler().ReadJwtToken(accessToken).Claims.Single(c => c.Type == ClaimTypes.NameIdentifier).Value;

    [Fact]
    public async Task Login_gives_tokens_and_the_refresh_token_renews_the_access_token()
    {
        var id = await CreateEmployee("login@example.com", "Secret123");
        var tokens = await (await Login("login@example.com", "Secret123")).Content.ReadFromJsonAsync<TokenVM>();
        Assert.Equal(id.ToString(), UserIdOf(tokens.AccessToken));
        // A fresh client carries the login token instead of the factory's landlord token.
        var signedIn = _api.Server.CreateClient();
        signedIn.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", tokens.AccessToken);
        Assert.Equal(HttpStatusCode.OK, (await signedIn.GetAsync("/api/Flat/GetAll")).StatusCode);

        // The refresh token alone, sent in the query string, yields a new access token for the
        // same user.
        var renewed = await _api.Get<string>($"/api/Guest/UpdateAccessToken?refreshToken={tokens.RefreshToken}");
        Assert.Equal(id.ToString(), UserIdOf(renewed));
        // An unknown refresh token gets 401.
        var madeUp = await _api.Client.GetAsync("/api/Guest/UpdateAccessToken?refreshToken=made-up");
        Assert.Equal(HttpStatusCode.Unauthorized, madeUp.StatusCode);
    }

    [Fact]
    public async Task Wrong_password_and_blocked_user_are_refused()
    {
        var id = await CreateEmployee("blocked@example.com", "Secret123");
        // A wrong password and an unknown e-mail both get 400.
        Assert.Equal(HttpStatusCode.BadRequest, (await Login("blocked@example.com", "Wrong123")).StatusCode);
        Assert.Equal(HttpStatusCode.BadRequest, (await Login("nobody@example.com", "Secret123")).StatusCode);
        // Blocking goes through the factory client; afterwards the right password is refused too.
        await _api.Client.PutAsync($"/api/Employee/Block?id={id}&blocked=true", null);
        Assert.Equal(HttpStatusCode.BadRequest, (await Login("blocked@example.com", "Secret123")).StatusCode);
    }

    [Fact]
    public async Task Reset_password_mails_a_new_password_that_replaces_the_old_one()
    {
        await CreateEmployee("reset.user@example.com", "Secret123");
        Assert.Equal(HttpStatusCode.OK, (await _api.Post("/api/Guest/ResetPassword", new { email = "reset.user@example.com" })).StatusCode);
        // The new password is taken from the mailed text after "new password is - ".
        var password = Regex.Match(ApiFactory.Smtp.Receive("reset.user@example.com"), @"new password is - (\w+)").Groups[1].Value;

        Assert.Equal(HttpStatusCode.OK, (await Login("reset.user@example.com", password)).StatusCode);
        // The old password stops working once reset.
        Assert.Equal(HttpStatusCode.BadRequest, (await Login("reset.user@example.com", "Secret123")).StatusCode);
        // A reset for an unknown e-mail is a 400.
        var unknown = await _api.Post("/api/Guest/ResetPassword", new { email = "unknown.user@example.com" });
        Assert.Equal(HttpStatusCode.BadRequest, unknown.StatusCode);
    }
}
