/*
 * Generic EF Core data access that the user and refresh-token services inherit. It reaches any
 * entity set through Set<T>() on one shared context.
 */
namespace RalvaDorServices.Service
{
    public class BaseService(AppDbContext context) : IBaseService
    {
        /// <summary>
        /// Protected so that subclasses query and save through this same scoped context.
        /// </summary>
        protected readonly AppDbContext _context = context;

        public async Task<ServiceResponse<List<T>>> GetAll<T>(Expression<Func<T, bool>> predicate) where T : class
        {
            return new ServiceResponse<List<T>>(HttpStatusCode.OK, "success") { Data = await _context.Set<T>().Where(predicate).ToListAsync() };
        }

        public async Task<ServiceResponse<T>> Get<T>(long id) where T : class
        {
            // FindAsync matches on the primary key and checks already tracked entities before
            // querying the database.
            var row = await _context.Set<T>().FindAsync(id);
            // A missing row yields a null response, not a response whose Data is null.
            return row == null ? null : new ServiceResponse<T>(HttpStatusCode.OK, "success") { Data = row };
        }

        public async Task Delete<T>(long id, bool hardDelete) where T : class
        {
            var row = await _context.Set<T>().FindAsync(id);
            if (hardDelete)
            {
                _context.Remove(row);
            }
            else
            {
                // Soft delete sets the IsActive property by name, so it applies only to entities
                // that map such a property, such as User.
                _context.Entry(row).Property("IsActive").CurrentValue = false;
            }
            // A single save commits either the removal or the flag change.
            await _context.SaveChangesAsync();
        }
    }
}
