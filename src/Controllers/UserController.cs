/*
 * Provides create, read, update and delete endpoints for users on top of IUserService. Only Post
 * goes through the base class's GetFinalResponse, while the other actions return the service
 * envelope or plain results directly.
 */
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
        private readonly IUserService _userService;
        public UserController(IUserService userService,IAuthService authService):base(authService)
        {
            _userService = userService;
        }

        [HttpGet]
        public async Task<ServiceResponse<List<User>>> Get()
        {
            // Lists only users whose IsActive flag is true.
            return await _userService.GetAll<User>(x => x.IsActive == true);
        }

        [HttpGet("{id}")]
        public async Task<ActionResult<UserModel>> Get(long id)
        {
            var user = await _userService.GetAsync(id);

            if (user == null)
            {
                return NotFound();
            }

            return user;
        }

        [HttpPost]
        public async Task<ActionResult<ServiceResponse<User>>> Post(AddUser newUser)
        {
            // The service gets a predicate matching the new email, and the status it sets becomes
            // the HTTP status via GetFinalResponse.
            var createdUser = await _userService.AddUser(newUser, x => x.Email == newUser.Email);

            return GetFinalResponse(createdUser);
        }

        [HttpPut("{id}")]
        public async Task<IActionResult> Update(long id, AddUser userModel)
        {
            var user = await _userService.Get<User>(id);

            if (user == null)
            {
                return NotFound();
            }
            // The Id is copied from the loaded record, overwriting any Id sent in the body.
            userModel.Id = user.Data.Id;
            await _userService.UpdateAsync(id, userModel);

            return NoContent();
        }

        [HttpDelete("{id}")]
        public async Task<IActionResult> Delete(long id)
        {
            // The existence check comes first, so an unknown id gets 404 instead of reaching
            // Delete.
            var user = await _userService.GetAsync(id);

            if (user == null)
            {
                return NotFound();
            }

            await _userService.Delete<User>(id, false);

            return NoContent();
        }
    }
}
