/*
 * Body for creating an inspection; the required FlatId ties it to a flat.
 */
using System.ComponentModel.DataAnnotations;

namespace Web.Models.API.Inspection;

public class InspectionCreateVM
{
    public string Title { get; set; }
    public string Comment { get; set; }
    public long Date { get; set; }
    [Required]
    public int FlatId { get; set; }
}
