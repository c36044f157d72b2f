/*
 * Inspections over BaseService: it lists by flat and adds, with Delete inherited; this service has
 * no update.
 */
using AutoMapper;
using BLL.DTO.Inspection;
using BLL.Interfaces;
using DAL;

namespace BLL.Services;

public class InspectionService : BaseService<Inspection>, IInspectionService
{
    public InspectionService(AppDbContext db, IMapper mapper) : base(db, mapper)
    {
    }

    public Task<IEnumerable<InspectionDTO>> GetAllByFlatId(int flatId) => GetAllWhere<InspectionDTO>(x => x.FlatId == flatId);

    public Task Create(InspectionCreateDTO item) => Add(item);
}
