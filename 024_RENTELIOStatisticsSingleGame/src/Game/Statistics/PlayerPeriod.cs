/*
 * A PlayerBase tagged with a period number; Player creates one for each game period, ordered by
 * number.
 */
using RENTELIO.Statistics.SingleGame.Game.Domain;

namespace RENTELIO.Statistics.SingleGame.Game.Statistics
{
    public class PlayerPeriod : PlayerBase
    {
        public int Period { get; private set; }

        public PlayerPeriod(int period, Domain.Player player) : base(player)
        {
            this.Period = period;
        }
    }
}
