using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.SignalR;
using ValteLor.Hubs;
using RalvaDorServices.IService;
using RalvaDorServices.ViewModels;
using System.Net;

namespace ValteLor.Controllers
{
    [Route("api/SignalR")]
    [ApiController]
    public class SignalRController : Controller
    {
        
        private readonly IMessageBroadcastService _messageBroadcastService;
        private IHubContext<ChatHubs, IChatHubs> messageHub;
        public SignalRController(IMessageBroadcastService messageBroadcastService, IHubContext<ChatHubs, IChatHubs> _messageHub)
        {
            messageHub = _messageHub;
            _messageBroadcastService = messageBroadcastService; 
        }
        [Route("send-message")]
        [HttpPost]
        public async Task<ServiceResponse<MessageModel>> SendBroadCast(string user, string message)
        {
            MessageModel _register = new MessageModel();
            _register.User = user;
            _register.Message = message;
            await messageHub.Clients.All.SendMessageToUser(_register.Message);
            return new ServiceResponse<MessageModel>(HttpStatusCode.OK, "success");
        }
    }
}
