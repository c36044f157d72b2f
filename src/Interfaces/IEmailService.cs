/*
 * Contract for sending one e-mail with a subject and body to an address.
 */
namespace Web.Interfaces;

public interface IEmailService
{
    Task SendEmailAsync(string email, string subject, string message);
}
