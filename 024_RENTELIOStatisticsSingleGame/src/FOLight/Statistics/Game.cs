using System.Linq;
using System.Text;
using RENTELIO.Statistics.SingleGame.FOLight.Domain;

namespace RENTELIO.Statistics.SingleGame.FOLight.Statistics
{
    /// <summary>
    /// The game
    /// </summary>
    public class Game
    {
        /// <summary>
        /// Gets the DomainGame
        /// </summary>
        public Domain.Game DomainGame { get; private set; }

        /// <summary>
        /// Gets the HomeStats
        /// </summary>
        public Team HomeStats { get; private set; }

        /// <summary>
        /// Gets the GuestStats
        /// </summary>
        public Team GuestStats { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="Game"/> class.
        /// </summary>
        /// <param name="game">The game<see cref="Domain.Game"/></param>
        public Game(Domain.Game game)
        {
            // Statistics are filled in as soon as the object is built, so a game that changes
            // later needs a new instance.
            this.DomainGame = game;

            HomeStats = new Team(DomainGame.HomeTeam);
            GuestStats = new Team(DomainGame.GuestTeam);

            DomainGame.HomeTeam.ApplyStatistics(HomeStats);
            DomainGame.GuestTeam.ApplyStatistics(GuestStats);
        }

        /// <summary>
        /// Gets the PeriodResultDisplay
        /// </summary>
        public string PeriodResultDisplay
        {
            get
            {
                var first = true;
                var sb = new StringBuilder();
                // One "home-guest" pair of faceoffs won per period in period order, e.g. "5-3,
                // 4-6, 2-2".
                foreach (var period in DomainGame.Periods.OrderBy(x => x.Number))
                {
                    // A team without a row for the period shows "-" in that place.
                    var hp = HomeStats.PeriodStat.SingleOrDefault(x => x.Period.Number == period.Number);
                    var gp = GuestStats.PeriodStat.SingleOrDefault(x => x.Period.Number == period.Number);
                    if (first)
                        first = false;
                    else
                        sb.Append(", ");
                    sb.AppendFormat("{0}-{1}", hp == null ? "-" : hp.TotalFO.Won.ToString(), gp == null ? "-" : gp.TotalFO.Won.ToString());
                }
                return sb.ToString();
            }
        }
    }
}
