/*
 * Tests the flat endpoints: the error body for bad JSON, refusal without a token, create, update
 * and delete, listings by landlord, employee and tenant, and which contract counts as the actual
 * one. Contract rows are written through ApiFactory.AddContract with day offsets from now.
 */
using System.Net;
using System.Text;
using Web.Models.API.Flats;

namespace Web.Tests;

public class FlatTests : IClassFixture<ApiFactory>
{
    private readonly ApiFactory _api;

    public FlatTests(ApiFactory api) => _api = api;

    [Fact]
    public async Task Invalid_json_answers_the_error_model()
    {
        // Truncated JSON fails model binding; with the automatic 400 turned off, the controller's
        // own error body is returned verbatim.
        var response = await _api.Client.PostAsync("/api/Flat/Create", new StringContent("{\"title\":", Encoding.UTF8, "application/json"));
        Assert.Equal(HttpStatusCode.BadRequest, response.StatusCode);
        Assert.Equal("{\"code\":102,\"message\":\"Wrong data\"}", await response.Content.ReadAsStringAsync());
    }

    [Fact]
    public async Task Flats_and_invoices_refuse_a_caller_without_a_token()
    {
        // Server.CreateClient skips ConfigureClient, so this client has no bearer token.
        var anonymous = _api.Server.CreateClient();
        Assert.Equal(HttpStatusCode.Unauthorized, (await anonymous.GetAsync("/api/Flat/GetAll")).StatusCode);
        Assert.Equal(HttpStatusCode.Unauthorized, (await anonymous.DeleteAsync("/api/Invoice/Delete?id=1")).StatusCode);
    }

    [Fact]
    public async Task Flat_is_created_updated_and_deleted()
    {
        var id = await _api.CreateFlat("Old", 1);
        var created = await _api.Get<FlatVM>($"/api/Flat/GetById?id={id}");
        // The pause lets UpdateTime move past its first value.
        await Task.Delay(10);
        await _api.Put("/api/Flat/Update", new { id, title = "New", city = "Krakow", landlordId = 1 });
        var updated = await _api.Get<FlatVM>($"/api/Flat/GetById?id={id}");
        Assert.Equal(("New", "Krakow", created.CreateTime), (updated.Title, updated.City, updated.CreateTime));
        Assert.True(updated.UpdateTime > created.UpdateTime);
        await _api.Client.DeleteAsync($"/api/Flat/Delete?id={id}");
        Assert.DoesNotContain(await _api.Get<FlatVM[]>("/api/Flat/GetAll"), f => f.Id == id);
    }

    [Fact]
    public async Task Flats_are_listed_by_landlord_employee_and_tenant()
    {
        var rented = await _api.CreateFlat("Rented", 10, employeeId: 20);
        var free = await _api.CreateFlat("Free", 10);
        await _api.CreateFlat("Other", 11);
        // The contract ran from 400 to 30 days ago, yet the tenant listing still returns the flat.
        var tenantId = await _api.AddContract(rented, "tenant10@example.com", 1000, -400, -30);

        Assert.Equal(new[] { rented, free }, (await _api.Get<FlatVM[]>("/api/Flat/GetAllByLandlordId?landlordId=10")).Select(f => f.Id));
        // Flats are matched by EmployeeId 20; the route name is GetAllEmployeeId.
        Assert.Equal(rented, (await _api.Get<FlatVM[]>("/api/Flat/GetAllEmployeeId?employeeId=20")).Single().Id);
        Assert.Equal(rented, (await _api.Get<FlatVM[]>($"/api/Flat/GetAllByTenantId?tenantId={tenantId}")).Single().Id);
    }

    [Fact]
    public async Task Only_a_contract_in_force_is_the_actual_one()
    {
        var current = await _api.CreateFlat("Current", 30);
        var expired = await _api.CreateFlat("Expired", 30);
        var future = await _api.CreateFlat("Future", 30);
        // Only the current flat's contract covers today: the expired one ended a day ago and the
        // future one starts tomorrow.
        var tenantId = await _api.AddContract(current, "tenant30@example.com", 1500, -10, 300);
        await _api.AddContract(expired, "old30@example.com", 900, -400, -1);
        await _api.AddContract(future, "new30@example.com", 1100, 1, 400);

        var flats = await _api.Get<FlatContractVM[]>("/api/Flat/GetAllWithActualContractByLandlordId?landlordId=30");
        Assert.Equal((1500m, tenantId), (flats[0].Rent, flats[0].ActualContract.TenantId));
        // Flats without a contract in force report zero rent and no contract.
        Assert.All(flats[1..], f => Assert.Equal((0m, null), (f.Rent, f.ActualContract)));
        // The listing for all landlords includes the current flat with its rent.
        Assert.Contains(await _api.Get<FlatContractVM[]>("/api/Flat/GetAllWithActualContract"), f => f.Flat.Id == current && f.Rent == 1500);
    }
}
