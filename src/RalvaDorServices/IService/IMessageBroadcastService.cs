/*
 * Contract with no members, registered scoped against MessageBroadcastService.
 */
namespace RalvaDorServices.IService
{
    public interface IMessageBroadcastService
    {
    }
}
