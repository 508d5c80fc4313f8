/*
 * Request body that carries a refresh-token string, as the refresh test posts it.
 */
namespace RalvaDorServices.ViewModels
{
    public class RefreshTokenModel
    {
        public string RefreshToken { get; set; }
    }
}
