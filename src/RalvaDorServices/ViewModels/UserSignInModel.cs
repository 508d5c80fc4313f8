/*
 * Sign-in credentials: an email and a password.
 */
namespace RalvaDorServices.ViewModels
{
    public class UserSignInModel
    {
        public string Email { get; set; }
        public string Password { get; set; }
    }
}
