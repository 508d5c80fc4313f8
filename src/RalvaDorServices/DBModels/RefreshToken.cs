/*
 * Stored refresh token: every AddRefreshToken field plus the database key Id.
 */
namespace RalvaDorServices.DBModels
{
    public class RefreshToken : AddRefreshToken
    {
        public long Id { get; set; }
    }
}
