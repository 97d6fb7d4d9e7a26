/*
 * Records a penalty shot: the side comes from the shooting team, plus the shooter id, the opposing
 * goalkeeper's id, whether the shot scored, and the base period and time.
 */
namespace RENTELIO.Statistics.SingleGame.Game.Store
{
    using RENTELIO.Base.Enums;
    using RENTELIO.Statistics.SingleGame.Game.Domain.Events;

    public class StorePenaltyShot : StoreBase
    {
        public override GameEnums.EventType EventType { get { return GameEnums.EventType.PenaltyShot; } }
        public int ShooterId { get; private set; }
        public int OpponentGKId { get; private set; }
        public bool Scored { get; private set; }
        /// <summary>
        /// OpponentGKId is a plain int read from the opposing goalkeeper with no null check, so the
        /// opposite side must have a goalkeeper when this record is built.
        /// </summary>
        public StorePenaltyShot(PenaltyShotFor pfs)
            : base(pfs, pfs.Team.IsHome ? GameEnums.HomeGuest.Home : GameEnums.HomeGuest.Guest)
        {
            this.ShooterId = pfs.Shooter.Id;
            this.OpponentGKId = pfs.Opposite.Goalkeeper.Id;
            this.Scored = pfs.Scored;
        }
    }
}
