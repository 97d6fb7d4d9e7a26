/*
 * Applies a penalty shot event as two linked records: a PenaltyShotFor on the shooting team and a
 * PenaltyShotAgainst on its opponent. Both records share the same id, period, time and scored
 * flag. The constructor requires team, period and time unless the event is a delete. Deletes and
 * edits remove the pair from both teams by id, and an edit adds the new pair afterwards.
 */
using System.Xml.Linq;
using RENTELIO.Base.Extensions;
using RENTELIO.Statistics.SingleGame.Game.Domain;
using System.Linq;
using RENTELIO.Types.Infrastructure.Messages;
using RENTELIO.Statistics.SingleGame.Game.Domain.Events;
using static RENTELIO.Base.Enums.GameEnums;

namespace RENTELIO.Statistics.SingleGame.Game.GameFileParser.Events
{
	internal class PenaltyShotEventParser : EventParserBase
	{
		public PenaltyShotEventParser(XElement element) : base(GameFileEvent.PenaltyShot, element)
		{
			if (!DeleteId.HasValue)
			{
				if (TeamId == null)
					throw new ValidationException("TeamId missing - PenaltyShot");
				if (Period == null)
					throw new ValidationException("Period missing - PenaltyShot");
				if (TimeInPeriod == null)
					throw new ValidationException("Time missing - PenaltyShot");
			}
		}

		public override void Run(Domain.Game game)
		{

			if (DeleteId.HasValue)
			{
				deletePenaltyshot(game, DeleteId.Value);
				return;
			}

			int id = EditId.HasValue ? EditId.Value : Id;

			XElement penaltyshotelement = this.Element.Element("PenaltyShot");
			if (penaltyshotelement == null)
				throw new ValidationException("PenaltyShotElement missing - PenaltyShot");


			int scorerid = penaltyshotelement.ReadAInt("ShooterId");
			int ogkid = penaltyshotelement.ReadAInt("OpponentGKId");
			// A missing Scored attribute counts as a miss.
			bool scored = penaltyshotelement.ReadABoolNull("Scored") ?? false;

			Team team = game.Helper.GetTeamById(TeamId.Value);

			PenaltyShotFor evt = new PenaltyShotFor(team, id, Period.Value, TimeInPeriod.Value, this.CreatedAt);
			evt.EditEventId = this.EditId;
			evt.IsaEventId = this.IsaEventId;
			evt.IsaRevisionId = IsaRevisionId;
			evt.Scored = scored;
			// The shooter must be on the shooting team and the goalkeeper on the opponent; Single
			// throws otherwise.
			evt.Shooter = team.Players.Single(x => x.Id == scorerid);

			//Opposit
			PenaltyShotAgainst fame = new PenaltyShotAgainst(team.Opponent, id, Period.Value, TimeInPeriod.Value, this.CreatedAt);
			// The mirrored record lets the opponent's statistics count the shot faced by its
			// goalkeeper.
			fame.IsaEventId = this.IsaEventId;
			fame.IsaRevisionId = this.IsaRevisionId;
			fame.EditEventId = this.EditId;
			fame.Scored = scored;
			fame.Goalkeeper = team.Opponent.Players.Single(x => x.Id == ogkid);
			
			//Link
			evt.Opposite = fame;
			// Each record points to the other, so either side can reach its counterpart.
			fame.Opposite = evt;

			// The old pair is removed just before the new pair is added, once all lookups have
			// succeeded.
			if (EditId.HasValue)
			{
				deletePenaltyshot(game, EditId.Value);
			}

			team.PenaltyShotFor.Add(evt);
			team.Opponent.PenaltyShotAgainst.Add(fame);
		}

		private void deletePenaltyshot(Domain.Game game, int eventid)
		{
			game.HomeTeam.DeletePenaltyShot(eventid);
			game.GuestTeam.DeletePenaltyShot(eventid);
		}
	}
}
