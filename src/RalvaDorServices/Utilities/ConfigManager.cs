namespace RalvaDorServices.Utilities
{
    public class ConfigManager(IConfiguration configuration) : IConfigManager
    {
        public int TokenExpiryDays => configuration.GetValue<int>("TokenExpiryDays");
        public string JwtSecret => configuration["JwtSecret"];
    }
}
