/*
 * Exposes agreement endpoints under api/Agreement: list by flat, read one, create, update and
 * delete. Each action maps between the web view models and the business-layer DTOs with
 * AutoMapper, passes the work to the agreement service and returns 200 on success. Create is the
 * only action that handles files. It stores the uploads through the upload service first and
 * attaches the returned paths to the DTO. Rejected input gets a 400 with the shared "Wrong data"
 * error model.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using AutoMapper;
using BLL.DTO.Agreements;
using BLL.Interfaces;
using Microsoft.AspNetCore.Mvc;
using Web.Helpers;
using Web.Interfaces;
using Web.Models.API.Agreements;

namespace Web.Controllers.API
{
    [ApiController]
    [Route("api/[controller]")]
    public class AgreementController : ControllerBase
    {
        private readonly IAgreementService _agreementService;
        private readonly IFileUploadService _fileUploadService;
        private readonly IMapper _mapper;
        /// <summary>
        /// Created here rather than injected; it supplies the error body for each 400 response.
        /// </summary>
        private readonly ErrorHelper _errorHelper = new ErrorHelper();

        /// <summary>
        /// The service, the mapper and the upload service all come from dependency injection.
        /// </summary>
        public AgreementController(IAgreementService agreementService, IMapper mapper, IFileUploadService fileService)
        {
            _agreementService = agreementService;
            _fileUploadService = fileService;
            _mapper = mapper;
        }

        [HttpGet]
        [Route("GetAllByFlatId")]
        [Produces("application/json")]
        [ProducesResponseType(typeof(IEnumerable<AgreementVM>), 200)]
        [ProducesResponseType(typeof(ErrorModel), 400)]
        [ProducesResponseType(401)]
        [ProducesResponseType(typeof(string), 500)]
        public async Task<IActionResult> GetAllByFlatId(int flatId)
        {
            // The list the service returns for the flat is mapped element by element, and an empty
            // list from the service is returned as an empty array with status 200.
            var allAgreementDTOs = await _agreementService.GetAllByFlatId(flatId);
            var allAgreementVMs = _mapper.Map<IEnumerable<AgreementVM>>(allAgreementDTOs);
            return Ok(allAgreementVMs);
        }

        [HttpGet]
        [Route("GetById")]
        [Produces("application/json")]
        [ProducesResponseType(typeof(AgreementVM), 200)]
        [ProducesResponseType(typeof(ErrorModel), 400)]
        [ProducesResponseType(401)]
        [ProducesResponseType(typeof(string), 500)]
        public async Task<IActionResult> GetById(int flatId)
        {
            // The query value named flatId is passed unchanged as the key for the service's
            // GetById, so callers send the lookup key under that name.
            var agreementDTO = await _agreementService.GetById(flatId);
            var agreementVM = _mapper.Map<AgreementVM>(agreementDTO);
            return Ok(agreementVM);
        }

        [HttpPost]
        [Route("Create")]
        [Produces("application/json")]
        [ProducesResponseType(200)]
        [ProducesResponseType(typeof(ErrorModel), 400)]
        [ProducesResponseType(401)]
        [ProducesResponseType(typeof(string), 500)]
        public async Task<IActionResult> Create(AgreementCreateVM item)
        {
            if (!ModelState.IsValid)
            {
                return BadRequest(_errorHelper.WrongData);
            }
            // At least one file is required: a null list and an empty list both get the same 400
            // as invalid model state.
            if (item.Files == null || !item.Files.Any())
            {
                return BadRequest(_errorHelper.WrongData);
            }
            // Files are saved before the agreement is built because the paths they return must be
            // on the DTO. They go under "/agreements/" together with the flat id.
            var filePaths = await _fileUploadService.SaveFilesAsync(item.Files, "/agreements/", item.FlatId);

            var newAgreementDTO = _mapper.Map<AgreementCreateDTO>(item);
            // Assigned after mapping so the DTO carries the paths returned by the upload service.
            newAgreementDTO.FilePaths = filePaths;
            await _agreementService.Create(newAgreementDTO);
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
                return BadRequest(_errorHelper.WrongData);
            }
            // Only the id is needed; the service does the removal and the action returns an empty
            // 200.
            await _agreementService.Delete(id);
            return Ok();
        }

        [HttpPut]
        [Route("Update")]
        [Produces("application/json")]
        [ProducesResponseType(200)]
        [ProducesResponseType(typeof(ErrorModel), 400)]
        [ProducesResponseType(401)]
        [ProducesResponseType(typeof(string), 500)]
        public async Task<IActionResult> Update(AgreementUpdateVM item)
        {
            if (!ModelState.IsValid)
            {
                return BadRequest(_errorHelper.WrongData);
            }

            // An update request carries no files, so only the mapped scalar fields reach the
            // service and file paths are not part of this request.
            var updatedItem = _mapper.Map<AgreementUpdateDTO>(item);
            await _agreementService.Update(updatedItem);

            return Ok();
        }
    }
}
