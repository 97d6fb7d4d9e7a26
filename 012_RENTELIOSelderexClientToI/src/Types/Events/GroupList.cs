/*
 * A list of group players that can be looked up by position, plus a helper that builds one from
 * any sequence of players.
 */
using System.Collections.Generic;
using System.Linq;
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Client.ToI.Types.Player;

namespace RENTELIO.Selderex.Client.ToI.Types.Events
{
    public class GroupPlayerList : List<RENTELIO.Selderex.Client.ToI.Types.Player.GroupPlayer>
    {
        public GroupPlayerList()
        {
        }

        public GroupPlayer this[PlayerEnums.Position pos]
        {
            get
            {
                // Returns null when no player has the position. SingleOrDefault throws
                // InvalidOperationException when two or more players share it.
                return this.SingleOrDefault(x =>
                                x.Position == pos);
            }
        }
    }


    public static class GroupPlayerListExtensions
    {
        public static GroupPlayerList ToList(this IEnumerable<RENTELIO.Selderex.Client.ToI.Types.Player.GroupPlayer> plrs)
        {
            // Creates a new GroupPlayerList and copies the items in sequence order.
            GroupPlayerList gp = new GroupPlayerList();
            gp.AddRange(plrs);
            return gp;
        }
    }
}
