/*
 * Prism pub-sub event whose payload is itself: a period number, a time within that period and an
 * optional event type.
 */
namespace RENTELIO.Selderex.Gui.Game.DuringGame.Events
{
    using RENTELIO.Base.Enums;

    using Prism.Events;

    public class GameTimeSetEvent : PubSubEvent<GameTimeSetEvent>
    {
        public int PeriodNo { get; set; }

        public int TimeInPeriod { get; set; }

        public GameEnums.EventType? EvType { get; set; }

        public GameTimeSetEvent() { }
    }
}
