using RENTELIO.Statistics.SingleGame.Game.Domain;

namespace RENTELIO.Statistics.SingleGame.Game.Statistics
{
    public class PlayerSummary : PlayerBase
    {
        public PlayerSummary(Domain.Player player) : base(player)
        {
            // Also adds goalkeeper stats when the default position is GK, keeping any the base
            // constructor made.
            if (this.GKStat == null && player.DefaultPosition == Base.Enums.PlayerEnums.Position.GK)
                this.GKStat = new Goalkeeper(this);
        }
    }
}
