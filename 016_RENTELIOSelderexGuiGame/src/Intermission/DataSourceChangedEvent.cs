/*
 * Declares three Prism events whose payload type is the event class itself. A publisher fills the
 * properties of an instance and passes it as the payload, and only code in this assembly can set
 * those properties.
 */
using System.Collections.Generic;
using Prism.Events;
using RENTELIO.Selderex.Client.Game.Types;

namespace RENTELIO.Selderex.Gui.Game.Intermission
{
    public class DataSourceChangedEvent : PubSubEvent<DataSourceChangedEvent>
    {
        public ShotsFODTO DataSource { get; internal set; }
        public int? SelectedPeriod { get; internal set; }
    }
    public class GetTeamStatisticsEvent : PubSubEvent<GetTeamStatisticsEvent>
    {
        public List<PlayerShotsFODTO> HomeStatistics { get; internal set; }
        public List<PlayerShotsFODTO> GuestStatistics { get; internal set; }
    }
    public class ContentChangedEvent : PubSubEvent<ContentChangedEvent>
    {
    }
}
