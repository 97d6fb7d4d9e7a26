/*
 * A player entry inside a group event, built from XML against the group's team, with a back
 * reference to its group and an optional position.
 */
using System.Xml.Linq;
using RENTELIO.Base.Enums;
using RENTELIO.Base.Extensions;
using RENTELIO.Statistics.SingleGame.ToI.Domain.Events;

namespace RENTELIO.Statistics.SingleGame.ToI.Domain.Events
{
    public class GroupPlayer : ToIPlayerBase
    {
        public Group Group { get; internal set; }

        public PlayerEnums.Position? Position { get; internal set; }

        public GroupPlayer(Group ev, XElement e) : base(ev.Team, e)
        {
            Group = ev;

            // Position is nullable and may stay unset.
            Position = e.ReadAEnumNull<PlayerEnums.Position>("Position");
        }
    }
}
