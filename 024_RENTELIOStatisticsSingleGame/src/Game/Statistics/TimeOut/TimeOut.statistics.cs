/*
 * Counts one team's timeouts in a table keyed by before/after and by the team's standing, and also
 * keeps per-timeout goal totals and outcome counts. The indexer maps the enum pair onto the table,
 * the named properties read fixed cells, and Apply adds every counter of another instance into
 * this one. The Team field records which side the counts belong to.
 */
using System;
using RENTELIO.Base.Enums;

namespace RENTELIO.Statistics.SingleGame.Game.Statistics.TimeOut
{
    public partial class TeamTimeOutOutcome
    {
        /// <summary>
        /// Rows are indexed by the timing type's id and columns by the standing type's id plus one,
        /// so the column index is shifted by one from the id.
        /// </summary>
        public int[,] TimeOutTypes;
        
        public enum TimeoutTimeType
        {
            Before = 1,
            After = 2
        }

        public GameEnums.HomeGuest Team;

        public TeamTimeOutOutcome(GameEnums.HomeGuest t)
        {
            // Sized from the highest ids: the row count comes from After, and the column count is
            // Trailing's id plus two to make room for the shifted columns.
            TimeOutTypes = new int[TimeoutTimeType.After.ToId() + 1, GameEnums.TeamStandingType.Trailing.ToId() + 2];
            this.Team = t;
            TotalCalled = 0;
        }

        /// <summary>
        /// Reads and writes one cell, adding 1 to the standing id so it matches the column layout
        /// allocated in the constructor.
        /// </summary>
        public int this[TimeoutTimeType t, GameEnums.TeamStandingType type]
        {
            get { return TimeOutTypes[t.ToId(), type.ToId() + 1]; }
            set { TimeOutTypes[t.ToId(), type.ToId() + 1] = value; }
        }

        /// <summary>
        /// These outcome counts are plain settable totals; Apply sums them, but nothing in this
        /// class sets them.
        /// </summary>
        public int TotalCalled { get; set; }
        public int Improven { get; set; }
        public int NoImpact { get; set; }
        public int Worsen { get; set; }

        /// <summary>
        /// These goal totals go through an indexer that takes a bool rather than a standing type.
        /// </summary>
        public int BeforeGoalsFor => this[TimeoutTimeType.Before, true];
        public int BeforeGoalsAgainst => this[TimeoutTimeType.Before, false];

        public int BeforeLeading => this[TimeoutTimeType.Before, GameEnums.TeamStandingType.Leading];
        public int BeforeTied => this[TimeoutTimeType.Before, GameEnums.TeamStandingType.Tied];
        public int BeforeTrailing => this[TimeoutTimeType.Before, GameEnums.TeamStandingType.Trailing];

        public int AfterLeading => this[TimeoutTimeType.After, GameEnums.TeamStandingType.Leading];
        public int AfterTied => this[TimeoutTimeType.After, GameEnums.TeamStandingType.Tied];
        public int AfterTrailing => this[TimeoutTimeType.After, GameEnums.TeamStandingType.Trailing];
        public int AfterGoalsFor => this[TimeoutTimeType.After, true];
        public int AfterGoalsAgainst => this[TimeoutTimeType.After, false];

        /// <summary>
        /// A null argument leaves this instance unchanged. Every table cell read through the
        /// properties is added cell by cell; for example, 2 Before/Leading timeouts here and 3 in
        /// the argument leave 5 here.
        /// </summary>
        public void Apply(TeamTimeOutOutcome t)
        {
            if (t == null)
                return;
            this[TimeoutTimeType.Before, GameEnums.TeamStandingType.Leading] = this[TimeoutTimeType.Before, GameEnums.TeamStandingType.Leading] + t[TimeoutTimeType.Before, GameEnums.TeamStandingType.Leading];
            this[TimeoutTimeType.Before, GameEnums.TeamStandingType.Tied] = this[TimeoutTimeType.Before, GameEnums.TeamStandingType.Tied] + t[TimeoutTimeType.Before, GameEnums.TeamStandingType.Tied];
            this[TimeoutTimeType.Before, GameEnums.TeamStandingType.Trailing] = this[TimeoutTimeType.Before, GameEnums.TeamStandingType.Trailing] + t[TimeoutTimeType.Before, GameEnums.TeamStandingType.Trailing];
            this[TimeoutTimeType.After, GameEnums.TeamStandingType.Leading] = this[TimeoutTimeType.After, GameEnums.TeamStandingType.Leading] + t[TimeoutTimeType.After, GameEnums.TeamStandingType.Leading];
            this[TimeoutTimeType.After, GameEnums.TeamStandingType.Tied] = this[TimeoutTimeType.After, GameEnums.TeamStandingType.Tied] + t[TimeoutTimeType.After, GameEnums.TeamStandingType.Tied];
            this[TimeoutTimeType.After, GameEnums.TeamStandingType.Trailing] = this[TimeoutTimeType.After, GameEnums.TeamStandingType.Trailing] + t[TimeoutTimeType.After, GameEnums.TeamStandingType.Trailing];

            // These four goal totals are added to the existing values as well.
            this[TimeoutTimeType.Before, true] = this[TimeoutTimeType.Before, true] + t[TimeoutTimeType.Before, true];
            this[TimeoutTimeType.Before, false] = this[TimeoutTimeType.Before, false] + t[TimeoutTimeType.Before, false];
            this[TimeoutTimeType.After, false] = this[TimeoutTimeType.After, false] + t[TimeoutTimeType.After, false];
            this[TimeoutTimeType.After, true] = this[TimeoutTimeType.After, true] + t[TimeoutTimeType.After, true];

            // The totals and outcome counts are added as well, so merging per-game instances gives
            // combined counts.
            this.TotalCalled += t.TotalCalled;
            this.Improven += t.Improven;
            this.NoImpact += t.NoImpact;
            this.Worsen += t.Worsen;
        }
    }
}
