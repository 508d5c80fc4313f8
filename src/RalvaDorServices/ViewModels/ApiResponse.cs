/*
 * Response shape that holds a numeric status code and a list of error messages.
 */
namespace RalvaDorServices.ViewModels
{
    public class ApiResponse<T>
    {
        public int StatusCode { get; set; }
        public List<string> Errors { get; set; }
    }
}
