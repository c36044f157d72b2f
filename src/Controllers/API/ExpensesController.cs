/*
 * Handles expense records for flats over HTTP under api/Expenses: listing by flat, fetching one,
 * creating, updating, deleting and exporting a flat's expenses to an XLSX file. Most actions map
 * between view models and DTOs with AutoMapper around one call to the injected expenses service.
 * Create also passes the service's return value on to the schedule service, which sets a reminder
 * e-mail for the tenant. The export hands the web root folder and a file name to ExportDocsUtil,
 * then returns a URL built from that name.
 */
using AutoMapper;
using BLL.DTO.Expenses;
using BLL.Interfaces;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc;
using Web.Helpers;
using Web.Interfaces;
using Web.Models.API.Expenses;
using Web.Utils;

namespace Web.Controllers.API;

[ApiController]
[Route("api/[controller]")]
public class ExpensesController : ControllerBase
{
  private readonly IExpensesService _expensesService;
  private readonly ISheduleService _sheduleService;
  private readonly IMapper _mapper;
  /// <summary>
  /// Supplies WebRootPath, the folder handed to the exporter.
  /// </summary>
  private readonly IHostingEnvironment _env;
  private readonly ErrorHelper _errorHelper = new ErrorHelper();
  private readonly UserHelper _userHelper = new UserHelper();

  public ExpensesController(IExpensesService expensesService, IMapper mapper, IHostingEnvironment env, ISheduleService sheduleService)
  {
    _expensesService = expensesService;
    _sheduleService = sheduleService;
    _mapper = mapper;
    _env = env;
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
  [ProducesResponseType(typeof(IEnumerable<ExpensesVM>), 200)]
  [ProducesResponseType(typeof(ErrorModel), 400)]
  [ProducesResponseType(401)]
  [ProducesResponseType(typeof(string), 500)]
  public async Task<IActionResult> GetAllByFlatId(int flatId)
  {
    var allExpensesDTOs = await _expensesService.GetAllByFlatId(flatId);

    var allExpensesVMs = _mapper.Map<IEnumerable<ExpensesVM>>(allExpensesDTOs);

    return Ok(allExpensesVMs);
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
  [ProducesResponseType(typeof(ExpensesVM), 200)]
  [ProducesResponseType(typeof(ErrorModel), 400)]
  [ProducesResponseType(401)]
  [ProducesResponseType(typeof(string), 500)]
  public async Task<IActionResult> GetById(int id)
  {
    var expensesDTO = await _expensesService.GetById(id);
    var expensesVM = _mapper.Map<ExpensesVM>(expensesDTO);

    return Ok(expensesVM);
  }
  #endregion
  #region /ExportDataToXLSX
  /// <summary>
  /// The route segment is ExportOrdersToXLSX rather than the method name, so the path is
  /// api/Expenses/ExportOrdersToXLSX with flatId in the query string.
  /// </summary>
  [HttpGet("ExportOrdersToXLSX")]
  [Produces("application/json")]

  [ProducesResponseType(typeof(string), 200)]
  [ProducesResponseType(401)]
  [ProducesResponseType(typeof(string), 500)]
  public async Task<IActionResult> ExportToXLSX(int flatId)
  {
    var allExpensesDTOs = (await _expensesService.GetAllByFlatId(flatId)).ToList();
    // The name varies only by UTC day, in the form report-yyyy-MM-dd.xlsx. Two exports on the same
    // day, even for different flats, therefore produce the same file name.
    var reportName = "report-" + DateTime.UtcNow.ToString("yyyy-MM-dd") + ".xlsx";
    // The URL is built from the request's scheme and host (with the port when one is present) plus
    // the file name at the site root, matching the name and web root folder passed to the exporter
    // below.
    var url = string.Format("{0}://{1}/{2}", Request.Scheme, Request.Host, reportName);

    ExportDocsUtil.ExportOrdersToXLSX(allExpensesDTOs, _env.WebRootPath, reportName);

    // The 200 body is the URL string, written as JSON as the Produces attribute declares.
    return Ok(url);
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
  public async Task<IActionResult> Create(ExpensesCreateVM item)
  {
    if (!ModelState.IsValid)
    {
      return BadRequest(_errorHelper.WrongData);
    }

    var newExpensesDTO = _mapper.Map<ExpensesCreateDTO>(item);

    // The expense is stored before any reminder is scheduled. If scheduling then throws, the
    // request fails, but the expense already exists.
    var notifyData = await _expensesService.Create(newExpensesDTO);

    // No reminder is set when the service returns null or a result without a tenant; the request
    // still returns 200.
    if (notifyData != null && notifyData.Tenant != null)
    {
      // The date passed here is local DateTime.Now, unlike the UTC date used for report names.
      var message = _userHelper.GetMessageForNotifyBefore7days(notifyData?.Value, DateTime.Now, notifyData.Tenant.FirstName, notifyData.Tenant.LastName);
      await _sheduleService.SetRentReminder(notifyData.Tenant.Email, "Przypomnienie", message);
    }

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

    await _expensesService.Delete(id);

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
  public async Task<IActionResult> Update(ExpensesUpdateVM item)
  {
    if (!ModelState.IsValid)
    {
      return BadRequest(_errorHelper.WrongData);
    }

    var updatedItem = _mapper.Map<ExpensesUpdateDTO>(item);

    await _expensesService.Update(updatedItem);
    return Ok();

  }

  #endregion
}
