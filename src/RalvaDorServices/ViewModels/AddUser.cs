/*
 * Request body for creating or updating a user; UserService reads only Email and Password.
 */
namespace RalvaDorServices.ViewModels
{
    public class AddUser
    {
        public long Id { get; set; }
        public string Email { get; set; }
        public string Password { get; set; }
    }
}
