/*
 * Parses a player from an XML node through the shared ParseBase routine and returns the parsed
 * instance.
 */
using System.Xml.Linq;
using RENTELIO.Statistics.SingleGame.Common.Domain;

namespace RENTELIO.Statistics.SingleGame.FOLight.Domain
{
    internal static class PlayerExtensions
    {
        public static Player Parse(this Player player, XElement node)
        {
            player = player.ParseBase<Player, Team>(node);
            return player;
        }
    }
}
