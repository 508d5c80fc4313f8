/*
 * User row; IsActive false marks a soft-deleted account, which GetAsync and SignInUser skip.
 */
namespace RalvaDorServices.DBModels
{
    public class User
    {
        public long Id { get; set; }
        public string Email { get; set; }
        public string Password { get; set; }
        public bool IsActive { get; set; }
    }
}
