/*
 * Empty SignalR hub, mapped at /chatHub, that clients connect to in order to receive server
 * pushes.
 */
using Microsoft.AspNetCore.SignalR;

namespace ValteLor.Hubs
{
    public class ChatHubs : Hub<IChatHubs>
    {
    }
}
