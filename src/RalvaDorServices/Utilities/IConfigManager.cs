/*
 * Settings contract for the refresh-token lifetime in days and the signing key.
 */
namespace RalvaDorServices.Utilities
{
    public interface IConfigManager
    {
        int TokenExpiryDays { get; }
        SecurityKey JwtKey { get; }
    }
}
