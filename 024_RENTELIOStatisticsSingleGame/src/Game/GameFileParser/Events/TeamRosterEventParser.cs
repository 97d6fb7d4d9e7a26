/*
 * Applies a team's game-day roster from a TeamRoster element. It sets the jersey colour and each
 * listed player's line, position, starting flag and captain role. It also sets each listed
 * official's type for this game. The players and officials must already belong to the team.
 */
using RENTELIO.Base.Extensions;
using RENTELIO.Statistics.SingleGame.Game.Domain;
using System.Linq;
using System.Xml.Linq;
using static RENTELIO.Base.Enums.GameEnums;
using RENTELIO.Types.Infrastructure.Messages;
using RENTELIO.Base.Enums;
using static RENTELIO.Base.Enums.PlayerEnums;
using static RENTELIO.Base.Enums.TeamEnums;

namespace RENTELIO.Statistics.SingleGame.Game.GameFileParser.Events
{
	internal class TeamRosterEventParser : EventParserBase
	{
		public TeamRosterEventParser(XElement element) : base(GameFileEvent.TeamRoster, element)
		{
			if (TeamId == null)
				throw new ValidationException("TeamId missing - TeamRosterEvent");
		}
		
		public override void Run(Domain.Game game)
		{
			Team team = game.Helper.GetTeamById(TeamId.Value);
				
			var rosterelement = this.Element.Element("TeamRoster");
			// A missing JerseyColor keeps the current colour.
			team.JerseyColor = rosterelement.ReadAStringNull("JerseyColor") ?? team.JerseyColor;
			
			XElement rosterplayerelement = rosterelement.Element("PlayersInGame");
			// The players and officials sections are both optional; an absent section leaves those
			// entries untouched.
			if (rosterplayerelement != null)
			{
				foreach (var player in rosterplayerelement.Elements("PlayerInGame"))
				{
					int pid = player.ReadAInt("PlayerId");
					// Single throws if the player id is not on the team.
					var teamplayer = team.Players.Single(x => x.Id == pid);

					// Missing Line or Position attributes clear the values. PlayerEventParser's
					// jersey check treats only players with both set as on the roster.
					teamplayer.Line = player.ReadAEnumNull<Line>("Line");
					teamplayer.Position = player.ReadAEnumNull<Position>("Position");
					// A missing Starts attribute means the player does not start.
					teamplayer.Starting = player.ReadABoolNull("Starts") ?? false;
					teamplayer.Captain = player.ReadAEnumNull<CaptainType>("Captain");
				}
			}

			XElement teamofficialelement = rosterelement.Element("OfficialsInGame");
			if (teamofficialelement != null)
			{
				foreach (var official in teamofficialelement.Elements("OfficialInGame"))
				{
					int oid = official.ReadAInt("OfficialId");
					var teamofficial = team.Officials.Single(x => x.Id == oid);

					int? typeid = official.ReadAIntNull("TypeId");
					// The cast keeps any integer, whether or not it is a defined OfficialType
					// member, and a missing TypeId clears the type.
					teamofficial.TypeInGame = (TeamEnums.OfficialType?)typeid;
				}
			}
		}
	}
}
