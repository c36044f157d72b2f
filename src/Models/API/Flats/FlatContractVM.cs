/*
 * Groups a flat, a rent amount and a rental contract into one response object.
 */
using Web.Models.API.RentalContracts;

namespace Web.Models.API.Flats
{
    public class FlatContractVM
    {
        public FlatVM Flat { get; set; }
        public decimal Rent { get; set; }
        public RentalContractVM ActualContract { get; set; }
    }
}
