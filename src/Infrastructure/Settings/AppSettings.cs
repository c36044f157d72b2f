/*
 * Plain settings object with a setter for each value: salt and secret strings, the file storage
 * path, the anonymous user name, the admin panel URL, the SMTP host, port and sender, and a rent
 * reminder schedule string.
 */
namespace Web.Infrastructure.Settings
{
    public class AppSettings
    {
        public string GlobalSalt { get; set; }
        public string Secret { get; set; }
        public string FileStoragePath { get; set; }
        public string NameOfAnonymousUser { get; set; }
        public string AdminPanelUrl { get; set; }
        public string SmtpHost { get; set; }
        public int SmtpPort { get; set; }
        public string SmtpSender { get; set; }
        public string RentReminderCron { get; set; }
    }
}
