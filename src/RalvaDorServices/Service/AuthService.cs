/*
 * Member-free implementation of IAuthService, registered scoped in Program.
 */
namespace RalvaDorServices.Service
{
    public class AuthService : IAuthService
    {
    }
}
