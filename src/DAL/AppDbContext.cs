/*
 * The EF Core context: one set per stored entity, a query for contracts in force now, and a save
 * that stamps time fields in Unix milliseconds before writing.
 */
using Microsoft.EntityFrameworkCore;

namespace DAL;

public class AppDbContext : DbContext
{
    public AppDbContext(DbContextOptions<AppDbContext> options) : base(options)
    {
    }

    public DbSet<User> Users { get; set; }
    public DbSet<Flat> Flats { get; set; }
    public DbSet<RentalContract> RentalContracts { get; set; }
    public DbSet<Agreement> Agreements { get; set; }
    public DbSet<Document> Documents { get; set; }
    public DbSet<Equipment> Equipment { get; set; }
    public DbSet<Expenses> Expenses { get; set; }
    public DbSet<Inspection> Inspections { get; set; }
    public DbSet<Invoice> Invoices { get; set; }

    // A flat's actual contract is the one in force now.
    public IQueryable<RentalContract> ActualContracts()
    {
        var now = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
        // Both ends count: with now at 1000, a contract from 1000 to 2000 is in force and one
        // ending at 999 is not; the result stays a query, so callers can filter it further in SQL.
        return RentalContracts.Where(c => c.StartDate <= now && now <= c.EndDate);
    }

    // Stamps CreateTime on new rows and UpdateTime on new and changed rows of the entities that have them.
    public override Task<int> SaveChangesAsync(CancellationToken cancellationToken = default)
    {
        var now = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
        foreach (var entry in ChangeTracker.Entries())
        {
            if (entry.State == EntityState.Added && entry.Metadata.FindProperty("CreateTime") != null)
                entry.Property("CreateTime").CurrentValue = now;
            // The is pattern binds before &&, so this reads as (Added or Modified) and has
            // UpdateTime; an added Expenses row gets equal CreateTime and UpdateTime, and a
            // modified one gets only UpdateTime.
            if (entry.State is EntityState.Added or EntityState.Modified && entry.Metadata.FindProperty("UpdateTime") != null)
                entry.Property("UpdateTime").CurrentValue = now;
        }
        return base.SaveChangesAsync(cancellationToken);
    }
}
