/*
 * Configuration section handler that keeps the section's raw XML instead of typed properties. Node
 * exposes the section element for code such as BroadcastConfiguration and ManualProvider to read.
 * Serializing produces an empty string.
 */
using System.Configuration;
using System.Xml;
using RENTELIO.Selderex.Client.Infrastructure.Contracts.Configuration;

namespace RENTELIO.Selderex.Client.Infrastructure.Utility.Configuration
{
    public class ConfigHandler : ConfigurationSection, IConfig
    {
        private XmlDocument xmlDoc = new XmlDocument();

        protected override void DeserializeSection(XmlReader reader)
        {
            // The reader is positioned on the section element, so that element becomes
            // DocumentElement.
            xmlDoc.Load(reader);
        }

        protected override string SerializeSection(ConfigurationElement parentElement, string name, ConfigurationSaveMode saveMode)
        {
            // Returning empty means saving the configuration writes nothing for this section.
            return string.Empty;
        }

        public XmlNode Node
        {
            get
            {
                return xmlDoc.DocumentElement;
            }
        }
    }
}
