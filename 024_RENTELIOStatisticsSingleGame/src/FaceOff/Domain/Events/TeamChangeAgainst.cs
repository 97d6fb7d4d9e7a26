/*
 * Opposing side of a team change, linked to TeamChangeFor through Opposite. All four statistics
 * hooks are empty, so CalculateStatistics changes no counter for this event.
 */
using System.Xml.Linq;
using RENTELIO.Statistics.SingleGame.FaceOff.Statistics;

namespace RENTELIO.Statistics.SingleGame.FaceOff.Domain.Events
{
    public class TeamChangeAgainst : TeamChange
    {
        public TeamChangeFor Opposite { get; internal set; }

        public TeamChangeAgainst(Team team, XElement e) : base(team, e)
        {
        }

        protected override void ApplyTeamStat(Statistics.Team stat)
        {
        }

        protected override void ApplyTeamPeriodStatistics(TeamPeriod stat)
        {
        }

        protected override void ApplyPlayerStatistics(Statistics.Player stat)
        {
        }

        protected override void ApplyPlayerPeriodStatistics(PlayerPeriod stat)
        {
        }
    }
}
