/*
 * Equipment over BaseService: it lists by flat, finds, adds and changes through the shared
 * helpers, with Delete inherited; unknown ids change nothing.
 */
using AutoMapper;
using BLL.DTO.Equipment;
using BLL.Interfaces;
using DAL;

namespace BLL.Services;

public class EquipmentService : BaseService<Equipment>, IEquipmentService
{
    public EquipmentService(AppDbContext db, IMapper mapper) : base(db, mapper)
    {
    }

    public Task<IEnumerable<EquipmentDTO>> GetAllByFlatId(int flatId) => GetAllWhere<EquipmentDTO>(x => x.FlatId == flatId);

    public Task<EquipmentDTO> GetById(int id) => Find<EquipmentDTO>(id);

    public Task Create(EquipmentCreateDTO item) => Add(item);

    /// <summary>
    /// FlatId is not in the update DTO, so this cannot move an item to another flat.
    /// </summary>
    public Task Update(EquipmentUpdateDTO item) => Change(item.Id, item);
}
