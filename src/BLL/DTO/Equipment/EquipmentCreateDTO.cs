/*
 * Input for a new equipment item attached to the flat that FlatId names.
 */
namespace BLL.DTO.Equipment;

public class EquipmentCreateDTO
{
    public string Title { get; set; }
    public string Description { get; set; }
    public string Comment { get; set; }
    public int FlatId { get; set; }
}
