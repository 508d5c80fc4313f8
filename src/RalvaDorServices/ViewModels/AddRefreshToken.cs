/*
 * Refresh-token fields used both as input for inserting rows and as the base class of the
 * RefreshToken entity.
 */
namespace RalvaDorServices.ViewModels
{
    public class AddRefreshToken
    {
        public long UserId { get; set; }
        public string Token { get; set; }
        public string CreatedByIp { get; set; }
        public DateTime Expires { get; set; }
    }
}
