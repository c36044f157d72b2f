/*
 * A tenant's name and e-mail, mapped from a User for the expense reminder.
 */
namespace BLL.DTO.Contracts;

public class TenantDTO
{
    public string FirstName { get; set; }
    public string LastName { get; set; }
    public string Email { get; set; }
}
