/*
 * Side of an icing that counts as the team's own, linked to IcingAgainst through Opposite. Only
 * the team's period row changes, gaining one icing for. Player and whole-game totals stay
 * unchanged.
 */
using System.Xml.Linq;
using RENTELIO.Statistics.SingleGame.FaceOff.Statistics;

namespace RENTELIO.Statistics.SingleGame.FaceOff.Domain.Events
{
    public class IcingFor : Icing
    {

        public IcingAgainst Opposite { get; internal set; }

        public IcingFor(Team team, XElement e) : base(team, e)
        {

        }

        protected override void ApplyPlayerStatistics(Statistics.Player stat)
        {
        }

        protected override void ApplyPlayerPeriodStatistics(PlayerPeriod stat)
        {
        }


        protected override void ApplyTeamStat(Statistics.Team stat)
        {

        }

        protected override void ApplyTeamPeriodStatistics(TeamPeriod stat)
        {
            stat.IncIcingsFor();
        }
    }
}
