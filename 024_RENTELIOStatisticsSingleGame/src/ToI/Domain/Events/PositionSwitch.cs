/*
 * Reads a swap of two on-ice positions for a team from event XML. The event changes no statistics
 * and no player counts as having it.
 */
using System.Xml.Linq;
using RENTELIO.Base.Enums;
using RENTELIO.Base.Extensions;
using RENTELIO.Statistics.SingleGame.ToI.Statistics;

namespace RENTELIO.Statistics.SingleGame.ToI.Domain.Events
{
    /// <summary>
    /// Hint: Swap of position on ice
    ///       No swap of players!
    /// </summary>
    public class PositionSwitch : EventBaseTeam
    {
        public PlayerEnums.Position Position1 { get; internal set; }

        public PlayerEnums.Position Position2 { get; internal set; }

        public PositionSwitch(Game g, XElement element) : base(g, element)
        {
            var el = element.Element("PositionSwitch");
            // Both positions are parsed as PlayerEnums.Position. The display layer later maps each
            // one back to the player holding it on ice.
            this.Position1 = el.ReadAEnum<PlayerEnums.Position>("Position1");
            this.Position2 = el.ReadAEnum<PlayerEnums.Position>("Position2");
        }

        internal override bool PlayerHasEvent(int playerid)
        {
            // Because this always returns false, a position switch never appears among a player's
            // events.
            return false; //do not take players into account
        }

        #region statistics
        /// <summary>
        /// All four statistics hooks are empty, so team and player totals are unaffected.
        /// </summary>
        protected override void ApplyTeamStat(Statistics.Team teamstat)
        {
        }

        protected override void ApplyTeamPeriodStatistics(TeamPeriod teamperiodstat)
        {
        }

        protected override void ApplyPlayerStatistics(Statistics.Player playerstat)
        {
        }

        protected override void ApplyPlayerPeriodStatistics(PlayerPeriod playerperiodstat)
        {
        }
        #endregion
    }
}
