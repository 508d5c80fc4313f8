/*
 * Public view of a user with only Id and Email, which is the shape GetAsync projects to.
 */
namespace RalvaDorServices.ViewModels
{
    public class UserModel
    {
        public long Id { get; set; }
        public string Email { get; set; }
    }
}
