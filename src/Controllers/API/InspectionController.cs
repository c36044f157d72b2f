/*
 * Exposes inspection records of flats under api/Inspection: a list for one flat, creation from a
 * bound view model, and deletion by id. Each action maps between the Inspection view models and
 * the service DTOs with AutoMapper and delegates the work to IInspectionService. When ModelState
 * is invalid it answers 400 with the helper's WrongData body.
 */
using AutoMapper;
using BLL.DTO.Inspection;
using BLL.Interfaces;
using Microsoft.AspNetCore.Mvc;
using Web.Helpers;
using Web.Models.API.Inspection;

namespace Web.Controllers.API;

[ApiController]
[Route("api/[controller]")]
public class InspectionController : ControllerBase
{
    private readonly IInspectionService _inspectionService;
    private readonly IMapper _mapper;
    private readonly ErrorHelper _errorHelper = new ErrorHelper();

    public InspectionController(IInspectionService inspectionService, IMapper mapper)
    {
        _inspectionService = inspectionService;
        _mapper = mapper;
    }

    [HttpGet]
    [Route("GetAllByFlatId")]
    [Produces("application/json")]
    [ProducesResponseType(typeof(IEnumerable<InspectionVM>), 200)]
    [ProducesResponseType(typeof(ErrorModel), 400)]
    [ProducesResponseType(401)]
    [ProducesResponseType(typeof(string), 500)]
    public async Task<IActionResult> GetAllByFlatId(int flatId)
    {
        // flatId is read from the query string; an empty result is sent as an empty JSON array.
        var allInspectionDTOs = await _inspectionService.GetAllByFlatId(flatId);
        var allInspectionVMs = _mapper.Map<IEnumerable<InspectionVM>>(allInspectionDTOs);
        return Ok(allInspectionVMs);
    }

    [HttpPost]
    [Route("Create")]
    [Produces("application/json")]
    [ProducesResponseType(200)]
    [ProducesResponseType(typeof(ErrorModel), 400)]
    [ProducesResponseType(401)]
    [ProducesResponseType(typeof(string), 500)]
    public async Task<IActionResult> Create(InspectionCreateVM item)
    {
        if (!ModelState.IsValid)
        {
            return BadRequest(_errorHelper.WrongData);
        }
        // Reached only once the body has passed model validation; the service receives the DTO,
        // and the reply carries no data.
        var newInspectionDTO = _mapper.Map<InspectionCreateDTO>(item);
        await _inspectionService.Create(newInspectionDTO);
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
        if (!ModelState.IsValid)
        {
            // For the int id, only a value that fails to parse makes ModelState invalid; a missing
            // id binds as 0.
            return BadRequest(_errorHelper.WrongData);
        }
        // The action answers 200 as soon as the service call returns, without reporting whether
        // anything was removed.
        await _inspectionService.Delete(id);
        return Ok();
    }
}
