/*
 * Exposes flat records over HTTP under api/Flat/{action}, with the whole controller marked
 * [Authorize]. Read actions take an integer from the query string, ask IFlatService for DTOs and
 * use AutoMapper to turn them into view models returned as JSON with 200. The two contract actions
 * return FlatContractVM, and the rest return FlatVM. Create and Update run the other way: a view
 * model bound from the request body is checked against ModelState, mapped to a DTO and handed to
 * the service, while Delete passes the id straight through. Between requests the controller holds
 * only its injected service and mapper and one ErrorHelper instance.
 */
using AutoMapper;
using BLL.DTO.Flats;
using BLL.Interfaces;
using Common.Enums;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Web.Helpers;
using Web.Models.API.Flats;

namespace Web.Controllers.API;

[ApiController]
[Route("api/[controller]")]
[Authorize]
public class FlatController : ControllerBase
{
    /// <summary>
    /// Source of all flat data; each action delegates to exactly one of its methods.
    /// </summary>
    private readonly IFlatService _flatService;
    /// <summary>
    /// Converts service DTOs into API view models for reads, and request view models into DTOs for
    /// writes.
    /// </summary>
    private readonly IMapper _mapper;
    /// <summary>
    /// Created per controller instance rather than injected; only its WrongData value is used, as
    /// the body of every 400 response here.
    /// </summary>
    private readonly ErrorHelper _errorHelper = new ErrorHelper();

    public FlatController(IFlatService flatService, IMapper mapper)
    {
        _flatService = flatService;
        _mapper = mapper;
    }

    [HttpGet]
    [Route("GetAll")]
    [Produces("application/json")]
    [ProducesResponseType(typeof(IEnumerable<FlatVM>), 200)]
    [ProducesResponseType(typeof(ErrorModel), 400)]
    [ProducesResponseType(401)]
    [ProducesResponseType(typeof(string), 500)]
    public async Task<IActionResult> GetAll()
    {
        // Mapping the whole sequence yields one FlatVM per DTO, so an empty service result becomes
        // an empty JSON array.
        var allFlatDTOs = await _flatService.GetAll();
        var allFlatVMs = _mapper.Map<IEnumerable<FlatVM>>(allFlatDTOs);
        return Ok(allFlatVMs);
    }

    [HttpGet]
    [Route("GetAllByLandlordId")]
    [Produces("application/json")]
    [ProducesResponseType(typeof(IEnumerable<FlatVM>), 200)]
    [ProducesResponseType(typeof(ErrorModel), 400)]
    [ProducesResponseType(401)]
    [ProducesResponseType(typeof(string), 500)]
    public async Task<IActionResult> GetAllByLandlordId(int landlordId)
    {
        // landlordId comes from the query string, as in ?landlordId=5; a missing value binds as 0
        // without a binding error, so the service is then queried with 0.
        var allFlatDTOs = await _flatService.GetAllByLandlordId(landlordId);
        var allFlatVMs = _mapper.Map<IEnumerable<FlatVM>>(allFlatDTOs);
        return Ok(allFlatVMs);
    }

    [HttpGet]
    [Route("GetAllWithActualContractByLandlordId")]
    [Produces("application/json")]
    [ProducesResponseType(typeof(IEnumerable<FlatContractVM>), 200)]
    [ProducesResponseType(typeof(ErrorModel), 400)]
    [ProducesResponseType(401)]
    [ProducesResponseType(typeof(string), 500)]
    public async Task<IActionResult> GetAllWithActualContractByLandlordId(int landlordId)
    {
        // Uses the service's contract query and maps to FlatContractVM rather than FlatVM, the
        // same item type GetAllWithActualContract returns.
        var allFlatDTOs = await _flatService.GetAllWithContractByLandlordId(landlordId);
        var allFlatVMs = _mapper.Map<IEnumerable<FlatContractVM>>(allFlatDTOs);
        return Ok(allFlatVMs);
    }
    
    [HttpGet]
    [Route("GetAllEmployeeId")]
    [Produces("application/json")]
    [ProducesResponseType(typeof(IEnumerable<FlatVM>), 200)]
    [ProducesResponseType(typeof(ErrorModel), 400)]
    [ProducesResponseType(401)]
    [ProducesResponseType(typeof(string), 500)]
    public async Task<IActionResult> GetAllEmployeeId(int employeeId)
    {
        // The route name and the service method differ (GetAllEmployeeId vs GetAllByEmployeeId);
        // clients must call api/Flat/GetAllEmployeeId.
        var allFlatDTOs = await _flatService.GetAllByEmployeeId(employeeId);
        var allFlatVMs = _mapper.Map<IEnumerable<FlatVM>>(allFlatDTOs);
        return Ok(allFlatVMs);
    }

    [HttpGet]
    [Route("GetAllByTenantId")]
    [Produces("application/json")]
    [ProducesResponseType(typeof(IEnumerable<FlatVM>), 200)]
    [ProducesResponseType(typeof(ErrorModel), 400)]
    [ProducesResponseType(401)]
    [ProducesResponseType(typeof(string), 500)]
    public async Task<IActionResult> GetAllByTenantId(int tenantId)
    {
        // Same pattern as the landlord lookup, keyed by tenantId from the query string.
        var allFlatDTOs = await _flatService.GetAllByTenantId(tenantId);
        var allFlatVMs = _mapper.Map<IEnumerable<FlatVM>>(allFlatDTOs);
        return Ok(allFlatVMs);
    }

    [HttpGet]
    [Route("GetAllWithActualContract")]
    [Produces("application/json")]
    [ProducesResponseType(typeof(IEnumerable<FlatContractVM>), 200)]
    [ProducesResponseType(typeof(ErrorModel), 400)]
    [ProducesResponseType(401)]
    [ProducesResponseType(typeof(string), 500)]
    public async Task<IActionResult> GetAllWithActualContract()
    {
        // Unfiltered counterpart of GetAllWithActualContractByLandlordId, returning a
        // FlatContractVM for every DTO the service reports.
        var allFlatDTOs = await _flatService.GetAllWithContract();
        var allFlatVMs = _mapper.Map<IEnumerable<FlatContractVM>>(allFlatDTOs);
        return Ok(allFlatVMs);
    }

    [HttpGet]
    [Route("GetById")]
    [Produces("application/json")]
    [ProducesResponseType(typeof(FlatVM), 200)]
    [ProducesResponseType(typeof(ErrorModel), 400)]
    [ProducesResponseType(401)]
    [ProducesResponseType(typeof(string), 500)]
    public async Task<IActionResult> GetById(int id)
    {
        // Single-item lookup; the id is read from the query string as ?id=.
        var flatDTO = await _flatService.GetById(id);
        var flatVM = _mapper.Map<FlatVM>(flatDTO);
        return Ok(flatVM);
    }

    [HttpPost]
    [Route("Create")]
    [Produces("application/json")]
    [ProducesResponseType(200)]
    [ProducesResponseType(typeof(ErrorModel), 400)]
    [ProducesResponseType(401)]
    [ProducesResponseType(typeof(string), 500)]
    public async Task<IActionResult> Create(FlatCreateVM item)
    {
        // The model is bound from the request body; if binding or validation fails, the request
        // stops here with 400 and the service is never called.
        if (!ModelState.IsValid)
        {
            return BadRequest(_errorHelper.WrongData);
        }
        // Only the mapped DTO reaches the service; the reply is an empty 200 that carries neither
        // the new flat nor its id.
        var newFlatDTO = _mapper.Map<FlatCreateDTO>(item);
        await _flatService.Create(newFlatDTO);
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
        // For an int id, this check only catches a value that could not be parsed; a missing id
        // binds as 0 and passes.
        if (!ModelState.IsValid)
        {
            return BadRequest(_errorHelper.WrongData);
        }
        // Once this call completes without throwing, the action answers 200 whatever the service
        // did with that id.
        await _flatService.Delete(id);
        return Ok();
    }

    [HttpPut]
    [Route("Update")]
    [Produces("application/json")]
    [ProducesResponseType(200)]
    [ProducesResponseType(typeof(ErrorModel), 400)]
    [ProducesResponseType(401)]
    [ProducesResponseType(typeof(string), 500)]
    public async Task<IActionResult> Update(FlatUpdateVM item)
    {
        if (!ModelState.IsValid)
        {
            return BadRequest(_errorHelper.WrongData);
        }
        // Validation comes before mapping, so the mapper and the service only ever see a model
        // that passed binding.
        var updatedItem = _mapper.Map<FlatUpdateDTO>(item);

        await _flatService.Update(updatedItem);
        return Ok();
    }
}
