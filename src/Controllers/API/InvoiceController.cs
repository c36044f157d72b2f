/*
 * Exposes invoices under api/Invoice, with the controller marked [Authorize]. Lookups by flat, by
 * landlord and by id read an integer from the query string, fetch DTOs from IInvoiceService and
 * map them to InvoiceVM for a JSON 200. Create, Update and Delete check ModelState first and
 * answer 400 with ErrorHelper's WrongData body if it is invalid. Create and Update then map the
 * request model to InvoiceCreateDTO or InvoiceUpdateDTO and pass it to the service, while Delete
 * passes the id directly. Each write replies with an empty 200.
 */
using AutoMapper;
using BLL.DTO.Invoices;
using BLL.Interfaces;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Web.Helpers;
using Web.Models.API.Invoices;

namespace Web.Controllers.API;

[ApiController]
[Route("api/[controller]")]
[Authorize]
public class InvoiceController : ControllerBase
{
    private readonly IInvoiceService _invoiceService;
    private readonly IMapper _mapper;
    /// <summary>
    /// Supplies the WrongData body for 400 replies; one instance per controller.
    /// </summary>
    private readonly ErrorHelper _errorHelper = new ErrorHelper();

    public InvoiceController(IInvoiceService invoiceService, IMapper mapper)
    {
        _invoiceService = invoiceService;
        _mapper = mapper;
    }

    [HttpGet]
    [Route("GetAllByFlatId")]
    [Produces("application/json")]
    [ProducesResponseType(typeof(IEnumerable<InvoiceVM>), 200)]
    [ProducesResponseType(typeof(ErrorModel), 400)]
    [ProducesResponseType(401)]
    [ProducesResponseType(typeof(string), 500)]
    public async Task<IActionResult> GetAllByFlatId(int flatId)
    {
        // flatId binds from ?flatId=; when it is absent it is 0, and the service is queried with
        // 0.
        var allInvoiceDTOs = await _invoiceService.GetAllByFlatId(flatId);
        var allInvoiceVMs = _mapper.Map<IEnumerable<InvoiceVM>>(allInvoiceDTOs);
        return Ok(allInvoiceVMs);
    }
    
    [HttpGet]
    [Route("GetAllByLandlordId")]
    [Produces("application/json")]
    [ProducesResponseType(typeof(IEnumerable<InvoiceVM>), 200)]
    [ProducesResponseType(typeof(ErrorModel), 400)]
    [ProducesResponseType(401)]
    [ProducesResponseType(typeof(string), 500)]
    public async Task<IActionResult> GetAllByLandlordId(int landlordId)
    {
        // Both list actions use InvoiceVM as their item type, so a client can read flat and
        // landlord results with the same model.
        var allInvoiceDTOs = await _invoiceService.GetAllByLandlordId(landlordId);
        var allInvoiceVMs = _mapper.Map<IEnumerable<InvoiceVM>>(allInvoiceDTOs);
        return Ok(allInvoiceVMs);
    }
    
    [HttpGet]
    [Route("GetById")]
    [Produces("application/json")]
    [ProducesResponseType(typeof(InvoiceVM), 200)]
    [ProducesResponseType(typeof(ErrorModel), 400)]
    [ProducesResponseType(401)]
    [ProducesResponseType(typeof(string), 500)]
    public async Task<IActionResult> GetById(int id)
    {
        // ?id= selects the invoice, and the single mapped InvoiceVM is the response body.
        var invoiceDTO = await _invoiceService.GetById(id);
        var invoiceVM = _mapper.Map<InvoiceVM>(invoiceDTO);
        return Ok(invoiceVM);
    }
    
    [HttpPost]
    [Route("Create")]
    [Produces("application/json")]
    [ProducesResponseType(200)]
    [ProducesResponseType(typeof(ErrorModel), 400)]
    [ProducesResponseType(401)]
    [ProducesResponseType(typeof(string), 500)]
    public async Task<IActionResult> Create(InvoiceCreateVM item)
    {
        if (!ModelState.IsValid)
        {
            return BadRequest(_errorHelper.WrongData);
        }
        // The new invoice is not echoed back; a client that needs it must query again, for example
        // through GetAllByFlatId.
        var newInvoiceDTO = _mapper.Map<InvoiceCreateDTO>(item);
        await _invoiceService.Create(newInvoiceDTO);
        return Ok();
    }
    
    [HttpDelete]
    [Route("Delete")]
    [Produces("application/json")]
    [ProducesResponseType(200)]
    [ProducesResponseType(typeof(ErrorModel), 400)]
    [ProducesResponseType(401)]
    [ProducesResponseType(typeof(string), 500)]
    public async Task<IActionResult> Delete(int id)
    {
        // Only an id that fails to parse makes ModelState invalid here.
        if (!ModelState.IsValid)
        {
            return BadRequest(_errorHelper.WrongData);
        }
        // As with the other writes, 200 is returned as soon as the service call completes.
        await _invoiceService.Delete(id);
        return Ok();
    }
    
    [HttpPut]
    [Route("Update")]
    [Produces("application/json")]
    [ProducesResponseType(200)]
    [ProducesResponseType(typeof(ErrorModel), 400)]
    [ProducesResponseType(401)]
    [ProducesResponseType(typeof(string), 500)]
    public async Task<IActionResult> Update(InvoiceUpdateVM item)
    {
        if (!ModelState.IsValid)
        {
            return BadRequest(_errorHelper.WrongData);
        }
        // Mapping happens after validation, so an invalid body never reaches the mapper or
        // IInvoiceService.Update.
        var updatedItem = _mapper.Map<InvoiceUpdateDTO>(item);
        await _invoiceService.Update(updatedItem);
        return Ok();
    }
}
