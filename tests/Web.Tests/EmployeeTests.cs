/*
 * Drives the employee endpoints through the test server: create, list, update, block and delete,
 * and refusal of an employee without an e-mail.
 */
using System.Net;
using Web.Models.API.Employees;

namespace Web.Tests;

public class EmployeeTests : IClassFixture<ApiFactory>
{
    private readonly ApiFactory _api;

    public EmployeeTests(ApiFactory api) => _api = api;

    [Fact]
    public async Task Employee_is_created_updated_blocked_and_deleted()
    {
        await _api.Post("/api/Employee/Create", new { firstName = "Anna", email = "anna@example.com", password = "Secret123" });
        await _api.Post("/api/Employee/Create", new { firstName = "Piotr", email = "piotr@example.com", password = "Secret456" });
        var all = await _api.Get<EmployeeVM[]>("/api/Employee/GetAll");
        // The list holds only these two because each test class has its own factory and database,
        // and the other test's employee is refused.
        Assert.Equal(new[] { "Anna", "Piotr" }, all.Select(e => e.FirstName));
        // No role is sent; the server sets Employee on creation.
        Assert.All(all, e => Assert.Equal(Role.Employee, e.Role));

        var id = all[0].Id;
        await _api.Put("/api/Employee/Update", new { id, firstName = "Anna", lastName = "Nowak", email = "anna@example.com" });
        await _api.Client.PutAsync($"/api/Employee/Block?id={id}&blocked=true", null);
        var employee = await _api.Get<EmployeeVM>($"/api/Employee/GetById?id={id}");
        // The update sets the last name, and Block with blocked=true turns the status to Blocked.
        Assert.Equal(("Nowak", UserStatus.Blocked), (employee.LastName, employee.Status));

        await _api.Client.DeleteAsync($"/api/Employee/Delete?id={id}");
        Assert.Equal("Piotr", (await _api.Get<EmployeeVM[]>("/api/Employee/GetAll")).Single().FirstName);
    }

    [Fact]
    public async Task Employee_without_email_is_refused()
    {
        var response = await _api.Post("/api/Employee/Create", new { firstName = "NoMail", password = "Secret123" });
        Assert.Equal(HttpStatusCode.BadRequest, response.StatusCode);
    }
}
