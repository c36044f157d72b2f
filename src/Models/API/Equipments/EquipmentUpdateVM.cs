/*
 * Fields sent to change an equipment item, chosen by Id.
 */
namespace Web.Models.API.Equipments;

public class EquipmentUpdateVM
{
    public int Id { get; set; }
    public string Title { get; set; }
    public string Description { get; set; }
    public string Comment { get; set; }
}
