/*
 * Bundles a team with three statistics objects, all built empty in the constructor for the team's
 * home or guest side.
 */
using RENTELIO.Base.Enums;
using RENTELIO.Statistics.SingleGame.FaceOff.Domain;

namespace RENTELIO.Statistics.SingleGame.FaceOff.Statistics
{
    public class TeamBase
    { 
        public Domain.Team Team { get; private set; }
        public PossessionSummary PossessionSummary { get; private set; } 
        public PossessionEffiency PossessionEffiency { get; private set; }
        public ZoneEntryStats ZoneEntryStats { get; private set; }

        /// <summary>
        /// Reads team.TeamType and team.Game.Setup, so a null team, game or setup throws
        /// NullReferenceException here.
        /// </summary>
        public TeamBase(Domain.Team team)
        {
            this.Team = team;
            this.PossessionSummary = new PossessionSummary(team.TeamType);
            this.PossessionEffiency = new PossessionEffiency(team.TeamType);
            this.ZoneEntryStats = new ZoneEntryStats(team.TeamType, team.Game.Setup.HasZoneEntryTypes);

        }
    }
}
