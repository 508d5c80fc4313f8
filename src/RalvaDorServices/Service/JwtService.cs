using System.IdentityModel.Tokens.Jwt;
using System.Security.Claims;
using System.Text;
using Microsoft.IdentityModel.Tokens;

namespace RalvaDorServices.Service
{
    public class JwtService(IConfigManager configManager) : IJwtService
    {
        public string GenerateJwtToken(User user)
        {
            var key = new SymmetricSecurityKey(Encoding.UTF8.GetBytes(configManager.JwtSecret));
            var token = new JwtSecurityToken(
                claims: [new Claim("id", user.Id.ToString()), new Claim(ClaimTypes.Email, user.Email)],
                expires: DateTime.UtcNow.AddMinutes(15),
                signingCredentials: new SigningCredentials(key, SecurityAlgorithms.HmacSha256));
            return new JwtSecurityTokenHandler().WriteToken(token);
        }
    }
}
