/*
 * Player model of this module. Parsing is delegated entirely to the common ParseBase, which fills
 * the player and returns it typed as this Player class.
 */
using System.Xml.Linq;
using RENTELIO.Statistics.SingleGame.Common.Domain;

namespace RENTELIO.Statistics.SingleGame.ShotsLight.Domain
{
    internal static class PlayerExtensions
    {
        public static Player Parse(this Player player, XElement node)
        {
            //Common
            player = Common.Domain.PlayerExtensions.ParseBase<Player, Team>(player, node);
            return player;
        }
    }

    public class Player : PlayerBase<Team>
    {
        public Player(Team team) : base(team)
        {
        }
    }
}
