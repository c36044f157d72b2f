/*
 * Equipment operations per flat; in EquipmentService, an unknown id makes Update and Delete do
 * nothing.
 */
using BLL.DTO.Equipment;

namespace BLL.Interfaces;

public interface IEquipmentService
{
    Task<IEnumerable<EquipmentDTO>> GetAllByFlatId(int flatId);
    Task<EquipmentDTO> GetById(int id);
    Task Create(EquipmentCreateDTO item);
    Task Update(EquipmentUpdateDTO item);
    Task Delete(int id);
}
