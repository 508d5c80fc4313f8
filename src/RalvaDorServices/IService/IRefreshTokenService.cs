/*
 * Refresh-token operations layered on the generic data access: make a token value, persist one,
 * and exchange an old token for new credentials.
 */
namespace RalvaDorServices.IService
{
    public interface IRefreshTokenService : IBaseService
    {
        RefreshToken GenerateRefreshToken(string ipAddress);
        void Add(AddRefreshToken addRefreshToken);
        Task<AuthenticationResponse> RefreshToken(string token, string ipAddress);
    }
}
