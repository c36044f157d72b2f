/*
 * Inspections of a flat can be listed, added and deleted, but not changed.
 */
using BLL.DTO.Inspection;

namespace BLL.Interfaces;

public interface IInspectionService
{
    Task<IEnumerable<InspectionDTO>> GetAllByFlatId(int flatId);
    Task Create(InspectionCreateDTO item);
    Task Delete(int id);
}
