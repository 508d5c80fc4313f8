/*
 * Issues and rotates refresh tokens. A random value is stored per user. Presenting an unexpired
 * value deletes its row, stores a replacement and returns new access and refresh tokens. Access
 * tokens come from the injected IJwtService.
 */
using System.Security.Cryptography;

namespace RalvaDorServices.Service
{
    public class RefreshTokenService(AppDbContext context, IConfigManager configManager, IJwtService jwtService) : BaseService(context), IRefreshTokenService
    {
        public RefreshToken GenerateRefreshToken(string ipAddress)
        {
            // The value is 64 random bytes in Base64, which gives 88 characters. Expiry is
            // TokenExpiryDays from now, so 7 gives one week. UserId stays 0 until the caller sets
            // it.
            return new RefreshToken
            {
                Token = Convert.ToBase64String(RandomNumberGenerator.GetBytes(64)),
                Expires = DateTime.UtcNow.AddDays(configManager.TokenExpiryDays),
                CreatedByIp = ipAddress
            };
        }

        public void Add(AddRefreshToken addRefreshToken)
        {
            // SetValues copies properties with matching names from the DTO onto the new tracked
            // entity, leaving Id for the database to assign.
            _context.Add(new RefreshToken()).CurrentValues.SetValues(addRefreshToken);
            _context.SaveChanges();
        }

        public async Task<AuthenticationResponse> RefreshToken(string token, string ipAddress)
        {
            var oldToken = await _context.RefreshTokens.SingleOrDefaultAsync(x => x.Token == token);
            // An unknown or expired token throws ArgumentException; a token whose expiry equals
            // the current time counts as expired.
            if (oldToken == null || oldToken.Expires <= DateTime.UtcNow)
            {
                throw new ArgumentException("Invalid token");
            }
            // The old row is deleted before the replacement is issued, so each token works once;
            // presenting it a second time finds no row and throws.
            await Delete<RefreshToken>(oldToken.Id, true);
            var user = await _context.Users.FindAsync(oldToken.UserId);
            var newToken = GenerateRefreshToken(ipAddress);
            newToken.UserId = user.Id;
            Add(newToken);
            return new AuthenticationResponse(user, newToken.Token, jwtService.GenerateJwtToken(user));
        }
    }
}
