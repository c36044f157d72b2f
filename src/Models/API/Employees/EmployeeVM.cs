/*
 * Employee as the API returns it: contact details, position and comment, plus the account's status
 * and role, which the tests read back after blocking.
 */
namespace Web.Models.API.Employees;

public class EmployeeVM
{
    public int Id { get; set; }
    public string FirstName { get; set; }
    public string LastName { get; set; }
    public string Position { get; set; }
    public string Email { get; set; }
    public string PhoneNumber { get; set; }
    public UserStatus Status { get; set; }
    public Role Role { get; set; }
    public string Comment { get; set; }
}
