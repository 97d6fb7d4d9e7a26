/*
 * Flattens either a penalty or an awarded goal into a penalty record keyed by a caller-supplied
 * penalty group id. The Penalty constructor copies the offence, the type, the penalized player and
 * each penalty minute entry. The GoalAgainst constructor records only the awarded-goal offence
 * from the game's penalty-group setup.
 */
namespace RENTELIO.Statistics.SingleGame.Game.Store
{
    using RENTELIO.Base.Enums;
    using RENTELIO.Statistics.SingleGame.Game.Domain.Events;
    using System.Collections.Generic;
    using System.Linq;

    public class StorePenalty : StoreBase
    {
        public override GameEnums.EventType EventType { get { return GameEnums.EventType.Penalty; } }
        public int PenaltyGroupId { get; private set; }
        public int OffenceId { get; private set; }
        public int? TypeId { get; private set; }
        public int? PlayerId { get; private set; }
        /// <summary>
        /// Never null after construction, because the GoalAgainst path sets an empty list.
        /// </summary>
        public List<StorePenaltyMinute> Minutes { get; private set; }

        public StorePenalty(int pengroupid, Penalty pen)
            : base(pen, pen.Team.IsHome ? GameEnums.HomeGuest.Home : GameEnums.HomeGuest.Guest)
        {
            this.PenaltyGroupId = pengroupid;
            this.OffenceId = pen.Offence.Id;
            this.TypeId = pen.Type.Id;
            // Null when the penalty has no penalized player.
            this.PlayerId = pen.PenalizedPlayer?.Id;
            // Each domain minute becomes one entry that keeps its Sort, the minute's id, the
            // coincidental flag and nullable start and end times.
            this.Minutes = pen.Minutes.Select(x => new StorePenaltyMinute() { MinutesId = x.Minute.Id, Sort = x.Sort, Coincidental = x.Coincidential, Start = x.Starttime, End = x.Endtime }).ToList();
        }
        public class StorePenaltyMinute
        {
            public int Sort { get; set; }
            public int MinutesId { get; set; }
            public bool Coincidental { get; set; }
            public int? Start { get; set; }
            public int? End { get; set; }
        }

        /// <summary>
        /// The side comes from ga.Team. TypeId and PlayerId stay null and Minutes is empty, so only
        /// the offence distinguishes this record.
        /// </summary>
        public StorePenalty(int pengroupid, GoalAgainst ga)
            : base(ga, ga.Team.IsHome ? GameEnums.HomeGuest.Home : GameEnums.HomeGuest.Guest)
        {
            this.PenaltyGroupId = pengroupid;
            this.OffenceId = ga.Game.Setup.PenaltyGroup.AwardedGoalOffence.Id;
            this.TypeId = null;
            this.PlayerId = null;
            this.Minutes = new List<StorePenaltyMinute>();
        }
    }
}
