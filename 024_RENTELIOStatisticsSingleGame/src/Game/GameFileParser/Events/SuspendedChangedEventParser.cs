/*
 * Sets or clears the suspended flag of one player on the given team. The event must hold exactly
 * one Suspended element naming the player and the new value.
 */
using RENTELIO.Base.Extensions;
using RENTELIO.Statistics.SingleGame.Game.Domain;
using System.Linq;
using System.Xml.Linq;
using static RENTELIO.Base.Enums.GameEnums;
using RENTELIO.Types.Infrastructure.Messages;

namespace RENTELIO.Statistics.SingleGame.Game.GameFileParser.Events
{

    internal class SuspendedChangedEventParser : EventParserBase
    {
		public SuspendedChangedEventParser(XElement element) : base(GameFileEvent.Suspended, element)
		{
			if (TeamId == null)
				throw new ValidationException("TeamId missing - SuspendedEvent");
		}

		public override void Run(Domain.Game game)
		{
			Team team = game.Helper.GetTeamById(TeamId.Value);

			// More than one Suspended element, or none, is rejected before anything changes.
			if (this.Element.Elements("Suspended").Count() != 1)
				throw new ValidationException("Can only handle One Suspended per Event");

			int playerid = this.Element.Element("Suspended").ReadAInt("PlayerId");
			bool suspended = this.Element.Element("Suspended").ReadABool("Value");

			// The player must be on this team's roster; Single throws otherwise.
			Player player = team.Players.Single(x => x.Id == playerid);
			player.IsSuspended = suspended;
		}
    }
}
