/*
 * Body for creating a flat: its address, up to three account numbers, money figures, size and
 * features, the owning landlord and an optional employee. Only LandlordId carries [Required], and
 * the tests create flats sending just title, landlordId and employeeId, so every other field may
 * arrive at its default.
 */
using System.ComponentModel.DataAnnotations;

namespace Web.Models.API.Flats;

public class FlatCreateVM
{
    public string Title { get; set; }
    public string Description { get; set; }
    public string City { get; set; }
    public string Street { get; set; }
    public string Building { get; set; }
    public string Apartment { get; set; }
    public string Postcode { get; set; }
    public int InternalId { get; set; }
    public string AccountNumber { get; set; }
    public string AccountNumber2 { get; set; }
    public string AccountNumber3 { get; set; }
    public decimal Balance { get; set; }
    public decimal Price { get; set; }
    public double Size { get; set; }
    public int CountRooms { get; set; }
    public decimal Deposit { get; set; }
    public decimal AdminFees { get; set; }
    public double Floor { get; set; }
    public bool HasBalcony { get; set; }
    public bool HasTerrace { get; set; }
    public int CountParkingSpots { get; set; }
    public bool PetAllowed { get; set; }
    public long YearBuilt { get; set; }
    [Required]
    public int LandlordId { get; set; }
    public int? EmployeeId { get; set; }
}
