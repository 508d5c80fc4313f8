namespace RalvaDorServices.Utilities
{
    public interface IConfigManager
    {
        int TokenExpiryDays { get; }
        string JwtSecret { get; }
    }
}
