namespace RalvaDorServices.Service
{
    public class MessageBroadcastService : IMessageBroadcastService
    {
    }
}
