/*
 * Reads the token lifetime and the JWT signing key from configuration on each access; the key is
 * the UTF-8 bytes of the JwtSecret value.
 */
using System.Text;

namespace RalvaDorServices.Utilities
{
    public class ConfigManager(IConfiguration configuration) : IConfigManager
    {
        /// <summary>
        /// GetValue returns 0 when TokenExpiryDays is absent.
        /// </summary>
        public int TokenExpiryDays => configuration.GetValue<int>("TokenExpiryDays");
        public SecurityKey JwtKey => new SymmetricSecurityKey(Encoding.UTF8.GetBytes(configuration["JwtSecret"]));
    }
}
