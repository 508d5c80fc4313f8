/*
 * User persistence on top of BaseService: creation, update, a projection of active users only and
 * a lookup by email and password. Soft-deleted users, with IsActive false, are excluded from
 * GetAsync and SignInUser.
 */
namespace RalvaDorServices.Service
{
    public class UserService(AppDbContext context) : BaseService(context), IUserService
    {
        public async Task<UserModel> GetAsync(long id)
        {
            // The projection runs in the query, so only Id and Email are read; an unknown or
            // inactive id returns null.
            return await _context.Users.Where(x => x.Id == id && x.IsActive).Select(x => new UserModel { Id = x.Id, Email = x.Email }).FirstOrDefaultAsync();
        }

        public async Task<ServiceResponse<User>> AddUser(AddUser addUser, Expression<Func<User, bool>> exists)
        {
            // The caller supplies the duplicate predicate, for example a match on email; any hit
            // returns 422 with Data unset.
            if (await _context.Users.AnyAsync(exists))
            {
                return new ServiceResponse<User>(HttpStatusCode.UnprocessableEntity, "A user with this email exists");
            }
            // New users start active; saving assigns the generated Id back onto user before it is
            // returned.
            var user = new User { Email = addUser.Email, Password = addUser.Password, IsActive = true };
            _context.Users.Add(user);
            await _context.SaveChangesAsync();
            return new ServiceResponse<User>(HttpStatusCode.OK, "success") { Data = user };
        }

        public async Task UpdateAsync(long id, AddUser addUser)
        {
            // Loads by key without checking IsActive, then overwrites both Email and Password from
            // the request.
            var user = await _context.Users.FindAsync(id);
            user.Email = addUser.Email;
            user.Password = addUser.Password;
            await _context.SaveChangesAsync();
        }

        public async Task<User> SignInUser(string email, string password)
        {
            // Returns null when no active user matches both the email and the password.
            return await _context.Users.FirstOrDefaultAsync(x => x.Email == email && x.Password == password && x.IsActive);
        }
    }
}
