/*
 * Writes group players as XML and builds client GroupPlayer objects from domain ones.
 */
using System.Xml.Linq;
using RENTELIO.Selderex.Client.Common.CommonTypes;
using RENTELIO.Statistics.SingleGame.ToI.Domain.Events;

namespace RENTELIO.Selderex.Client.ToI.Types.Player
{
    internal static class GroupPlayerExtensions
    {
        internal static XElement ToPlayerElement(this RENTELIO.Selderex.Client.ToI.Types.Player.GroupPlayer gp)
        {
            // Jersey comes from JerseyDisplay, which prefers the linked player's display value.
            // Position.Value throws InvalidOperationException when no position is set.
            return new XElement("Player",
                        new XAttribute("Jersey", gp.JerseyDisplay),
                        new XAttribute("Position", gp.Position.Value));
        }

        internal static RENTELIO.Selderex.Client.ToI.Types.Player.GroupPlayer Translate(this RENTELIO.Statistics.SingleGame.ToI.Domain.Events.GroupPlayer gp)
        {
            // The constructor gets a translated player, or null when the domain has none. The
            // initializer then runs after the constructor, so PlayerJersey replaces any jersey
            // taken from that player.
            return new GroupPlayer((gp.PlayerOrNull != null) ? gp.PlayerOrNull.Translate() : null)
            {
                Jersey = gp.PlayerJersey,
                Position = gp.Position
            };
        }
    }
}
