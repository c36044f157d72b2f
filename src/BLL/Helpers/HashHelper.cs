using System.Security.Cryptography;
using System.Text;

namespace BLL.Helpers;

public static class HashHelper
{
    // A password is stored as its PBKDF2 hash with the global salt, never as plain text.
    public static string HashPassword(string password, string salt)
    {
        var hash = Rfc2898DeriveBytes.Pbkdf2(password, Encoding.UTF8.GetBytes(salt), 100000, HashAlgorithmName.SHA256, 32);
        return Convert.ToBase64String(hash);
    }
}
