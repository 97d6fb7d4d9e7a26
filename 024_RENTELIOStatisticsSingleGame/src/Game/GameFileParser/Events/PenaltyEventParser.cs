/*
 * Applies a penalty event to the game. The constructor checks that team, period and time are
 * present unless the event is a delete. Run either deletes the penalty or builds a new Penalty
 * event from the nested Penalty and Offence elements. It resolves the offence and type against the
 * game's penalty setup and checks each Minutes entry against the type's minute definitions. An
 * edit reuses the edited event's id and replaces the stored penalty only after the new one has
 * passed every check.
 */
using System.Xml.Linq;
using RENTELIO.Base.Extensions;
using RENTELIO.Base.Enums;
using RENTELIO.Statistics.SingleGame.Game.Domain;
using RENTELIO.Statistics.SingleGame.Game.Domain.Setup.Penalty;
using System.Linq;
using RENTELIO.Types.Infrastructure.Messages;
using EventsPenalty = RENTELIO.Statistics.SingleGame.Game.Domain.Events.Penalty;
using RENTELIO.Statistics.SingleGame.Game.Domain.Events;
using static RENTELIO.Base.Enums.GameEnums;

namespace RENTELIO.Statistics.SingleGame.Game.GameFileParser.Events
{
	internal class PenaltyEventParser : EventParserBase
	{
		public PenaltyEventParser(XElement element) : base(GameFileEvent.Penalty, element)
		{
			// A delete event carries only the id to remove, so team, period and time are required
			// only for adds and edits.
			if (!DeleteId.HasValue)
			{
				if (TeamId == null)
					throw new ValidationException("TeamId missing - Penalty");
				if (Period == null)
					throw new ValidationException("Period missing - Penalty");
				if (TimeInPeriod == null)
					throw new ValidationException("Time missing - Penalty");
			}
		}

		public override void Run(Domain.Game game)
		{
			// A delete removes the penalty from whichever team holds it and skips all element
			// parsing.
			if (DeleteId.HasValue)
			{
				deletePenalty(game, DeleteId.Value);
				return;
			}

			// An edit keeps the id of the event it replaces, so later edits or deletes of that id
			// still find the new penalty.
			int id = EditId.HasValue ? EditId.Value : Id;

			XElement penaltyelement = this.Element.Element("Penalty");
			if (penaltyelement == null)
				throw new ValidationException("PenaltyElement missing - Penalty");

			XElement offenceelement = penaltyelement.Element("Offence");
			if (offenceelement == null)
				throw new ValidationException("OffenceElement missing - Penalty");

			Team team = game.Helper.GetTeamById(TeamId.Value);
			int? penalizedplayerid = penaltyelement.ReadAIntNull("PlayerId");
			int? causedbyid = penaltyelement.ReadAIntNull("CausedById");
			string officalname = penaltyelement.ReadAStringNull("ChargeableOfficial");
			int? categoryid = penaltyelement.ReadAIntNull("CategoryId");

			int offenceid = offenceelement.ReadAInt("OffenceId");
			int typeid = offenceelement.ReadAInt("TypeId");

			// Offence and type ids must exist in the game's penalty setup; SingleOrDefault also
			// throws if an id appears more than once.
			Offence offence = game.Setup.PenaltyGroup.Offences.SingleOrDefault(x => x.Id == offenceid);
			if (offence == null)
			{
				throw new ValidationException("Wrong offenceid - Penalty");
			}

			var minuteselement = offenceelement.Elements("Minutes");

			Domain.Setup.Penalty.Type type = offence.Types.SingleOrDefault(x => x.Id == typeid);
			if (type == null)
			{
				throw new ValidationException("Wrong typeid - Penalty");
			}

			// Single throws when the player id is not on the penalized team's roster, so an
			// unknown PlayerId fails here rather than giving a null player.
			Player penalizedplayer = penalizedplayerid != null ? team.Players.Single(x => x.Id == penalizedplayerid.Value) : null;
			if (!type.IsTeam && penalizedplayer == null)
			{
				throw new ValidationException("PlayerId Missing - Penalty");
			}

			// A team penalty carries no player even if the element names one; instead it takes the
			// chargeable official below.
			if (type.IsTeam)
			{
				penalizedplayer = null;
			}

			EventsPenalty evt = new EventsPenalty(team, id, Period.Value, TimeInPeriod.Value, this.CreatedAt);
			evt.EditEventId = this.EditId;
			evt.IsaEventId = this.IsaEventId;
			evt.IsaRevisionId = this.IsaRevisionId;
			if (type.IsTeam)
			{
				evt.ChargeableOfficial = officalname;
			}
			evt.PenalizedPlayer = penalizedplayer;
			evt.Offence = offence;
			evt.Type = type;
			evt.CategoryId = categoryid;
			// The player who drew the penalty is looked up on the opposing team's roster.
			evt.CausedBy = causedbyid != null ? team.Opponent.Players.Single(x => x.Id == causedbyid.Value) : null;

			// The element must list exactly as many minute entries as the type defines. For
			// example, a type with two minute definitions needs two Minutes elements.
			if (minuteselement.Count() != type.Minutes.Count)
			{
				throw new ValidationException("Mismatch in number of Minutes - Penalty");
			}

			foreach (var m in minuteselement)
			{
				int sort = m.ReadAInt("Sort");
				int minid = m.ReadAInt("MinutesId");
				int? servedbyid =  m.ReadAIntNull("ServedBy");


				// Each entry must match a defined minute on both Sort and MinutesId.
				var minute = type.Minutes.SingleOrDefault(x => x.Sort == sort && x.Id == minid);
				if (minute == null)
				{
					throw new ValidationException("Minute not found - Penalty");
				}

				// Sort must be unique within the event, so two entries with Sort 1 fail on the
				// second.
				if (evt.Minutes.SingleOrDefault(x => x.Sort == sort)!=null)
				{
					throw new ValidationException("Miutes - Sort, same - Penalty ");
				}

				PenaltyMinute pm = new PenaltyMinute(sort, minute);
				pm.ServedBy = servedbyid != null ? team.Players.Single(x => x.Id == servedbyid.Value) : null;
				pm.Starttime = m.ReadAIntNull("StartTime");
				pm.Endtime = m.ReadAIntNull("EndTime");
				pm.Coincidential = m.ReadABoolNull("Coincidental") ?? false;

				evt.Minutes.Add(pm);
			}

			// The old penalty is removed only after the new one has been fully built, so a
			// validation failure above leaves the stored penalty unchanged.
			if (EditId.HasValue)
			{
				deletePenalty(game, EditId.Value);
			}

			team.Penalties.Add(evt);
		}

		/// <summary>
		/// The event id alone does not say which team holds the penalty, so deletion is tried on
		/// both teams.
		/// </summary>
		private void deletePenalty(Domain.Game game, int eventid)
		{
			game.HomeTeam.DeletePenalty(eventid);
			game.GuestTeam.DeletePenalty(eventid);
		}
	}
}
