/*
 * Serves employee records over HTTP under api/Employee as a thin layer over the injected employee
 * service. Writes check model state, map view models to service DTOs with AutoMapper and await the
 * service. Reads go the other way, mapping the returned DTOs to EmployeeVM before answering 200.
 * Invalid input stops at the shared WrongData error before any mapping or service call. Write
 * actions reply with an empty 200 only after the service call finishes, so an exception from the
 * service becomes a failed request rather than a success.
 */
using AutoMapper;
using BLL.DTO.Employees;
using BLL.Interfaces;
using Microsoft.AspNetCore.Mvc;
using Web.Helpers;
using Web.Models.API.Employees;

namespace Web.Controllers.API;

[ApiController]
[Route("api/[controller]")]
public class EmployeeController : ControllerBase
{
  private readonly IEmployeeService _employeeService;
  private readonly IMapper _mapper;
  private readonly ErrorHelper _errorHelper = new ErrorHelper();

  public EmployeeController(IEmployeeService employeeService, IMapper mapper)
  {
    _employeeService = employeeService;
    _mapper = mapper;
  }

  #region /GetAll

  /// <summary>
  /// GetAll х
  /// </summary>
  /// <response code="400">Wrong data or wrong data</response>
  /// <response code="401">Unauthorized</response>
  [HttpGet]
  [Route("GetAll")]
  [Produces("application/json")]
  [ProducesResponseType(typeof(IEnumerable<EmployeeVM>), 200)]
  [ProducesResponseType(typeof(ErrorModel), 400)]
  [ProducesResponseType(401)]
  [ProducesResponseType(typeof(string), 500)]
  public async Task<IActionResult> GetAll()
  {
    // The whole collection is mapped in one call, so an empty result from the service goes out as
    // an empty JSON array.
    var allEmployeeDTOs = await _employeeService.GetAll();
    var allEmployeeVMs = _mapper.Map<IEnumerable<EmployeeVM>>(allEmployeeDTOs);

    return Ok(allEmployeeVMs);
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
  [ProducesResponseType(typeof(EmployeeVM), 200)]
  [ProducesResponseType(typeof(ErrorModel), 400)]
  [ProducesResponseType(401)]
  [ProducesResponseType(typeof(string), 500)]
  public async Task<IActionResult> GetByID(int id)
  {
    // The id comes from the query string, as in GetById?id=3. Nothing here checks the returned DTO
    // before mapping it, so the service alone decides how an unknown id is handled.
    var employeeDTO = await _employeeService.GetById(id);
    var employeeVM = _mapper.Map<EmployeeVM>(employeeDTO);

    return Ok(employeeVM);
  }
  #endregion
  #region /Create

  [HttpPost]
  [Route("Create")]
  [Produces("application/json")]
  [ProducesResponseType(200)]
  [ProducesResponseType(typeof(ErrorModel), 400)]
  [ProducesResponseType(401)]
  [ProducesResponseType(typeof(string), 500)]
  public async Task<IActionResult> Create(EmployeeCreateVM item)
  {
    // Mapping happens only after validation passes, so the service never sees a rejected view
    // model.
    if (!ModelState.IsValid)
    {
      return BadRequest(_errorHelper.WrongData);
    }

    var newEmployee = _mapper.Map<EmployeeCreateDTO>(item);
    await _employeeService.Create(newEmployee);
    return Ok();
  }

  #endregion
  #region /Update

  [HttpPut]
  [Route("Update")]
  [Produces("application/json")]
  [ProducesResponseType(200)]
  [ProducesResponseType(typeof(ErrorModel), 400)]
  [ProducesResponseType(401)]
  [ProducesResponseType(typeof(string), 500)]
  public async Task<IActionResult> Update(EmployeeUpdateVM item)
  {
    // Update takes its view model from the request body, which ApiController infers for a complex
    // parameter, and validates it the same way Create does.
    if (!ModelState.IsValid)
    {
      return BadRequest(_errorHelper.WrongData);
    }

    var updatedEmployeeDTO = _mapper.Map<EmployeeUpdateDTO>(item);
    await _employeeService.Update(updatedEmployeeDTO);
    return Ok();
  }

  #endregion
  #region /Block

  /// <summary>
  /// Both id and blocked are read from the query string, as in Block?id=4&amp;blocked=true, and
  /// forwarded unchanged. This action has no model-state check, unlike Update and Delete.
  /// </summary>
  [HttpPut]
  [Route("Block")]
  [Produces("application/json")]
  [ProducesResponseType(200)]
  [ProducesResponseType(typeof(ErrorModel), 400)]
  [ProducesResponseType(401)]
  [ProducesResponseType(typeof(string), 500)]
  public async Task<IActionResult> Block(int id, bool blocked)
  {
    await _employeeService.Block(id, blocked);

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

    // The only bound value is the id. The 200 is sent once the awaited delete returns without
    // throwing.
    await _employeeService.Delete(id);

    return Ok();
  }

  #endregion
}
