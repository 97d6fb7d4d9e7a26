/*
 * Side of a zone entry that its team owns, linked to ZoneEntryAgainst through Opposite. Its
 * statistics hooks are empty, so it shows in lists but adds to no counter.
 */
using System.Xml.Linq;
using RENTELIO.Statistics.SingleGame.FaceOff.Statistics;

namespace RENTELIO.Statistics.SingleGame.FaceOff.Domain.Events
{
    public class ZoneEntryFor : ZoneEntry
    {
        public ZoneEntryAgainst Opposite { get; set; }

        public ZoneEntryFor(Team team, XElement element) : base(team, element)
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
