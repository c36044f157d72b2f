/*
 * Covers the items kept per flat through the API. Agreements and equipment are posted as multipart
 * forms built by Form, and the agreement files are stored on disk by the server. Documents,
 * inspections and invoices are posted as JSON. Each test makes its own flats with distinct titles,
 * so the class's tests don't see each other's rows. Lists are expected in creation order.
 */
using System.Net;
using Web.Models.API.Agreements;
using Web.Models.API.Documents;
using Web.Models.API.Equipments;
using Web.Models.API.Inspection;
using Web.Models.API.Invoices;

namespace Web.Tests;

// Agreements, documents, equipment, inspections and invoices.
public class FlatItemTests : IClassFixture<ApiFactory>
{
    private readonly ApiFactory _api;

    public FlatItemTests(ApiFactory api) => _api = api;

    /// <summary>
    /// Each file becomes a "Files" part with the text "content of &lt;name&gt;", so saved files can
    /// be compared with what was sent; Title and FlatId are plain fields.
    /// </summary>
    private static MultipartFormDataContent Form(int flatId, string title, params string[] files)
    {
        var form = new MultipartFormDataContent { { new StringContent(title), "Title" }, { new StringContent(flatId.ToString()), "FlatId" } };
        foreach (var file in files)
            form.Add(new StringContent("content of " + file), "Files", file);
        return form;
    }

    [Fact]
    public async Task Agreement_files_are_saved_and_the_agreement_kept()
    {
        var flatId = await _api.CreateFlat("Agreements", 1);
        // Two files in one agreement; their saved names and order are checked below.
        Assert.Equal(HttpStatusCode.OK, (await _api.Client.PostAsync("/api/Agreement/Create", Form(flatId, "Lease", "lease.pdf", "annex.txt"))).StatusCode);
        await _api.Client.PostAsync("/api/Agreement/Create", Form(flatId, "Service", "service.txt"));
        var otherFlatId = await _api.CreateFlat("Other agreements", 1);
        // The same file name on another flat shows that stored paths don't collide.
        await _api.Client.PostAsync("/api/Agreement/Create", Form(otherFlatId, "Other lease", "annex.txt"));

        var agreements = await _api.Get<AgreementVM[]>($"/api/Agreement/GetAllByFlatId?flatId={flatId}");
        Assert.Equal(new[] { "Lease", "Service" }, agreements.Select(a => a.Title));
        // FilePaths are full disk paths; only their file names are compared.
        Assert.Equal(new[] { "lease.pdf", "annex.txt" }, agreements[0].FilePaths.Select(Path.GetFileName));
        // The test reads the stored file directly, since server and test share the temporary
        // storage folder.
        Assert.Equal("content of annex.txt", File.ReadAllText(agreements[0].FilePaths[1]));
        var other = (await _api.Get<AgreementVM[]>($"/api/Agreement/GetAllByFlatId?flatId={otherFlatId}")).Single();
        Assert.NotEqual(agreements[0].FilePaths[1], other.FilePaths.Single());
        // The update changes title and type together, and both are read back.
        await _api.Put("/api/Agreement/Update", new { agreements[0].Id, title = "Lease 2", type = AgreementType.Other });
        var updated = await _api.Get<AgreementVM>($"/api/Agreement/GetById?flatId={agreements[0].Id}");
        Assert.Equal(("Lease 2", AgreementType.Other), (updated.Title, updated.Type));
        await _api.Client.DeleteAsync($"/api/Agreement/Delete?id={agreements[1].Id}");
        Assert.Single(await _api.Get<AgreementVM[]>($"/api/Agreement/GetAllByFlatId?flatId={flatId}"));
    }

    [Fact]
    public async Task Agreement_without_files_is_refused()
    {
        // With no Files parts, the request is refused with the Wrong data body.
        var response = await _api.Client.PostAsync("/api/Agreement/Create", Form(1, "No file"));
        Assert.Equal(HttpStatusCode.BadRequest, response.StatusCode);
        Assert.Contains("Wrong data", await response.Content.ReadAsStringAsync());
    }

    [Fact]
    public async Task Documents_are_created_listed_and_deleted()
    {
        // Documents are not tied to a flat; the second is sent without a description.
        await _api.Post("/api/Document/Create", new { title = "Rules", description = "v1" });
        await _api.Post("/api/Document/Create", new { title = "Prices" });
        var documents = await _api.Get<DocumentVM[]>("/api/Document/GetAll");
        Assert.Equal(new[] { "Rules", "Prices" }, documents.Select(d => d.Title));
        await _api.Client.DeleteAsync($"/api/Document/Delete?id={documents[0].Id}");
        Assert.Equal("Prices", (await _api.Get<DocumentVM[]>("/api/Document/GetAll")).Single().Title);
    }

    [Fact]
    public async Task Equipment_is_created_from_a_form_updated_and_deleted()
    {
        var flatId = await _api.CreateFlat("Equipment", 2);
        // Equipment takes the same form but without files.
        await _api.Client.PostAsync("/api/Equipment/Create", Form(flatId, "Fridge"));
        await _api.Client.PostAsync("/api/Equipment/Create", Form(flatId, "Oven"));
        var equipment = await _api.Get<EquipmentVM[]>($"/api/Equipment/GetAllByFlatId?flatId={flatId}");
        Assert.Equal(new[] { "Fridge", "Oven" }, equipment.Select(e => e.Title));
        await _api.Put("/api/Equipment/Update", new { equipment[0].Id, title = "Fridge XL", comment = "new" });
        Assert.Equal("new", (await _api.Get<EquipmentVM>($"/api/Equipment/GetById?id={equipment[0].Id}")).Comment);
        await _api.Client.DeleteAsync($"/api/Equipment/Delete?id={equipment[1].Id}");
        Assert.Single(await _api.Get<EquipmentVM[]>($"/api/Equipment/GetAllByFlatId?flatId={flatId}"));
    }

    [Fact]
    public async Task Inspections_are_created_by_flat_and_deleted()
    {
        var flatId = await _api.CreateFlat("Inspections", 3);
        // The first inspection sends a date, and the second leaves it out.
        await _api.Post("/api/Inspection/Create", new { title = "Yearly", date = 1800000000000, flatId });
        await _api.Post("/api/Inspection/Create", new { title = "Gas", flatId });
        // An inspection on another flat id must not show in this flat's list.
        await _api.Post("/api/Inspection/Create", new { title = "Elsewhere", flatId = flatId + 1 });
        var inspections = await _api.Get<InspectionVM[]>($"/api/Inspection/GetAllByFlatId?flatId={flatId}");
        Assert.Equal(new[] { "Yearly", "Gas" }, inspections.Select(i => i.Title));
        // CreateTime is filled in by the server.
        Assert.True(inspections[0].CreateTime > 0);
        await _api.Client.DeleteAsync($"/api/Inspection/Delete?id={inspections[0].Id}");
        Assert.Single(await _api.Get<InspectionVM[]>($"/api/Inspection/GetAllByFlatId?flatId={flatId}"));
    }

    [Fact]
    public async Task Invoices_are_listed_by_flat_and_by_landlord()
    {
        // Two flats of landlord 4 and one of landlord 5: the landlord listing must gather invoices
        // across flats and leave out the other landlord's.
        var first = await _api.CreateFlat("Invoices 1", 4);
        var second = await _api.CreateFlat("Invoices 2", 4);
        var other = await _api.CreateFlat("Invoices 3", 5);
        await _api.Post("/api/Invoice/Create", new { title = "Water", value = 120.5m, flatId = first });
        await _api.Post("/api/Invoice/Create", new { title = "Power", value = 80m, flatId = second });
        await _api.Post("/api/Invoice/Create", new { title = "Gas", value = 50m, flatId = other });

        var water = (await _api.Get<InvoiceVM[]>($"/api/Invoice/GetAllByFlatId?flatId={first}")).Single();
        // Water comes first, as it was created first.
        Assert.Equal(new[] { "Water", "Power" }, (await _api.Get<InvoiceVM[]>("/api/Invoice/GetAllByLandlordId?landlordId=4")).Select(i => i.Title));
        await _api.Put("/api/Invoice/Update", new { water.Id, title = "Water Q1", value = 130m });
        Assert.Equal(130m, (await _api.Get<InvoiceVM>($"/api/Invoice/GetById?id={water.Id}")).Value);
        await _api.Client.DeleteAsync($"/api/Invoice/Delete?id={water.Id}");
        // After Water is deleted, only Power remains for landlord 4.
        Assert.Equal("Power", (await _api.Get<InvoiceVM[]>("/api/Invoice/GetAllByLandlordId?landlordId=4")).Single().Title);
    }
}
