/*
 * Records a timeout with only the base period, the time and the side taken from whether the
 * calling team is home.
 */
namespace RENTELIO.Statistics.SingleGame.Game.Store
{
    using RENTELIO.Base.Enums;
    using RENTELIO.Statistics.SingleGame.Game.Domain.Events;

    public class StoreTimeout : StoreBase
    {
        public override GameEnums.EventType EventType { get { return GameEnums.EventType.TimeOut; } }
        public StoreTimeout(Timeout to) : base(to, to.Team.IsHome ? GameEnums.HomeGuest.Home : GameEnums.HomeGuest.Guest) { }
    }
}
