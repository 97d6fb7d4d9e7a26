/*
 * Lets code outside this assembly create the internal PlayerStatisticsSummary through its
 * interface.
 */
namespace RENTELIO.Statistics.SingleGame.Statistics.StatisticsSummary
{
    using Game.Domain;

    public class PlayerStatisticsSummaryFactory
    {
        public IPlayerStatisticsSummary Create(Player player)
        {
            return new PlayerStatisticsSummary(player);
        }
    }
}
