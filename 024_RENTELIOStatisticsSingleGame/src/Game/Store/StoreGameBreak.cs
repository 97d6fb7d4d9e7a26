/*
 * Records a game break's id, resume time and optional team id on top of the base period and time,
 * with no home/guest side.
 */
namespace RENTELIO.Statistics.SingleGame.Game.Store
{
    using System;

    using RENTELIO.Base.Enums;
    using RENTELIO.Statistics.SingleGame.Game.Domain.Events;

    public class StoreGameBreak : StoreBase
    {
        public int GameBreakId { get; set; }
        public DateTime? ResumeAt { get; set; }
        public int? TeamId { get; set; }
        /// <summary>
        /// The side is passed as null, so any team association is kept only in TeamId.
        /// </summary>
        public StoreGameBreak(GameBreakEvent ev) : base(ev, null)
        {
            this.GameBreakId = ev.GameBreakId;
            this.ResumeAt = ev.ResumeAt;
            this.TeamId = ev.TeamId;
        }
        public override GameEnums.EventType EventType { get { return GameEnums.EventType.GameBreak; } }
    }
}
