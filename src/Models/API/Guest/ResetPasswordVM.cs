/*
 * Reset request: the whole email must be 5 to 50 characters, each a letter, a digit, @, _, . or -.
 */
using System.ComponentModel.DataAnnotations;

namespace Web.Models.API.Guest
{
    public class ResetPasswordVM
    {
        [Required]
        [RegularExpression("[a-zA-Z0-9@_.-]{5,50}")]
        public string Email { get; set; }
    }
}
