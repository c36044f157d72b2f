/*
 * Manages equipment entries over HTTP under api/Equipment: listing them per flat, fetching one by
 * id, and creating, updating or deleting them through the injected equipment service. Each action
 * converts between view models and service DTOs with AutoMapper. Writes validate model state first
 * and return an empty 200 after the awaited service call. Create reads its input from form fields,
 * while Update reads a JSON body.
 */
using AutoMapper;
using BLL.DTO.Equipment;
using BLL.Interfaces;
using Microsoft.AspNetCore.Mvc;
using Web.Helpers;
using Web.Models.API.Equipments;

namespace Web.Controllers.API;

[ApiController]
[Route("api/[controller]")]
public class EquipmentController : ControllerBase
{
  private readonly IEquipmentService _equipmentService;
  private readonly IMapper _mapper;
  private readonly ErrorHelper _errorHelper = new ErrorHelper();

  public EquipmentController(IEquipmentService equipmentService, IMapper mapper)
  {
    _equipmentService = equipmentService;
    _mapper = mapper;
  }

  #region /GetAllByFlatId

  /// <summary>
  /// GetAllByFlatId х 
  /// </summary>
  /// <response code="400">Wrong data or wrong data</response>
  /// <response code="401">Unauthorized</response>
  [HttpGet]
  [Route("GetAllByFlatId")]
  [Produces("application/json")]
  [ProducesResponseType(typeof(IEnumerable<EquipmentVM>), 200)]
  [ProducesResponseType(typeof(ErrorModel), 400)]
  [ProducesResponseType(401)]
  [ProducesResponseType(typeof(string), 500)]
  public async Task<IActionResult> GetAllByFlatId(int flatId)
  {
    // flatId comes from the query string. The service decides which entries belong to that flat,
    // and this action maps whatever list comes back.
    var allEquipmentDTOs = await _equipmentService.GetAllByFlatId(flatId);

    var allEquipmentVMs = _mapper.Map<IEnumerable<EquipmentVM>>(allEquipmentDTOs);

    return Ok(allEquipmentVMs);
  }
  #endregion
  #region /GetById

  /// <summary>
  /// get by id
  /// </summary>
  /// <response code="400">Wrong data or wrong data</response>
  /// <response code="401">Unauthorized</response>
  [HttpGet]
  [Route("GetById")]
  [Produces("application/json")]
  [ProducesResponseType(typeof(EquipmentVM), 200)]
  [ProducesResponseType(typeof(ErrorModel), 400)]
  [ProducesResponseType(401)]
  [ProducesResponseType(typeof(string), 500)]
  public async Task<IActionResult> GetById(int id)
  {
    var equipmentDTO = await _equipmentService.GetById(id);
    var equipmentVM = _mapper.Map<EquipmentVM>(equipmentDTO);

    return Ok(equipmentVM);
  }
  #endregion
  #region /Create

  /// <summary>
  /// FromForm binds the view model from form fields, URL-encoded or multipart, instead of the body
  /// binding ApiController would infer for a complex parameter. Clients must therefore post form
  /// data here, not JSON.
  /// </summary>
  [HttpPost]
  [Route("Create")]
  [Produces("application/json")]
  [ProducesResponseType(200)]
  [ProducesResponseType(typeof(ErrorModel), 400)]
  [ProducesResponseType(401)]
  [ProducesResponseType(typeof(string), 500)]
  public async Task<IActionResult> Create([FromForm] EquipmentCreateVM item)
  {
    if (!ModelState.IsValid)
    {
      return BadRequest(_errorHelper.WrongData);
    }

    var newEquipmentDTO = _mapper.Map<EquipmentCreateDTO>(item);

    await _equipmentService.Create(newEquipmentDTO);
    return Ok();

  }
  #endregion
  #region /Delete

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
      return BadRequest(_errorHelper.WrongData);
    }

    // Deletion is delegated entirely to the service; no lookup or existence check happens in the
    // controller.
    await _equipmentService.Delete(id);

    return Ok();
  }


  #endregion
  #region /Update
  /// <summary>
  /// Unlike Create, this action binds its view model from the request body, so the two write
  /// endpoints need different request formats.
  /// </summary>
  [HttpPut]
  [Route("Update")]
  [Produces("application/json")]
  [ProducesResponseType(200)]
  [ProducesResponseType(typeof(ErrorModel), 400)]
  [ProducesResponseType(401)]
  [ProducesResponseType(typeof(string), 500)]
  public async Task<IActionResult> Update(EquipmentUpdateVM item)
  {
    if (!ModelState.IsValid)
    {
      return BadRequest(_errorHelper.WrongData);
    }

    // Mapping runs only after validation passes, so the service receives only accepted input.
    var updatedItem = _mapper.Map<EquipmentUpdateDTO>(item);

    await _equipmentService.Update(updatedItem);
    return Ok();

  }

  #endregion
}
