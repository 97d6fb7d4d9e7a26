using System.Xml;

namespace RENTELIO.Selderex.Client.Infrastructure.Contracts.Configuration
{
    /// <summary>
    /// One section of the application configuration, read as XML.
    /// </summary>
    public interface IConfig
    {
        /// <summary>
        /// Root element of the section.
        /// </summary>
        XmlNode Node { get; }
    }
}
