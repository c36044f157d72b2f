/*
 * The flat fields plus the Id of the row that FlatService.Update changes.
 */
namespace BLL.DTO.Flats;

public class FlatUpdateDTO : FlatCreateDTO
{
    public int Id { get; set; }
}
