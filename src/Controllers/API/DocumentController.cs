/*
 * Exposes document records over HTTP under api/Document. Each action translates between web view
 * models and service DTOs through AutoMapper, and the injected document service does the storage
 * work. Reads map the returned DTOs out to DocumentVM. Create validates its input and maps it the
 * other way. Delete passes the raw id straight through. Each write answers with an empty 200 only
 * after the awaited service call returns.
 */
using AutoMapper;
using BLL.DTO.Documents;
using BLL.Interfaces;
using Microsoft.AspNetCore.Mvc;
using Web.Helpers;
using Web.Models.API.Documents;

namespace Web.Controllers.API;

[ApiController]
[Route("api/[controller]")]
public class DocumentController : ControllerBase
{
  private readonly IDocumentService _documentService;
  private readonly IMapper _mapper;
  /// <summary>
  /// Created together with each controller instance, so it keeps nothing between requests; only its
  /// WrongData value is used, as the body of the 400 reply.
  /// </summary>
  private readonly ErrorHelper _errorHelper = new ErrorHelper();


  public DocumentController(IDocumentService documentService, IMapper mapper)
  {
    _documentService = documentService;
    _mapper = mapper;
  }

  #region /GetAll

  [HttpGet]
  [Route("GetAll")]
  [Produces("application/json")]
  [ProducesResponseType(typeof(IEnumerable<DocumentVM>), 200)]
  [ProducesResponseType(401)]
  [ProducesResponseType(typeof(string), 500)]
  public async Task<IActionResult> GetAll()
  {
    var allDocumentDTOs = await _documentService.GetAll();

    var allDocumentVMs = _mapper.Map<IEnumerable<DocumentVM>>(allDocumentDTOs);

    return Ok(allDocumentVMs);
  }
  #endregion

  /// <summary>
  /// create document
  /// </summary>
  /// <response code="400">Wrong data or wrong data</response>
  /// <response code="401">Unauthorized</response>
  #region /Create

  [HttpPost]
  [Route("Create")]
  [Produces("application/json")]
  [ProducesResponseType(200)]
  [ProducesResponseType(typeof(ErrorModel), 400)]
  [ProducesResponseType(401)]
  [ProducesResponseType(typeof(string), 500)]
  public async Task<IActionResult> Create(DocumentCreateVM item)
  {
    // Validation runs before mapping, so a rejected request never reaches the document service.
    if (!ModelState.IsValid)
    {
      return BadRequest(_errorHelper.WrongData);
    }

    var newDocumentDTOs = _mapper.Map<DocumentCreateDTO>(item);

    await _documentService.Create(newDocumentDTOs);
    return Ok();
  }
  #endregion
  #region /Delete

  /// <summary>
  /// The id is bound from the query string, as in api/Document/Delete?id=5. The reply waits for the
  /// service to finish, so an exception there fails the request instead of returning 200.
  /// </summary>
  [HttpDelete]
  [Route("Delete")]
  [ProducesResponseType(200)]
  [ProducesResponseType(401)]
  [ProducesResponseType(typeof(string), 500)]
  public async Task<IActionResult> Delete(int id)
  {
    await _documentService.Delete(id);

    return Ok();
  }
  #endregion
}
