/*
 * Reads the "RENTELIO.Selderex.Broadcast" section once at construction. The section has
 * MulticastAddress and TCPPort children on its root and a MulticastPorts element holding Internal
 * and External children. Values are kept as raw strings; the broadcast services parse and validate
 * them.
 */
using RENTELIO.Selderex.Client.Infrastructure.Contracts.Configuration;

namespace RENTELIO.Selderex.Client.Infrastructure.Impl.Configuration
{
    public class BroadcastConfiguration : IBroadcastConfiguration
    {
        const string SectionName = "RENTELIO.Selderex.Broadcast";
        const string AddressNode = "MulticastAddress";
        const string PortNode = "MulticastPorts";
        const string TCPPortNode = "TCPPort";

        const string InternalPortNode = "Internal";
        const string ExternalPortNode = "External";

        public BroadcastConfiguration(IConfigProvider _provider)
        {
            var config = _provider.GetConfig(SectionName);
            // XmlNode's string indexer returns the first child element named MulticastPorts, or
            // null when there is none.
            var portnode = config.Node[PortNode];

            MulticastAddress = config.Node.GetStringNode(AddressNode);

            ExternalMulticastPort = portnode.GetStringNode(ExternalPortNode);
            InternalMulticastPort = portnode.GetStringNode(InternalPortNode);
            TCPPort = config.Node.GetStringNode(TCPPortNode);
        }


        public string MulticastAddress { get; private set; }
        public string InternalMulticastPort { get; private set; }
        public string ExternalMulticastPort { get; private set; }
        /// <summary>
        /// Get-only, so it can be assigned only in the constructor.
        /// </summary>
        public string TCPPort { get; }

    }
}
