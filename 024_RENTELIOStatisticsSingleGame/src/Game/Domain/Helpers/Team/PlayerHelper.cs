using System.Linq;

namespace RENTELIO.Statistics.SingleGame.Game.Domain.Helpers.Team
{
    public class PlayerHelper : Base
    {
        internal PlayerHelper(Domain.Team team) : base(team)
        {
        }

        /// <summary>
        /// A player stays in play until a penalty that sends him out of the game (game misconduct
        /// or match penalty) is given at or before the given game time; without a game time every
        /// such penalty counts.
        /// </summary>
        public bool PlayerIsInPlay(int playerid, int? gametime)
        {
            return !Team.Penalties.Any(x => x.PenalizedPlayer != null && x.PenalizedPlayer.Id == playerid
                                            && (x.OutOfGame || x.HasMatchPenalty) && (!gametime.HasValue || x.TotalTime <= gametime.Value));
        }
    }
}
