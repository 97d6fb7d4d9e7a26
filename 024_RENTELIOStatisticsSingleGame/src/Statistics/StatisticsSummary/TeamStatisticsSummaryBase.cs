/*
 * Builds a team's running totals, holding one player summary per player. When built from a Team,
 * it creates a summary for each of the team's PlayerSummaries, merges each one in and adds the
 * team's games played. When built from an id alone, it starts empty. ApplyGameStatistics counts
 * one more game and merges the home or guest side of a game, as chosen by the subclass's IsHome.
 * Players not seen before get a summary first.
 */
namespace RENTELIO.Statistics.SingleGame.Statistics.StatisticsSummary
{
    using System.Collections.Generic;
    using System.Linq;
    using Game.Domain;
    using Game.Statistics;
    using Types.Infrastructure.Messages;

    internal abstract class TeamStatisticsSummaryBase : ITeamStatisticsSummary
    {
        private int _TeamId;
        protected abstract bool IsHome { get; }
        private SingleGame.Game.Domain.Team Team { get; set; }
        private PlayerStatisticsSummaryFactory PlayerFactory;

        public int TeamId
        {
            // A given Team's id takes precedence, so the setter only matters for summaries built
            // from an id.
            get { return Team != null ? Team.Id : _TeamId; }
            set { _TeamId = value; }
        }

        public List<IPlayerStatisticsSummary> PlayerStats { get; private set; }

        public TeamStatisticsSummaryBase(SingleGame.Game.Domain.Team team)
        {
            Team = team;
            PlayerFactory = new PlayerStatisticsSummaryFactory();
            PlayerStats = new List<IPlayerStatisticsSummary>();
            ApplyPlayers();
            ApplySummary();
        }

        public TeamStatisticsSummaryBase(int teamid)
        {
            TeamId = teamid;
            PlayerFactory = new PlayerStatisticsSummaryFactory();
            PlayerStats = new List<IPlayerStatisticsSummary>();
        }

        public int GP { get; private set; }

        internal void IncGP(int c = 1)
        {
            GP += c;
        }

        private void ApplySummary()
        {
        	IncGP(Team.Summary.GamesPlayed);
        }

        private void ApplyPlayers()
        {
            createPlayers(Team.PlayerSummaries.Select(x=>x as PlayerBase).ToList());
            foreach (var plr in Team.PlayerSummaries)
            {
                //this player must exist.
                //we map the stat into it.
                PlayerStats.SingleOrDefault(x => x.SummaryPlayer.Player.Id == plr.Player.Id)
                  .ApplyPlayerStats(plr);
            }
        }
        public void ApplyGameStatistics(IGameStatistics gamestats)
        {
            IncGP(1);
            if (IsHome)
            {
                ApplyTeamStatistics(gamestats.HomeStat);
                return;
            }

            ApplyTeamStatistics(gamestats.GuestStat);
        }

        private void createPlayers(List<PlayerBase> plrs)
        {
            var tempplrs = plrs.Where(x => !PlayerStats.Any(ps=>ps.SummaryPlayer.Player.Id == x.Player.Id)).ToList();
            if (tempplrs.Any())
            {
                tempplrs.ForEach(x => PlayerStats.Add(PlayerFactory.Create(x.Player)));
            }
        }
        private void ApplyTeamStatistics(ITeamStatistics stats)
        {
	        // The merged side must belong to this team; otherwise a MessageException is thrown.
	        if (TeamId != stats.Team.Id)
	        {
		        throw new MessageException("Invalid teamtype");
	        }
	        createPlayers(stats.PlayerStats.Select(x => x as PlayerBase).ToList());
	        // Every known player is visited, including those missing from this game. Their lookup
	        // returns null, which ApplyPlayerStats ignores. A player id listed twice in stats
	        // makes SingleOrDefault throw.
	        foreach (var pStat in PlayerStats)
	        {
		        var stat = stats.PlayerStats.SingleOrDefault(x => x.Player.Id == pStat.SummaryPlayer.Player.Id);
		        pStat.ApplyPlayerStats(stat);
	        }
        }
    }
}
