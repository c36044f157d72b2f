/*
 * Sends one HTML e-mail per call through an SMTP server whose host, port and sender come from
 * AppSettings, creating and disposing a new client for every message.
 */
using System.Net.Mail;
using Microsoft.Extensions.Options;
using Web.Infrastructure.Settings;
using Web.Interfaces;

namespace Web.Services;

public class EmailService : IEmailService
{
    private readonly AppSettings _settings;

    public EmailService(IOptions<AppSettings> settings)
    {
        _settings = settings.Value;
    }

    public async Task SendEmailAsync(string email, string subject, string message)
    {
        using var mail = new MailMessage(_settings.SmtpSender, email, subject, message) { IsBodyHtml = true };
        using var client = new SmtpClient(_settings.SmtpHost, _settings.SmtpPort);
        await client.SendMailAsync(mail);
    }
}
