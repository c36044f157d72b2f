/*
 * Exercises the expense endpoints: create, update and delete, the XLSX export served from the URL
 * it returns, and the rent reminder scheduled when an expense is created for a rented flat.
 * Hangfire's storage is inspected directly to see which recurring jobs exist.
 */
using ClosedXML.Excel;
using Hangfire;
using Hangfire.Storage;
using Microsoft.Extensions.DependencyInjection;
using Web.Models.API.Expenses;

namespace Web.Tests;

public class ExpensesTests : IClassFixture<ApiFactory>
{
    private readonly ApiFactory _api;

    public ExpensesTests(ApiFactory api) => _api = api;

    private Task<ExpensesVM[]> ByFlat(int flatId) => _api.Get<ExpensesVM[]>($"/api/Expenses/GetAllByFlatId?flatId={flatId}");

    /// <summary>
    /// Reads job ids straight from Hangfire's JobStorage rather than through the API.
    /// </summary>
    private List<string> RecurringJobIds()
    {
        using var connection = _api.Services.GetRequiredService<JobStorage>().GetConnection();
        return connection.GetRecurringJobs().Select(j => j.Id).ToList();
    }

    [Fact]
    public async Task Expenses_are_created_updated_and_deleted()
    {
        var flatId = await _api.CreateFlat("Expenses", 1);
        await _api.Post("/api/Expenses/Create", new { type = ExpensesType.Rent, value = 2000m, flatId });
        await _api.Post("/api/Expenses/Create", new { type = ExpensesType.Utilities, value = 300m, flatId });
        var expenses = await ByFlat(flatId);
        Assert.Equal(new[] { 2000m, 300m }, expenses.Select(e => e.Value));

        // The short pause lets the clock move, so UpdateTime can rise above its earlier value.
        await Task.Delay(10);
        await _api.Put("/api/Expenses/Update", new { expenses[1].Id, type = ExpensesType.Utilities, status = ExpensesStatus.Paid, value = 320m });
        var updated = await _api.Get<ExpensesVM>($"/api/Expenses/GetById?id={expenses[1].Id}");
        // CreateTime must survive the update while status and value change.
        Assert.Equal((ExpensesStatus.Paid, 320m, expenses[1].CreateTime), (updated.Status, updated.Value, updated.CreateTime));
        Assert.True(updated.UpdateTime > expenses[1].UpdateTime);
        await _api.Client.DeleteAsync($"/api/Expenses/Delete?id={expenses[0].Id}");
        Assert.Single(await ByFlat(flatId));
    }

    [Fact]
    public async Task Export_is_served_at_its_url_with_a_row_per_expense()
    {
        var flatId = await _api.CreateFlat("Export", 2);
        await _api.Post("/api/Expenses/Create", new { value = 100m, comment = "first", flatId });
        await _api.Post("/api/Expenses/Create", new { value = 200m, comment = "second", flatId });

        var url = await _api.Get<string>($"/api/Expenses/ExportOrdersToXLSX?flatId={flatId}");
        // The answer is an absolute URL to a report-*.xlsx at the site root, which UseStaticFiles
        // serves.
        Assert.Matches(@"^http://[^/]+/report-[^/]+\.xlsx$", url);
        using var workbook = new XLWorkbook(await _api.Client.GetStreamAsync(url));
        var rows = workbook.Worksheet(1).RangeUsed().Rows().ToList();
        // Three used rows: the header and one per expense.
        Assert.Equal(3, rows.Count);
        // The header row carries the DTO's property names; Comment sits in column 9.
        Assert.Equal("Comment", rows[0].Cell(9).GetString());
        Assert.Equal(new[] { "first", "second" }, rows.Skip(1).Select(r => r.Cell(9).GetString()));
    }

    [Fact]
    public async Task Reminder_is_mailed_to_the_actual_tenant_only()
    {
        var rented = await _api.CreateFlat("Rented", 3);
        var empty = await _api.CreateFlat("Empty", 3);
        await _api.AddContract(rented, "tenant@example.com", 2300, -10, 300);
        // Hangfire storage is shared across test classes, so the count is compared with a baseline
        // rather than a fixed number.
        var jobsBefore = RecurringJobIds().Count;

        // A flat with no contract gets no reminder job.
        await _api.Post("/api/Expenses/Create", new { value = 999m, flatId = empty });
        Assert.Equal(jobsBefore, RecurringJobIds().Count);
        await _api.Post("/api/Expenses/Create", new { value = 2300m, flatId = rented });
        Assert.Contains("rent-reminder-tenant@example.com", RecurringJobIds());

        // Trigger runs the job now instead of waiting for the cron; the mail greets the tenant
        // named by AddContract and quotes the 2300 rent.
        _api.Services.GetRequiredService<IRecurringJobManager>().Trigger("rent-reminder-tenant@example.com");
        var mail = ApiFactory.Smtp.Receive("tenant@example.com");
        Assert.Contains("Drogi Jan Nowak", mail);
        Assert.Contains("2300 PLN", mail);
    }
}
