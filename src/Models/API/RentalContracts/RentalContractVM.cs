/*
 * Rental contract as returned: tenant, rent, and start and end times held as long values.
 */
namespace Web.Models.API.RentalContracts;

public class RentalContractVM
{
    public int Id { get; set; }
    public int TenantId { get; set; }
    public decimal Rent { get; set; }
    public long StartDate { get; set; }
    public long EndDate { get; set; }
}
