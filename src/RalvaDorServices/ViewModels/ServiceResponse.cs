/*
 * Service result that carries an HTTP status, a message and optional Data; failures such as the
 * duplicate-email case leave Data unset.
 */
namespace RalvaDorServices.ViewModels
{
    public class ServiceResponse<T>(HttpStatusCode statusCode, string message)
    {
        public HttpStatusCode StatusCode { get; set; } = statusCode;
        public string Message { get; set; } = message;
        public T Data { get; set; }
    }
}
