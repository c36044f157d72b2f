/*
 * Credentials for signing in by e-mail; both fields are required.
 */
using System.ComponentModel.DataAnnotations;

namespace Web.Models.API.Guest;

public class LoginEmailVM
{
    [Required]
    public string Email { get; set; }
    [Required]
    public string Password { get; set; }
}
