/*
 * Invoice operations; GetAllByLandlordId lists the invoices of every flat whose LandlordId
 * matches.
 */
using BLL.DTO.Invoices;

namespace BLL.Interfaces;

public interface IInvoiceService
{
    Task<IEnumerable<InvoiceDTO>> GetAllByFlatId(int flatId);
    Task<IEnumerable<InvoiceDTO>> GetAllByLandlordId(int landlordId);
    Task<InvoiceDTO> GetById(int id);
    Task Create(InvoiceCreateDTO item);
    Task Update(InvoiceUpdateDTO item);
    Task Delete(int id);
}
