/*
 * Registers a Hangfire recurring job that e-mails a rent reminder on the cron schedule from
 * AppSettings; the job resolves IEmailService each time it runs.
 */
using Hangfire;
using Microsoft.Extensions.Options;
using Web.Infrastructure.Settings;
using Web.Interfaces;

namespace Web.Services;

public class SheduleService : ISheduleService
{
    private readonly IRecurringJobManager _jobs;
    private readonly AppSettings _settings;

    public SheduleService(IRecurringJobManager jobs, IOptions<AppSettings> settings)
    {
        _jobs = jobs;
        _settings = settings.Value;
    }

    // One recurring job per tenant e-mail: a newer reminder replaces the older one.
    public Task SetRentReminder(string email, string subject, string message)
    {
        _jobs.AddOrUpdate<IEmailService>("rent-reminder-" + email, x => x.SendEmailAsync(email, subject, message), _settings.RentReminderCron);
        return Task.CompletedTask;
    }
}
