/*
 * Contract for scheduling a recurring rent reminder e-mail to one address.
 */
namespace Web.Interfaces;

public interface ISheduleService
{
    Task SetRentReminder(string email, string subject, string message);
}
