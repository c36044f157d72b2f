/*
 * Handles the steps a caller takes to get or renew tokens: logging in by email and password,
 * swapping a refresh token for a new access token, and resetting a password by email. Login
 * returns a token pair and stores the refresh token with its lifetime through ILoginService, and
 * UpdateAccessToken later checks that token through VerifyRefreshToken. ResetPassword gets a new
 * password from the login service and emails it to the given address.
 */
using AutoMapper;
using BLL.DTO.Contracts;
using BLL.Interfaces;
using Common.Enums;
using Common.Interfaces;
using Microsoft.AspNetCore.Mvc;
using Web.Helpers;
using Web.Interfaces;
using Web.Models.API.Guest;

namespace Web.Controllers.API;

[ApiController]
[Route("api/[controller]")]
public class GuestController : ControllerBase
{
    private readonly ILoginService _loginService;
    private readonly ITokenService _tokenService;
    private readonly IEmailService _emailService;
    private readonly IMapper _mapper;
    private readonly ErrorHelper _errorHelper = new ErrorHelper();
    /// <summary>
    /// Builds the body text of the password-reset email from the new password.
    /// </summary>
    private readonly UserHelper _userHelper = new UserHelper();
    
    public GuestController(ILoginService loginService, ITokenService tokenService, IEmailService emailService, IMapper mapper)
    {
        _loginService = loginService;
        _tokenService = tokenService;
        _emailService = emailService;
        _mapper = mapper;
    }

    [HttpPost]
    [Route("LoginEmail")]
    [Produces("application/json")]
    [ProducesResponseType(typeof(TokenVM), 200)]
    [ProducesResponseType(typeof(ErrorModel), 400)]
    [ProducesResponseType(typeof(string), 500)]
    public async Task<IActionResult> LoginEmail(LoginEmailVM item)
    {
        if(!ModelState.IsValid)
        {
            return BadRequest(_errorHelper.WrongData);
        }
        
        // A null id means the credentials did not match; the reply is the same WrongData 400 as
        // for a malformed request, so it does not say which field was wrong.
        var userId = await _loginService.Login(item.Email, item.Password);
        if (userId == null)
        {
            return BadRequest(_errorHelper.WrongData);
        }

        // The role is fixed to Landlord for every email login, whatever account the id belongs to.
        var tokenVM = _tokenService.GeneratePairTokens(userId.Value, Role.Landlord);
        var refreshTokenLifetime = _tokenService.GetRefreshTokenLifeTimeInMinutes();
        // The refresh token is stored with the lifetime from the token service before the pair is
        // returned, so a failure here means the client receives no tokens.
        await _loginService.UpdateRefreshToken(userId, tokenVM.RefreshToken, refreshTokenLifetime);
        return Ok(tokenVM);
    }
    
    [HttpGet]
    [Route("UpdateAccessToken")]
    [Produces("application/json")]
    [ProducesResponseType(typeof(string), 200)]
    [ProducesResponseType(401)]
    [ProducesResponseType(typeof(string), 500)]
    public async Task<IActionResult> UpdateAccessToken(string refreshToken)
    {
        IUser user = await _loginService.VerifyRefreshToken(refreshToken);
        if(user == null)
        {
            // Any refresh token the service does not accept gives a 401 with no body.
            return Unauthorized();
        }
        // Unlike login, the role here comes from the stored user, so the new access token carries
        // user.Role rather than a fixed Landlord.
        string accessToken = _tokenService.GetAccessTokenByRefresh(refreshToken, user.Id, user.Role);
        return Ok(accessToken);
    }

    [HttpPost]
    [Route("ResetPassword")]
    [Produces("application/json")]
    [ProducesResponseType(200)]
    [ProducesResponseType(typeof(ErrorModel), 400)]
    [ProducesResponseType(typeof(string), 500)]
    public async Task<IActionResult> ResetPassword(ResetPasswordVM item)
    {
        if(!ModelState.IsValid)
        {
            return BadRequest(_errorHelper.WrongData);
        }
        
        var newPassword = await _loginService.ResetPassword(item.Email);
        // Null means the service produced no new password for this address; it gets the same
        // generic WrongData 400 as invalid input.
        if (newPassword == null)
        {
            return BadRequest(_errorHelper.WrongData);
        }

        var message = _userHelper.GetMessageForResetPassword(newPassword);

        // The email is sent only after the service returned a password, and the 200 follows only
        // once sending completes.
        await _emailService.SendEmailAsync(item.Email, "New password", message);
        return Ok();
    }
}
