/*
 * Declares the client method that the typed chat hub context can invoke.
 */
namespace ValteLor.Hubs
{
    public interface IChatHubs
    {
        Task SendMessageToUser(string message);
    }
}
