using System.Security.Cryptography;
using BLL.Helpers;
using BLL.Interfaces;
using Common.Interfaces;
using DAL;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Options;
using Web.Infrastructure.Settings;

namespace BLL.Services;

public class LoginService : ILoginService
{
    private const string PasswordChars = "abcdefghijkmnpqrstuvwxyzABCDEFGHJKLMNPQRSTUVWXYZ23456789";
    private readonly AppDbContext _db;
    private readonly AppSettings _settings;

    public LoginService(AppDbContext db, IOptions<AppSettings> settings)
    {
        _db = db;
        _settings = settings.Value;
    }

    // The user's id, or null for an unknown e-mail, a wrong password or a blocked user.
    public async Task<int?> Login(string email, string password)
    {
        var user = await _db.Users.FirstOrDefaultAsync(u => u.Email == email);
        if (user == null || user.Status == UserStatus.Blocked || user.Password != HashHelper.HashPassword(password, _settings.GlobalSalt))
            return null;
        return user.Id;
    }

    public async Task UpdateRefreshToken(int? userId, string token, int lifetimeInMinutes)
    {
        var user = await _db.Users.FindAsync(userId);
        if (user == null)
            return;
        user.RefreshToken = token;
        user.RefreshTokenExpiryTime = DateTimeOffset.UtcNow.AddMinutes(lifetimeInMinutes).ToUnixTimeMilliseconds();
        await _db.SaveChangesAsync();
    }

    // The user that holds this refresh token, or null when it is unknown or expired.
    public async Task<IUser> VerifyRefreshToken(string token)
    {
        var now = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
        return await _db.Users.FirstOrDefaultAsync(u => u.RefreshToken == token && u.RefreshTokenExpiryTime > now);
    }

    // Stores a new random password's hash and returns the password; null for an unknown e-mail.
    public async Task<string> ResetPassword(string email)
    {
        var user = await _db.Users.FirstOrDefaultAsync(u => u.Email == email);
        if (user == null)
            return null;
        var password = RandomNumberGenerator.GetString(PasswordChars, 12);
        user.Password = HashHelper.HashPassword(password, _settings.GlobalSalt);
        await _db.SaveChangesAsync();
        return password;
    }
}
