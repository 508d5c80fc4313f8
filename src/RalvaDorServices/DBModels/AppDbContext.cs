/*
 * EF Core context exposing the Users and RefreshTokens tables to the services.
 */
namespace RalvaDorServices.DBModels
{
    public class AppDbContext(DbContextOptions<AppDbContext> options) : DbContext(options)
    {
        public DbSet<User> Users { get; set; }
        public DbSet<RefreshToken> RefreshTokens { get; set; }
    }
}
