/*
 * Issues and rotates authentication tokens. Post checks credentials through the user service,
 * builds a JWT and a refresh token tied to the caller's IP, stores the refresh token and sets it
 * as a cookie. The refresh-token endpoint takes the token from that cookie or from the body, lets
 * the refresh token service rotate it, and resets the cookie. Get lists the signed-in caller's
 * stored refresh tokens.
 */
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
        public readonly IConfigManager _configManager;
        private readonly IJwtService _jwtService;
        private readonly IUserService _userService;
        private readonly IRefreshTokenService _refreshTokenService;

        public TokenController(IUserService userService, IJwtService jwtService, IRefreshTokenService refreshTokenService, IConfigManager configManager)
        {
            _configManager = configManager;
            _refreshTokenService = refreshTokenService;
            _jwtService = jwtService;
            _userService = userService;

        }

        [HttpGet]
        [Authorize]
        public async Task<ServiceResponse<List<RefreshToken>>> Get()
        {
            // The "id" claim must be present and numeric, because FindFirst returns null for a
            // missing claim and long.Parse throws on non-numeric text.
            return await _refreshTokenService.GetAll<RefreshToken>(x => x.UserId == long.Parse(User.FindFirst("id").Value));
        }

        [HttpPost]
        public async Task<ActionResult<AuthenticationResponse>> Post(UserSignInModel userSignInModel)
        {
            // A missing body, email or password falls through to the same 404 as a failed sign-in.
            if (userSignInModel != null && userSignInModel.Email != null && userSignInModel.Password != null)
            {

                var user = await _userService.SignInUser(userSignInModel.Email, userSignInModel.Password);

                if (user != null)
                {
                    var ipAddress = RequestIpAddress();
                    var tokenString = _jwtService.GenerateJwtToken(user);
                    var refreshToken = _refreshTokenService.GenerateRefreshToken(ipAddress);
                    // With TokenExpiryDays set to 7, the stored token expires seven days after now
                    // in UTC, the same span setTokenCookie gives the cookie.
                    AddRefreshToken addRefreshToken = new()
                    {
                        UserId = user.Id,
                        Token = refreshToken.Token,
                        CreatedByIp = ipAddress,
                        Expires = DateTime.UtcNow.AddDays(_configManager.TokenExpiryDays),
                    };
                    _refreshTokenService.Add(addRefreshToken);
                    setTokenCookie(refreshToken.Token);

                    return new AuthenticationResponse(user, refreshToken.Token, tokenString);
                }
            }

            return NotFound();
        }
       
        [HttpPost("refresh-token")]
        public async Task<IActionResult> RefreshToken(RefreshTokenModel request)
        {
            // The cookie takes precedence, and the body value is used only when the cookie is
            // absent or empty.
            var refreshToken = string.IsNullOrEmpty(Request.Cookies["refreshToken"]) ? request.RefreshToken : Request.Cookies["refreshToken"];
            if (refreshToken == null)
            {
                return BadRequest();
            }
            try
            {
                var response = await _refreshTokenService.RefreshToken(refreshToken, RequestIpAddress());
                setTokenCookie(response.RefreshToken);

                return Ok(response);
            }
            catch (ArgumentException) // Invalid Token
            {
                // An ArgumentException from the refresh service becomes 400, and other exceptions
                // propagate.
                return BadRequest();
            }
        }

        /// <summary>
        /// Writes the refresh token as an HttpOnly cookie, which client-side script cannot read,
        /// with a lifetime of TokenExpiryDays.
        /// </summary>
        private void setTokenCookie(string token)
        {
            var cookieOptions = new CookieOptions
            {
                HttpOnly = true,
                Expires = DateTime.UtcNow.AddDays(_configManager.TokenExpiryDays)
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
