/*
 * A player of a face-off team; all behaviour comes from PlayerBase.
 */
using RENTELIO.Statistics.SingleGame.Common.Domain;

namespace RENTELIO.Statistics.SingleGame.FOLight.Domain
{
    public class Player : PlayerBase<Team>
    {
        public Player(Team team) : base(team)
        {

        }
    }
}
