/*
 * Service contract with no members; Program registers it against AuthService.
 */
namespace RalvaDorServices.IService
{
    public interface IAuthService
    {
    }
}
