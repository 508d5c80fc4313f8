/*
 * Contract for producing a signed access-token string for a user.
 */
namespace RalvaDorServices.IService
{
    public interface IJwtService
    {
        string GenerateJwtToken(User user);
    }
}
