/*
 * Reads an out-of-game record for one team player from event XML: the jersey, a type id, and
 * whether it is ended or affects game stoppage. The player and the type are looked up from the
 * team roster and the game setup on each read. The event reports its player through PlayerHasEvent
 * but adds nothing to statistics.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using RENTELIO.Base.Extensions;
using RENTELIO.Statistics.SingleGame.ToI.Helpers.Team;
using RENTELIO.Types.Infrastructure.Messages;
using RENTELIO.Statistics.SingleGame.ToI.Statistics;

namespace RENTELIO.Statistics.SingleGame.ToI.Domain.Events
{
    public class OutOfGame : EventBaseTeam
    {
        /// <summary>
        /// OutOfGame player. Exists in Team.Players
        /// </summary>
        public Player PlayerOrNull { get { return this.Team.Players.SingleOrDefault(x => x.Jerseynumber == this.Jersey); } }

        /// <summary>
        /// OutOfGame reason. Always existing
        /// </summary>
        public Setup.OutOfGameType Type { get { return this.Team.Game.Setup.OutOfGameTypes.Single(x => x.Id == this.TypeId); } }

        /// <summary>
        /// Jersey of OutOfGame player
        /// </summary>
        public int Jersey { get; private set; }

        public bool IsEnded { get; private set; }

        /// <summary>
        /// Type is game-Stoppage causing
        /// </summary>
        public bool GSAffecting { get; private set; }

        /// <summary>
        /// OutOfGameType Id
        /// </summary>
        public int TypeId { get; set; }

        /// <summary>
        /// Type is resolved on each read through TypeId with Single. An id missing from the setup's
        /// OutOfGameTypes, or present twice, throws when Type is read, not while constructing.
        /// </summary>
        public OutOfGame(Game g, XElement e) : base(g, e)
        {
            var el = e.Element("OutOfGame");
            if (el == null) { throw new ValidationException("Missing OutOfGame Element for OutOfGame Event"); }

            // Both flags are optional attributes and fall back to false when absent, while Jersey
            // and Type use the non-nullable readers.
            this.IsEnded = el.ReadABoolNull("IsEnded") ?? false;
            this.GSAffecting = el.ReadABoolNull("GSAffecting") ?? false;
            this.Jersey = el.ReadAInt("Jersey");
            this.TypeId = el.ReadAInt("Type");
        }

        /// <summary>
        /// This matches only the stored jersey. Unlike PlayerOrNull, it does not check that the
        /// team roster contains that player.
        /// </summary>
        internal override bool PlayerHasEvent(int playerjersey)
        {
            if (this.Jersey == playerjersey) { return true; }
            return false;
        }

        /// <summary>
        /// All four statistics hooks are empty, so this event changes no player or team totals.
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
