/*
 * Turns a service result into an HTTP response by reading its StatusCode and wrapping the same
 * ServiceResponse in the matching MVC result. Derived controllers such as UserController call
 * GetFinalResponse so the status chosen by a service reaches the client.
 */
using Microsoft.AspNetCore.Mvc;
using RalvaDorServices.ViewModels;
using RalvaDorServices.IService;
using System.Net;

namespace ValteLor.Controllers
{
    public class BaseController : Controller
    {
        private readonly IAuthService _authService;
        public BaseController(IAuthService authService)
        {
            _authService = authService;
        }

        public ActionResult GetFinalResponse<T>(ServiceResponse<T> serviceResponse)
        {
            try
            {
                // Codes not listed here fall to the default arm, so a service that sets Created
                // (201) or Forbidden (403) reaches the client as 400.
                return serviceResponse.StatusCode switch
                {
                    HttpStatusCode.OK => Ok(serviceResponse),
                    HttpStatusCode.BadRequest => BadRequest(serviceResponse),
                    HttpStatusCode.Unauthorized => Unauthorized(serviceResponse),
                    HttpStatusCode.UnprocessableEntity => UnprocessableEntity(serviceResponse),
                    HttpStatusCode.NotFound => NotFound(serviceResponse),
                    HttpStatusCode.InternalServerError => StatusCode(500, serviceResponse),
                    _ => BadRequest(serviceResponse),
                };
            }
            catch (Exception ex)
            {
                // If building the result throws, the client gets a 500 ApiResponse with the
                // exception message instead of the service's envelope.
                ApiResponse<string> apiResponse = new ApiResponse<string>()
                {
                    StatusCode = 500,
                    Errors = new List<string>(){
                    "Error encountered while uploading Video Thumbnail Image",
                    ex.Message
                }
                };
                return StatusCode(500, apiResponse);
            }
        }
    }
}
