namespace RENTELIO.Selderex.Client.Infrastructure.Contracts.Configuration
{
    public interface IConfigProvider
    {
        /// <summary>
        /// The named section of the application configuration. A missing mandatory section throws;
        /// a missing optional one gives null.
        /// </summary>
        IConfig GetConfig(string name, bool mandatory = true);
    }
}
