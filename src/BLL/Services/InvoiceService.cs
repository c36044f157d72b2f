/*
 * Invoices over BaseService: it lists by flat or by landlord, finds, adds and changes, with Delete
 * inherited.
 */
using AutoMapper;
using BLL.DTO.Invoices;
using BLL.Interfaces;
using DAL;

namespace BLL.Services;

public class InvoiceService : BaseService<Invoice>, IInvoiceService
{
    public InvoiceService(AppDbContext db, IMapper mapper) : base(db, mapper)
    {
    }

    public Task<IEnumerable<InvoiceDTO>> GetAllByFlatId(int flatId) => GetAllWhere<InvoiceDTO>(x => x.FlatId == flatId);

    /// <summary>
    /// Subquery over Flats: an invoice counts when its flat has this LandlordId; for example,
    /// landlord 2 with flats 3 and 4 gets the invoices of both.
    /// </summary>
    public Task<IEnumerable<InvoiceDTO>> GetAllByLandlordId(int landlordId) =>
        GetAllWhere<InvoiceDTO>(x => _db.Flats.Any(f => f.Id == x.FlatId && f.LandlordId == landlordId));

    public Task<InvoiceDTO> GetById(int id) => Find<InvoiceDTO>(id);

    public Task Create(InvoiceCreateDTO item) => Add(item);

    public Task Update(InvoiceUpdateDTO item) => Change(item.Id, item);
}
