/*
 * Builds the statistics for one light game. Each domain team fills its own Team statistic through
 * ApplyStatistics. An index keyed by period number then pairs every domain period with the
 * matching period entry of each team. UpdateShotStore passes each team's for and against actions,
 * together with a game from the Game domain, into that team's shot store.
 */
using System.Collections.Generic;
using System.Linq;
namespace RENTELIO.Statistics.SingleGame.ShotsLight.Statistics
{
    public class PeriodStat
    {
        public Domain.Period Period { get; internal set; }
        public TeamPeriod Home { get; internal set; }

        public TeamPeriod Guest { get; internal set; }
    }

    public class PeriodStatList : Dictionary<int, PeriodStat>
    {

    }

    public class Game
    {
        public Team HomeStat
        {
            get;
            private set;
        }

        public Team GuestStat
        {
            get;
            private set;
        }

        public Domain.Game DomainGame { get; set; }

        public PeriodStatList PeriodStat
        {
            get; private set;
        }


        public Game(Domain.Game domaingame)
        {
            this.DomainGame = domaingame;

            this.HomeStat = new Team(domaingame.HomeTeam);
            this.GuestStat = new Team(domaingame.GuestTeam);
            // The teams apply their statistics before the period index is built from the team
            // statistics' PeriodStat lists.
            domaingame.HomeTeam.ApplyStatistics(this.HomeStat);
            domaingame.GuestTeam.ApplyStatistics(this.GuestStat);

            this.PeriodStat = new PeriodStatList();
            foreach (var period in domaingame.Periods)
            {
                // Add throws on a repeated period number, and Single throws when a team statistic
                // holds no entry or more than one entry for the period.
                this.PeriodStat.Add(period.Number, new PeriodStat()
                {
                    Period = period,
                    Home = this.HomeStat.PeriodStat.Single(x => x.Period == period),
                    Guest = this.GuestStat.PeriodStat.Single(x => x.Period == period)
                });
            }
        }

        /// <summary>
        /// Each team's store gets only that team's own for and against actions, so the two stores
        /// are filled independently.
        /// </summary>
        public void UpdateShotStore(RENTELIO.Statistics.SingleGame.Game.Domain.Game game)
        {
            this.HomeStat.ShotsStore.ApplyFor(game, this.DomainGame.HomeTeam.ActionsFor);
            this.HomeStat.ShotsStore.ApplyAgainst(game, this.DomainGame.HomeTeam.ActionsAgainst);
            this.GuestStat.ShotsStore.ApplyFor(game, this.DomainGame.GuestTeam.ActionsFor);
            this.GuestStat.ShotsStore.ApplyAgainst(game, this.DomainGame.GuestTeam.ActionsAgainst);
        }
    }
}
