/*
 * Prism events for connection status, game information, game time, standings, game selection,
 * settings and login. Each class is its own payload type. Several of them carry no data, so
 * publishing them is the whole signal.
 */
using Prism.Events;
using RENTELIO.Base.Enums;
using RENTELIO.Types.Enums;

namespace RENTELIO.Selderex.Client.Common.Events
{
    public class ConnectionStatusChangedEvent : PubSubEvent<ConnectionStatusChangedEvent>
    {
        public ConnectionEnums.ConnectionStatus Status { get; set; }
        public string Reason { get; set; }
    }

    public class GameInformationChangedEvent : PubSubEvent<GameInformationChangedEvent>
    {
        public GameInformationChangedEvent()
        {
            // WasEdited is false unless the publisher sets it; a bool already defaults to false,
            // so this line only makes that explicit.
            WasEdited = false;
        }

        public bool WasEdited { get; set; }
    }

    public class GameIsOfficialEvent : PubSubEvent<GameIsOfficialEvent>
    {
    }

    public class GameTimeChangedEvent : PubSubEvent<GameTimeChangedEvent>
    {
        /// <summary>
        /// Time in period and period number travel together, so a subscriber gets both from one
        /// event.
        /// </summary>
        public int TimeInPeriod { get; set; }
        public int PeriodNumber { get; set; }
    }

    public class GameStandingChangedEvent : PubSubEvent<GameStandingChangedEvent>
    {
    }

    public class GameSelectedEvent : PubSubEvent<GameSelectedEvent>
    {
        public string ShortInfo { get; set; }
        public string LongInfo { get; set; }
        /// <summary>
        /// Nullable, so a publisher may leave it unset.
        /// </summary>
        public GameEnums.HomeGuest? HomeGuest { get; set; }
    }

    public class SettingsChangedEvent : PubSubEvent<SettingsChangedEvent>
    {
    }

    public class UserMustEnterGameTimeEvent : PubSubEvent<UserMustEnterGameTimeEvent>
    {
    }

    public class UserLoggedInEvent : PubSubEvent<UserLoggedInEvent>
    {
        public string Username { get; set; }
        public string LoginName { get; set; }
        public int UserId { get; set; }
    }
}
