/*
 * Records one team's goalkeeper change and the goalie who comes in. It adds nothing to any
 * statistics or display list. PlayerHasEvent is true only when the given id belongs to that
 * goalie.
 */
using System;
using RENTELIO.Statistics.SingleGame.Game.Statistics;
using RENTELIO.Statistics.SingleGame.Game.Display;

namespace RENTELIO.Statistics.SingleGame.Game.Domain.Events
{
    public class GKSubstitution : EventBaseTeam
    {
        /// <summary>
        /// Stays null until set within the assembly. PlayerHasEvent then returns false, and
        /// GWS.CurrentGoalkeeper passes over substitutions without a goalie.
        /// </summary>
        public Player Goalie { get; internal set; }

        public GKSubstitution(Team team, int evid, int period, int time, DateTime? createdAt) : base(team, evid, period, time, GameFileEvent.GKSubst, createdAt) { }

        protected override void ApplyPlayerPeriodStatistics(PlayerPeriod playerperiodstat) { }

        protected override void ApplyPlayerStatistics(Statistics.Player playerstat) { }

        protected override void ApplyTeamPeriodStatistics(TeamPeriod teamperiodstat) { }

        protected override void ApplyTeamStatistics(Statistics.Team teamstat) { }

        public override void CreateDisplayEvents(DisplayEventList eventlist) { }

        internal bool PlayerHasEvent(int playerid)
        {
            if (this.Goalie != null && this.Goalie.Id == playerid)
                return true;
            return false;
        }
    }
}
