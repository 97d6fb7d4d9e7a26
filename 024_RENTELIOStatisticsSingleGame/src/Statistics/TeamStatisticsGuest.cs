


/*
 * Guest team statistics that take all behaviour from the shared base, overriding only the home
 * flag as false.
 */
namespace RENTELIO.Statistics.SingleGame.Statistics
{
    internal class TeamStatisticsGuest : TeamStatisticsBase, ITeamStatisticsGuest
    {
        protected override bool IsHome => false;





        public TeamStatisticsGuest(IGameStatistics stat, GameFileCollection files)
            : base(stat, files)
        {
        }







    }
}
