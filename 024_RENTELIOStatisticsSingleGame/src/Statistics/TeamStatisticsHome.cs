


/*
 * Home team statistics inheriting all base behaviour, differing from the guest variant only by a
 * true home flag.
 */
namespace RENTELIO.Statistics.SingleGame.Statistics
{
    internal class TeamStatisticsHome : TeamStatisticsBase, ITeamStatisticsHome
    {
        protected override bool IsHome => true;



        public TeamStatisticsHome(IGameStatistics stat, GameFileCollection files)
            : base(stat, files)
        {
        }







    }
}
