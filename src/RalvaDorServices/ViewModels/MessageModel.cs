/*
 * Holds a User string and a Message string for chat traffic.
 */
namespace RalvaDorServices.ViewModels
{
    public class MessageModel
    {
        public string User { get; set; }
        public string Message { get; set; }
    }
}
