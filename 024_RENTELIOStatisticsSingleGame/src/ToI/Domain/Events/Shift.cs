/*
 * Reads a line change for one team from event XML: whether the game clock was running, and the
 * players going in and out. Each player can carry an optional position and the jersey it replaces.
 * ShiftPlayer adds these to the jersey read by its base and keeps a link back to its Shift,
 * through which it reaches the team roster. The shift reports every player in or out through
 * PlayerHasEvent but contributes nothing to statistics.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using RENTELIO.Base.Enums;
using RENTELIO.Base.Extensions;
using RENTELIO.Statistics.SingleGame.ToI.Helpers.Team;
using RENTELIO.Types.Infrastructure.Messages;
using RENTELIO.Statistics.SingleGame.ToI.Statistics;

namespace RENTELIO.Statistics.SingleGame.ToI.Domain.Events
{
    /// <summary>
    /// Shift of players in and out.
    /// </summary>
    public class ShiftPlayer : ToIPlayerBase
    {
        /// <summary>
        /// Get the parent shift
        /// </summary>
        public Shift Shift { get; private set; }

        /// <summary>
        /// Position of player. Default NULL.
        /// </summary>
        public PlayerEnums.Position? Position { get; internal set; }

        /// <summary>
        /// Jersey of the replaced player. Default NULL.
        /// </summary>
        public int? ReplacesJersey { get; internal set; }

        /// <summary>
        /// Get the player the current one replaces on. Else default NULL.
        /// </summary>
        public Player ReplacesOrNull { get { return this.Shift.Team.Players.SingleOrDefault(x => x.Jerseynumber == this.ReplacesJersey); } }

        /// <summary>
        /// shift.Team is read while the Shift is still inside its own constructor, after its base
        /// constructor has run.
        /// </summary>
        public ShiftPlayer(Shift shift, XElement e) : base(shift.Team, e)
        {
            this.Shift = shift;
            // Replaces and Position are optional attributes, and absent ones leave these
            // properties null.
            this.ReplacesJersey = e.ReadAIntNull("Replaces");
            this.Position = e.ReadAEnumNull<PlayerEnums.Position>("Position");
        }
    }

    public class Shift : EventBaseTeam
    {
        public bool ClockRunning { get; private set; }
        public List<ShiftPlayer> PlayersIn { get; private set; }
        public List<ShiftPlayer> PlayersOut { get; private set; }

        public Shift(Game g, XElement e) : base(g, e)
        {
            // The Clock element is required; without it, the shift is rejected with a
            // ValidationException.
            var el = e.Element("Clock");
            if (el == null) { throw new ValidationException("Missing Clock Element for Shift Event"); }

            // A Clock element without IsRunning counts as a stopped clock, so the displayed shift
            // sorts after a stopped clock event.
            this.ClockRunning = el.ReadABoolNull("IsRunning") ?? false;
            // Players are found with Descendants from the event element, so In and Out may sit at
            // any depth. A shift with neither element gets empty lists, not null.
            this.PlayersIn = e.Descendants("In").Descendants("Player").Select(x => new ShiftPlayer(this, x)).ToList();
            this.PlayersOut = e.Descendants("Out").Descendants("Player").Select(x => new ShiftPlayer(this, x)).ToList();
        }

        /// <summary>
        /// A jersey counts as involved whether it went in or out. ReplacesJersey is not checked.
        /// </summary>
        internal override bool PlayerHasEvent(int playerjersey)
        {
            if (this.PlayersIn.Any(x => x.PlayerJersey == playerjersey)) { return true; }
            if (this.PlayersOut.Any(x => x.PlayerJersey == playerjersey)) { return true; }
            return false;
        }

        /// <summary>
        /// All four statistics hooks are empty, so shifts change no totals.
        /// </summary>
        protected override void ApplyPlayerStatistics(Statistics.Player stat)
        {
        }

        protected override void ApplyPlayerPeriodStatistics(PlayerPeriod stat)
        {
        }

        protected override void ApplyTeamStat(Statistics.Team stat)
        {
        }

        protected override void ApplyTeamPeriodStatistics(TeamPeriod stat)
        {
        }
    }
}
