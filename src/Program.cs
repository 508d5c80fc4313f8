/*
 * Configures and starts the web host. It registers controllers, SignalR, JWT bearer
 * authentication, a SQLite-backed context and the services. It creates the database schema if
 * absent, then maps the controllers and the chat hub.
 */
using RalvaDorServices.Service;
using ValteLor.Hubs;

var builder = WebApplication.CreateBuilder(args);
var services = builder.Services;
services.AddControllers();
services.AddSignalR();
// Incoming tokens are checked against the key built from JwtSecret, the same key JwtService signs
// with; issuer and audience are not compared.
services.AddAuthentication().AddJwtBearer(o => o.TokenValidationParameters = new() { ValidateIssuer = false, ValidateAudience = false, IssuerSigningKey = new ConfigManager(builder.Configuration).JwtKey });
services.AddDbContext<AppDbContext>(options => options.UseSqlite(builder.Configuration.GetConnectionString("Default")));
services.AddSingleton<IConfigManager, ConfigManager>();
services.AddScoped<IAuthService, AuthService>();
services.AddScoped<IUserService, UserService>();
services.AddScoped<IJwtService, JwtService>();
services.AddScoped<IRefreshTokenService, RefreshTokenService>();
services.AddScoped<IMessageBroadcastService, MessageBroadcastService>();

var app = builder.Build();
// AppDbContext is registered scoped, so it is resolved inside a short-lived scope that disposes it
// afterwards.
using (var scope = app.Services.CreateScope())
{
    // EnsureCreated builds the tables from the model only when the database does not exist; it
    // applies no migrations to an existing one.
    scope.ServiceProvider.GetRequiredService<AppDbContext>().Database.EnsureCreated();
}
app.MapControllers();
app.MapHub<ChatHubs>("/chatHub");
app.Run();
