/*
 * Holds the domain player shared by game-level and period-level face-off statistics, set once in
 * the constructor.
 */
using RENTELIO.Statistics.SingleGame.FaceOff.Domain;

namespace RENTELIO.Statistics.SingleGame.FaceOff.Statistics
{
    public class PlayerBase
    {
        public Domain.Player Player { get; private set; }
        public PlayerBase(Domain.Player player)
            : base()
        {
            this.Player = player;
        }
    }
}
