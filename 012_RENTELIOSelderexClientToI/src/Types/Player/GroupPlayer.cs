/*
 * Represents a player inside a group, with an optional position in that group.
 */
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Client.Common.CommonTypes;
using RENTELIO.Selderex.Client.Infrastructure.Base;

namespace RENTELIO.Selderex.Client.ToI.Types.Player
{
    public class GroupPlayer : ToIPlayer
    {
        public GroupPlayer(SelectedPlayer plr)
            : base(plr)
        {
        }

        public GroupPlayer(int jersey) : base(jersey)
        { }

        /// <summary>
        /// The position is null until it is set. ToPlayerElement requires a value.
        /// </summary>
        public PlayerEnums.Position? Position { get; set; }
    }
}
