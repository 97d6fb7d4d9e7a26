/*
 * Public way to create home or guest team summaries, either from a Team or from just a team id. A
 * Team-based summary starts with the team's player summaries and games played, while an id-based
 * one starts empty.
 */
namespace RENTELIO.Statistics.SingleGame.Statistics.StatisticsSummary
{
    using Game.Domain;

    public class TeamStatisticsSummaryFactory
    {
        public ITeamStatisticsSummaryHome CreateHome(Team team)
        {
            return new TeamStatisticsSummaryHome(team);
        }

        public ITeamStatisticsSummaryHome CreateHome(int teamid)
        {
            return new TeamStatisticsSummaryHome(teamid);
        }

        public ITeamStatisticsSummaryGuest CreateGuest(Team team)
        {
            return new TeamStatisticsSummaryGuest(team);
        }

        public ITeamStatisticsSummaryGuest CreateGuest(int teamid)
        {
            return new TeamStatisticsSummaryGuest(teamid);
        }
    }

    internal class TeamStatisticsSummaryHome : TeamStatisticsSummaryBase, ITeamStatisticsSummaryHome
    {
        /// <summary>
        /// The home and guest subclasses differ only in this value, which decides whether
        /// ApplyGameStatistics reads HomeStat or GuestStat.
        /// </summary>
        protected override bool IsHome
        {
            get { return true; }
        }

        public TeamStatisticsSummaryHome(Team team) : base(team)
        {
        }

        public TeamStatisticsSummaryHome(int teamid) : base(teamid)
        {
        }
    }

    internal class TeamStatisticsSummaryGuest : TeamStatisticsSummaryBase, ITeamStatisticsSummaryGuest
    {
        protected override bool IsHome
        {
            get { return false; }
        }

        public TeamStatisticsSummaryGuest(Team team) : base(team)
        {
        }

        public TeamStatisticsSummaryGuest(int teamid) : base(teamid)
        {
        }
    }
}
