/*
 * Fields that Update copies onto stored equipment; FlatId and CreateTime are kept.
 */
namespace BLL.DTO.Equipment;

public class EquipmentUpdateDTO
{
    public int Id { get; set; }
    public string Title { get; set; }
    public string Description { get; set; }
    public string Comment { get; set; }
}
