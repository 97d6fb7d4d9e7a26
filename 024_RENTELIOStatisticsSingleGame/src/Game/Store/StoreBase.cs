/*
 * Base for flattened event records. It copies the period number and time in period from a domain
 * event, takes the home/guest side from the subclass constructor, and leaves EventType for each
 * subclass to supply.
 */
namespace RENTELIO.Statistics.SingleGame.Game.Store
{
    using RENTELIO.Base.Enums;
    using RENTELIO.Statistics.SingleGame.Game.Domain.Events;

    public abstract class StoreBase
    {
        public int PeriodNumber { get; private set; }
        public int TimeInPeriod { get; private set; }
        /// <summary>
        /// Null when the subclass passes no side, as StoreGameBreak does.
        /// </summary>
        public GameEnums.HomeGuest? HomeOrGuest { get; private set; }

        public abstract GameEnums.EventType EventType { get; }

        public StoreBase(EventBase ev, GameEnums.HomeGuest? homeorguest)
        {
            PeriodNumber = ev.PeriodNumber;
            TimeInPeriod = ev.TimeInPeriod;
            HomeOrGuest = homeorguest;
        }
    }
}
