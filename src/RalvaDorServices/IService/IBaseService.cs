/*
 * Generic data access shared by the user and refresh-token services: filtered list, lookup by key,
 * and hard or soft delete.
 */
namespace RalvaDorServices.IService
{
    public interface IBaseService
    {
        Task<ServiceResponse<List<T>>> GetAll<T>(Expression<Func<T, bool>> predicate) where T : class;
        Task<ServiceResponse<T>> Get<T>(long id) where T : class;
        Task Delete<T>(long id, bool hardDelete) where T : class;
    }
}
