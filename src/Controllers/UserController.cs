using Microsoft.AspNetCore.Mvc;
using RalvaDorServices.DBModels;
using RalvaDorServices.IService;
using RalvaDorServices.ViewModels;

namespace ValteLor.Controllers
{
    [ApiController]
    [Route("api/[controller]")]
    public class UserController : BaseController
    {
        private readonly IUserService _usersCollection;
        public UserController(IUserService LoginService,IAuthService authService):base(authService)
        {
            _usersCollection = LoginService;
        }

        [HttpGet]
        public async Task<ServiceResponse<List<User>>> Get()
        {
            var users = await _usersCollection.GetAll<User>(x => x.IsActive == true);
            return users;
        }

        [HttpGet("{id}")]
        public async Task<ActionResult<UserModel>> Get(long id)
        {
            var user = await _usersCollection.GetAsync(id);

            if (user == null)
            {
                return NotFound();
            }

            return user;
        }

        [HttpPost]
        public async Task<ActionResult<ServiceResponse<User>>> Post(AddUser newUser)
        {
            var createdUser = await _usersCollection.AddUser(newUser, x => x.Email == newUser.Email);

            return GetFinalResponse(createdUser);
        }

        [HttpPut("{id}")]
        public async Task<IActionResult> Update(long id, AddUser userModel)
        {
            var user = await _usersCollection.Get<User>(id);

            if (user == null)
            {
                return NotFound();
            }
            userModel.Id = user.Data.Id;
            await _usersCollection.UpdateAsync(id, userModel);

            return NoContent();
        }

        [HttpDelete("{id}")]
        public async Task<IActionResult> Delete(long id)
        {
            var user = await _usersCollection.GetAsync(id);

            if (user == null)
            {
                return NotFound();
            }

            await _usersCollection.Delete<User>(id, false);

            return NoContent();
        }
    }
}
