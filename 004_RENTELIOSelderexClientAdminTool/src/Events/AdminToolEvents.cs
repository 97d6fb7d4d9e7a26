using System.Collections.Generic;
using Prism.Events;
using RENTELIO.Base.Enums;

namespace RENTELIO.Selderex.Client.AdminTool.Events
{
    /// <summary>
    /// A file of a watched game changed on its info channel. Each event type doubles as its own
    /// payload.
    /// </summary>
    public class InfoDisplayEvent : PubSubEvent<InfoDisplayEvent>
    {
        public int GameId { get; set; }
        public ClientEnums.Type Type { get; set; }
    }

    /// <summary>
    /// The stations connected to a watched game changed.
    /// </summary>
    public class InfoConnectedClientsEvent : PubSubEvent<InfoConnectedClientsEvent>
    {
        public int GameId { get; set; }
        public IList<ClientEnums.Type> ConnectedClients { get; set; }
    }

    /// <summary>
    /// The event lists built from the file of the given station are out of date.
    /// </summary>
    public class DisplaysUpdatedEvent : PubSubEvent<DisplaysUpdatedEvent>
    {
        public ClientEnums.Type Type { get; set; }
    }

    /// <summary>
    /// The publish state of the reports of the given stations may have changed.
    /// </summary>
    public class ReportsUpdateEvent : PubSubEvent<ReportsUpdateEvent>
    {
        public List<ClientEnums.Type> Type { get; set; }
    }

    /// <summary>
    /// The chat service of a watched game has a new list of connected stations.
    /// </summary>
    public class ClientConnectionsChangedEvent : PubSubEvent<ClientConnectionsChangedEvent>
    {
        public int GameId { get; set; }
    }
}
