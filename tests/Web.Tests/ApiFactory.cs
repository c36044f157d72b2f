using System.Net.Http.Headers;
using System.Net.Http.Json;
using DAL;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.DependencyInjection;
using Web.Interfaces;
using Web.Models.API.Flats;

// Hangfire keeps its storage in a static: the test classes run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Web.Tests;

// The real Program on a SQLite file and a file storage of its own, sending mail to the tests' SMTP sink.
public class ApiFactory : WebApplicationFactory<Program>
{
    public static readonly SmtpSink Smtp = new();
    public readonly string Folder = Directory.CreateTempSubdirectory().FullName;
    private HttpClient _client;

    public HttpClient Client => _client ??= CreateClient();

    protected override void ConfigureWebHost(IWebHostBuilder builder)
    {
        builder.UseSetting("ConnectionStrings:Default", "Data Source=" + Path.Combine(Folder, "test.db"));
        builder.UseSetting("AppSettings:FileStoragePath", Path.Combine(Folder, "storage"));
        builder.UseSetting("AppSettings:SmtpPort", Smtp.Port.ToString());
    }

    // Flats and invoices answer only a signed-in user: the client carries an access token of the program's own.
    protected override void ConfigureClient(HttpClient client)
    {
        base.ConfigureClient(client);
        using var scope = Services.CreateScope();
        var token = scope.ServiceProvider.GetRequiredService<ITokenService>().GeneratePairTokens(1, Role.Landlord).AccessToken;
        client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", token);
    }

    protected override void Dispose(bool disposing)
    {
        base.Dispose(disposing);
        if (Directory.Exists(Folder))
            Directory.Delete(Folder, true);
    }

    public Task<T> Get<T>(string url) => Client.GetFromJsonAsync<T>(url);

    public Task<HttpResponseMessage> Post(string url, object body) => Client.PostAsJsonAsync(url, body);

    public Task<HttpResponseMessage> Put(string url, object body) => Client.PutAsJsonAsync(url, body);

    public async Task<int> CreateFlat(string title, int landlordId, int? employeeId = null)
    {
        await Post("/api/Flat/Create", new { title, landlordId, employeeId });
        return (await Get<FlatVM[]>($"/api/Flat/GetAllByLandlordId?landlordId={landlordId}")).Single(f => f.Title == title).Id;
    }

    // Contracts are written by another part of the program, so the tests write them into the database.
    public async Task<int> AddContract(int flatId, string tenantEmail, decimal rent, int startInDays, int endInDays)
    {
        using var scope = Services.CreateScope();
        var db = scope.ServiceProvider.GetRequiredService<AppDbContext>();
        var tenant = new User { FirstName = "Jan", LastName = "Nowak", Email = tenantEmail };
        db.Users.Add(tenant);
        await db.SaveChangesAsync();
        var now = DateTimeOffset.UtcNow;
        db.RentalContracts.Add(new RentalContract
        {
            FlatId = flatId, TenantId = tenant.Id, Rent = rent,
            StartDate = now.AddDays(startInDays).ToUnixTimeMilliseconds(), EndDate = now.AddDays(endInDays).ToUnixTimeMilliseconds()
        });
        await db.SaveChangesAsync();
        return tenant.Id;
    }
}
