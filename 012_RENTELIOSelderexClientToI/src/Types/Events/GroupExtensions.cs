/*
 * Converts domain Group events into CustomGroup objects and serializes a CustomGroup to XML. The
 * domain players are translated one by one into a GroupPlayerList. The XML holds a Group element
 * with the group name and one Player child per group member.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using RENTELIO.Selderex.Client.Common.CommonTypes;
using RENTELIO.Selderex.Client.ToI.Contracts.DuringGame;
using RENTELIO.Selderex.Client.ToI.Types.Player;
using RENTELIO.Statistics.SingleGame.ToI.Domain.Events;
using Group = RENTELIO.Statistics.SingleGame.ToI.Domain.Events.Group;

namespace RENTELIO.Selderex.Client.ToI.Types.Events
{
    internal static class GroupExtensions
    {
        internal static CustomGroup Translate(this Group gp)
        {
            // Sets each field directly rather than through SetData. Name and Team go through their
            // notifying setters.
            var grp = new CustomGroup()
            {
                Id = gp.EventId,
                CreatedAt = gp.CreatedAt,
                Name = gp.Name,
                Period = gp.Period.Number,
                Team = gp.Team.Translate(),
                TimeInPeriod = gp.TimeInPeriod,
                Players = Translate(gp.Players)
            };

            return grp;
        }


        internal static XElement ToGroupElement(this CustomGroup ev)
        {
            // XAttribute requires a non-null value, so a group without a Name cannot be
            // serialized.
            XElement groupEvent = new XElement("Group", new XAttribute("Name", ev.Name));

            foreach (var plr in ev.Players)
            {
                // Each child comes from ToPlayerElement, which reads Position.Value. Every player
                // in the group must therefore have a position.
                groupEvent.Add(plr.ToPlayerElement());
            }

            return groupEvent;
        }

        internal static GroupPlayerList Translate(this List<Statistics.SingleGame.ToI.Domain.Events.GroupPlayer> list)
        {
            GroupPlayerList gl = new GroupPlayerList();

            // Keeps the domain list's order, so the client list matches the order of the domain
            // players.
            list.ForEach(x =>
            {
                gl.Add(x.Translate());
            });

            return gl;
        }
    }
}
