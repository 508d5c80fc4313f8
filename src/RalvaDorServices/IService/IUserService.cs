/*
 * User operations beyond the generic ones: an active-user projection, creation guarded by a
 * caller-supplied duplicate check, update, and lookup by credentials.
 */
namespace RalvaDorServices.IService
{
    public interface IUserService : IBaseService
    {
        Task<UserModel> GetAsync(long id);
        Task<ServiceResponse<User>> AddUser(AddUser addUser, Expression<Func<User, bool>> exists);
        Task UpdateAsync(long id, AddUser addUser);
        Task<User> SignInUser(string email, string password);
    }
}
