/*
 * Sign-in and refresh result: copies the user's id and email and carries the new access and
 * refresh tokens, but no password.
 */
namespace RalvaDorServices.ViewModels
{
    public class AuthenticationResponse(User user, string refreshToken, string jwtToken)
    {
        public long Id { get; } = user.Id;
        public string Email { get; } = user.Email;
        public string JwtToken { get; } = jwtToken;
        public string RefreshToken { get; } = refreshToken;
    }
}
