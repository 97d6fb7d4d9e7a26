/*
 * Opposing side of a zone entry, linked to ZoneEntryFor through Opposite. All four statistics
 * hooks are empty, so CalculateStatistics leaves every team and player counter unchanged.
 */
using System.Xml.Linq;
using RENTELIO.Statistics.SingleGame.FaceOff.Statistics;

namespace RENTELIO.Statistics.SingleGame.FaceOff.Domain.Events
{
    public class ZoneEntryAgainst: ZoneEntry
    {
        public ZoneEntryFor Opposite { get; set; }

        public ZoneEntryAgainst(Team team, XElement element) : base(team, element)
        {

        }

        protected override void ApplyTeamStat(Statistics.Team teamstat)
        {
        }

        protected override void ApplyTeamPeriodStatistics(TeamPeriod teamperiodstat)
        {
        }

        protected override void ApplyPlayerStatistics(Statistics.Player playerstat)
        {
        }

        protected override void ApplyPlayerPeriodStatistics(PlayerPeriod playerperiodstat)
        {
        }
    }
}
