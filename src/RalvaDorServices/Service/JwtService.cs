/*
 * Builds a short-lived signed access token that carries the user's id. It signs with the same key
 * that the bearer authentication in Program validates against.
 */
using System.IdentityModel.Tokens.Jwt;
using System.Security.Claims;

namespace RalvaDorServices.Service
{
    public class JwtService(IConfigManager configManager) : IJwtService
    {
        public string GenerateJwtToken(User user)
        {
            // The token expires 15 minutes after issue and sets no issuer or audience, which
            // matches the validation settings in Program.
            var token = new JwtSecurityToken(
                claims: [new Claim("id", user.Id.ToString())],
                expires: DateTime.UtcNow.AddMinutes(15),
                signingCredentials: new SigningCredentials(configManager.JwtKey, SecurityAlgorithms.HmacSha256));
            return new JwtSecurityTokenHandler().WriteToken(token);
        }
    }
}
