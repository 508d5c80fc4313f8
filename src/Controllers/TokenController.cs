using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using RalvaDorServices.DBModels;
using RalvaDorServices.IService;
using RalvaDorServices.Utilities;
using RalvaDorServices.ViewModels;

namespace ValteLor.Controllers
{

    [Route("api/token")]
    [ApiController]
    public class TokenController : ControllerBase
    {
        public readonly IConfigManager _configuration;
        private readonly IJwtService _iJwtService;
        private readonly IUserService _iUserService;
        private readonly IRefreshTokenService _iRefreshTokenService;

        public TokenController(IUserService UserService, IJwtService iJwtService, IRefreshTokenService irefreshTokenService, IConfigManager configManager)
        {
            _configuration = configManager;
            _iRefreshTokenService = irefreshTokenService;
            _iJwtService = iJwtService;
            _iUserService = UserService;

        }

        [HttpGet]
        [Authorize]
        public async Task<ServiceResponse<List<RefreshToken>>> Get()
        {
            var refreshtoken = await _iRefreshTokenService.GetAll<RefreshToken>(x => x.UserId == long.Parse(User.FindFirst("id").Value));
            return refreshtoken;
        }

        [HttpPost]
        public async Task<ActionResult<AuthenticationResponse>> Post(UserSignInModel userSignInModel)
        {
            if (userSignInModel != null && userSignInModel.Email != null && userSignInModel.Password != null)
            {

                var user = await _iUserService.SignInUser(userSignInModel.Email, userSignInModel.Password);

                if (user != null)
                {
                    var ipAddress = RequestIpAddress();
                    var tokenString = _iJwtService.GenerateJwtToken(user);
                    var refreshToken = _iRefreshTokenService.GenerateRefreshToken(ipAddress);
                    AddRefreshToken addRefreshToken = new()
                    {
                        UserId = user.Id,
                        Token = refreshToken.Token,
                        CreatedByIp = ipAddress,
                        Expires = DateTime.UtcNow.AddDays(_configuration.TokenExpiryDays),
                    };
                    _iRefreshTokenService.Add(addRefreshToken);
                    setTokenCookie(refreshToken.Token);

                    return new AuthenticationResponse(user, refreshToken.Token, tokenString);
                }
            }

            return NotFound();
        }
       
        [HttpPost("refresh-token")]
        public async Task<IActionResult> RefreshToken(RefreshTokenModel request)
        {
            var refreshToken = string.IsNullOrEmpty(Request.Cookies["refreshToken"]) ? request.RefreshToken : Request.Cookies["refreshToken"];
            if (refreshToken == null)
            {
                return BadRequest();
            }
            try
            {
                var response = await _iRefreshTokenService.RefreshToken(refreshToken, RequestIpAddress());
                setTokenCookie(response.RefreshToken);

                return Ok(response);
            }
            catch (ArgumentException) // Invalid Token
            {
                return BadRequest();
            }
        }

        private void setTokenCookie(string token)
        {
            var cookieOptions = new CookieOptions
            {
                HttpOnly = true,
                Expires = DateTime.UtcNow.AddDays(_configuration.TokenExpiryDays)
            };
            Response.Cookies.Append("refreshToken", token, cookieOptions);
        }

        private string RequestIpAddress()
        {
            if (Request.Headers.ContainsKey("X-Forwarded-For"))
            {
                return Request.Headers["X-Forwarded-For"];
            }
            else
            {
                return HttpContext?.Connection?.RemoteIpAddress?.MapToIPv4()?.ToString() ?? "";
            }
        }
    }
}
