/*
 * A flat paired with its contract in force and that contract's rent, built by
 * FlatService.GetAllWithContract; Rent is 0 when there is no such contract.
 */
using BLL.DTO.Contracts;

namespace BLL.DTO.Flats;

public class FlatContractDTO
{
    public FlatDTO Flat { get; set; }
    public decimal Rent { get; set; }
    public RentalContractDTO ActualContract { get; set; }
}
