/*
 * Builds and starts the web host: controllers, SQLite through EF Core, AutoMapper, JWT bearer
 * authentication, scoped application services and Hangfire with in-memory storage. Before serving,
 * it makes sure the database schema exists. It then runs the static file, authentication and
 * authorization middleware ahead of the controller routes.
 */
using System.Text;
using BLL.Interfaces;
using BLL.Services;
using DAL;
using Hangfire;
using Microsoft.AspNetCore.Authentication.JwtBearer;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using Microsoft.IdentityModel.Tokens;
using Web.Infrastructure;
using Web.Infrastructure.Settings;
using Web.Interfaces;
using Web.Services;

var builder = WebApplication.CreateBuilder(args);

// The controllers answer an invalid model themselves with ErrorHelper.WrongData.
builder.Services.AddControllers();
builder.Services.Configure<ApiBehaviorOptions>(options => options.SuppressModelStateInvalidFilter = true);
// Binds the AppSettings section that the services read through IOptions; the tests override single
// keys of it, such as the storage path and SMTP port.
builder.Services.Configure<AppSettings>(builder.Configuration.GetSection("AppSettings"));
// The connection string is read from the provider's IConfiguration whenever options are built, so
// the test factory's ConnectionStrings:Default setting applies.
builder.Services.AddDbContext<AppDbContext>((services, options) =>
    options.UseSqlite(services.GetRequiredService<IConfiguration>().GetConnectionString("Default")));
builder.Services.AddAutoMapper(typeof(MappingProfile));
// [Authorize] accepts the access tokens that TokenService signs with AppSettings:Secret.
builder.Services.AddAuthentication(JwtBearerDefaults.AuthenticationScheme).AddJwtBearer(options =>
    options.TokenValidationParameters = new TokenValidationParameters
    {
        ValidateIssuer = false,
        ValidateAudience = false,
        IssuerSigningKey = new SymmetricSecurityKey(Encoding.UTF8.GetBytes(builder.Configuration["AppSettings:Secret"]))
    });

// Scoped: one instance of each service per request scope.
builder.Services.AddScoped<IAgreementService, AgreementService>();
builder.Services.AddScoped<IDocumentService, DocumentService>();
builder.Services.AddScoped<IEmployeeService, EmployeeService>();
builder.Services.AddScoped<IEquipmentService, EquipmentService>();
builder.Services.AddScoped<IExpensesService, ExpensesService>();
builder.Services.AddScoped<IFlatService, FlatService>();
builder.Services.AddScoped<IInspectionService, InspectionService>();
builder.Services.AddScoped<IInvoiceService, InvoiceService>();
builder.Services.AddScoped<ILoginService, LoginService>();
builder.Services.AddScoped<ITokenService, TokenService>();
builder.Services.AddScoped<IEmailService, EmailService>();
builder.Services.AddScoped<ISheduleService, SheduleService>();
builder.Services.AddScoped<IFileUploadService, FileUploadService>();

// In-memory storage: recurring reminders exist only while the process runs.
builder.Services.AddHangfire(configuration => configuration.UseInMemoryStorage());
builder.Services.AddHangfireServer();

var app = builder.Build();

// EnsureCreated builds the schema from the model when the database is missing; it applies no
// migrations and leaves an existing database as it is.
using (var scope = app.Services.CreateScope())
{
    scope.ServiceProvider.GetRequiredService<AppDbContext>().Database.EnsureCreated();
}

// Serves the reports that ExpensesController writes under wwwroot.
app.UseStaticFiles();
// Authentication must come before authorization so that [Authorize] sees the user read from the
// bearer token.
app.UseAuthentication();
app.UseAuthorization();
app.MapControllers();
app.Run();
