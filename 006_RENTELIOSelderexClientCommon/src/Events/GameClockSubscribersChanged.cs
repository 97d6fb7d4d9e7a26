/*
 * Prism event that serves as its own payload type and carries a list of ConnectedComputer entries.
 */
using System.Collections.Generic;
using Prism.Events;
using RENTELIO.Selderex.Proxy.Services.GameClock;

namespace RENTELIO.Selderex.Client.Common.Events
{
    public class GameClockSubscribersChanged : PubSubEvent<GameClockSubscribersChanged>
    {
        public List<ConnectedComputer> Clients { get; set; }
    }
}
