/*
 * Exposes a POST endpoint that broadcasts text to every client connected to ChatHubs through the
 * injected typed hub context, then returns a fixed success envelope.
 */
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
        private IHubContext<ChatHubs, IChatHubs> _messageHub;
        public SignalRController(IMessageBroadcastService messageBroadcastService, IHubContext<ChatHubs, IChatHubs> messageHub)
        {
            _messageHub = messageHub;
            _messageBroadcastService = messageBroadcastService; 
        }
        [Route("send-message")]
        [HttpPost]
        public async Task<ServiceResponse<MessageModel>> SendBroadcast(string user, string message)
        {
            MessageModel messageModel = new MessageModel();
            messageModel.User = user;
            messageModel.Message = message;
            // Goes to all connections, not one user, and passes only the message text.
            await _messageHub.Clients.All.SendMessageToUser(messageModel.Message);
            // The envelope has an OK status and text but no MessageModel data.
            return new ServiceResponse<MessageModel>(HttpStatusCode.OK, "success");
        }
    }
}
