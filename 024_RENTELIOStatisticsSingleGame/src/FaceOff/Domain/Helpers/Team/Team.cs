/*
 * Answers per-team questions about a game: which zone the team attacks in a period, whether a
 * period or player appears in the team's event lists, and who holds possession. Possession is
 * judged from the latest team-change events logged by each side. Helper creates the event and
 * possession helpers on the same team, and all of them reach it through the protected Team
 * property of Base.
 */
using System;
using System.Linq;
using RENTELIO.Base.Enums;
using RENTELIO.Base.Extensions;

namespace RENTELIO.Statistics.SingleGame.FaceOff.Domain.Helpers.Team
{
	public class Base
	{
		protected Domain.Team Team { get; private set; }

		protected Base(Domain.Team team)
		{
			Team = team;
		}
	}

	public class Helper : Base
	{
		public Event Event { get; private set; }
		public PossessionHelper Possession { get; private set; }

		internal Helper(Domain.Team team)
			: base(team)
		{
			Event = new Event(team);
			Possession = new PossessionHelper(team);
		}

		public GameEnums.Zone GetOffensiveZone(Period p)
		{
			// The home team reads HomeSide and the guest team reads GuestSide; Left gives OZ and
			// any other side gives DZ. For example, a home team with HomeSide Left gets OZ.
			return (Team.IsHome ? p.HomeSide : p.GuestSide) == TeamEnums.Side.Left ? GameEnums.Zone.OZ : GameEnums.Zone.DZ;
		}

		public GameEnums.Zone GetOffensiveZone(int periodNumber)
		{
			var period = Team.Game.Periods.SingleOrDefault(x => x.Number == periodNumber);
			if (period == null)
			{
				// An unknown period number yields Zone.None instead of throwing; two periods with
				// the same number still make SingleOrDefault throw.
				return GameEnums.Zone.None;
			}
			return (Team.IsHome ? period.HomeSide : period.GuestSide) == TeamEnums.Side.Left ? GameEnums.Zone.OZ : GameEnums.Zone.DZ;
		}
	}

	public class Event : Base
	{
		internal Event(Domain.Team team)
			: base(team)
		{
		}

		internal bool PeriodHasEvents(int periodnumber)
		{
			// Only this team's For lists are checked; the game-level check asks both teams, so
			// each team answers for its own entries.
			return
			   Team.FaceOffsFor.Any(x => x.PeriodNumber == periodnumber)
			   || Team.IcingsFor.Any(x => x.PeriodNumber == periodnumber)
			   || Team.TeamChangesFor.Any(x => x.PeriodNumber == periodnumber);
		}

		internal bool PlayerHasEvents(int playerjersey)
		{
			if (Team.FaceOffsFor.Any(x => x.PlayerHasEvent(playerjersey)))
			{
				return true;
			}

			if (Team.FaceOffsAgainst.Any(x => x.PlayerHasEvent(playerjersey)))
			{
				return true;
			}

			if (Team.IcingsFor.Any(x => x.PlayerHasEvent(playerjersey)))
			{
				return true;
			}

			if (Team.IcingsAgainst.Any(x => x.PlayerHasEvent(playerjersey)))
			{
				return true;
			}

			if (Team.TeamChangesFor.Any(x => x.PlayerHasEvent(playerjersey)))
			{
				return true;
			}

			if (Team.TeamChangesAgainst.Any(x => x.PlayerHasEvent(playerjersey)))
			{
				return true;
			}

			return false;
		}

	}

	public class PossessionHelper : Base
	{
		/// <summary>
		/// Each side's latest change is picked by period, then time in period, then CreatedAt, and
		/// the two sides are compared in that same order, with an exact tie going to this team.
		/// Example: For in period 2 at 100 versus Against in period 1 at 900 gives true, because
		/// period 2 wins.
		/// </summary>
		public bool HasPossession
		{
			get
			{
				var lastTeamChangeFor = Team.TeamChangesFor
					.OrderByDescending(x => x.PeriodNumber)
					.ThenByDescending(x => x.TimeInPeriod)
					.ThenByDescending(x => x.CreatedAt)
					.FirstOrDefault();

				var lastTeamChangeAgainst = Team.TeamChangesAgainst
					.OrderByDescending(x => x.PeriodNumber)
					.ThenByDescending(x => x.TimeInPeriod)
					.ThenByDescending(x => x.CreatedAt)
					.FirstOrDefault();

				// Without any change for this team it has no possession, even when neither side
				// has any.
				if (lastTeamChangeFor == null) return false;

				if (lastTeamChangeAgainst == null) return true;

				if (lastTeamChangeFor.PeriodNumber != lastTeamChangeAgainst.PeriodNumber) return lastTeamChangeFor.PeriodNumber > lastTeamChangeAgainst.PeriodNumber;

				if (lastTeamChangeFor.TimeInPeriod != lastTeamChangeAgainst.TimeInPeriod) return lastTeamChangeFor.TimeInPeriod > lastTeamChangeAgainst.TimeInPeriod;

				return lastTeamChangeFor.CreatedAt >= lastTeamChangeAgainst.CreatedAt;
			}
		}
		public bool HasPossessionAtTime(int timeinperiod, int periodno)
		{
			// Only changes in the asked period at or before the asked time count, so possession
			// from an earlier period does not carry over.
			var lastTeamChangeFor = Team.TeamChangesFor
				.Where(x => x.PeriodNumber == periodno)
				.Where(x => x.TimeInPeriod <= timeinperiod)
				.OrderByDescending(x => x.PeriodNumber)
				.ThenByDescending(x => x.TimeInPeriod)
				.ThenByDescending(x => x.CreatedAt)
				.FirstOrDefault();

			if (lastTeamChangeFor == null) return false;

			var lastTeamChangeAgainst = Team.TeamChangesAgainst
				.Where(x => x.PeriodNumber == periodno)
				.Where(x => x.TimeInPeriod <= timeinperiod)
				.OrderByDescending(x => x.PeriodNumber)
				.ThenByDescending(x => x.TimeInPeriod)
				.ThenByDescending(x => x.CreatedAt)
				.FirstOrDefault();

			if (lastTeamChangeAgainst == null) return true;

			if (lastTeamChangeFor.TimeInPeriod != lastTeamChangeAgainst.TimeInPeriod) return lastTeamChangeFor.TimeInPeriod > lastTeamChangeAgainst.TimeInPeriod;

			return lastTeamChangeFor.CreatedAt >= lastTeamChangeAgainst.CreatedAt;
		}

		/// <summary>
		/// Takes this team's and the opponent's latest changes in the period at or before the asked
		/// time. Example at 600: For at 300 and Against at 500 show the span 300 - 500. With no
		/// Against, the span ends at 600. Without a For, the result is empty.
		/// </summary>
		public string GetClosestIntervallTo(int period, int timeinperiod)
		{

			var lastTeamChangeForInCurrentPeriod = Team.TeamChangesFor
				.Where(x => x.PeriodNumber == period)
				.OrderByDescending(x => x.TimeInPeriod)
				.ThenByDescending(x => x.CreatedAt);

			var lastTeamChangeAgainstInCurrentPeriod = Team.TeamChangesAgainst
				.Where(x => x.PeriodNumber == period)
				.OrderByDescending(x => x.TimeInPeriod)
				.ThenByDescending(x => x.CreatedAt);

			var id = Team.Id;

			var lastTeamChangeFor = lastTeamChangeForInCurrentPeriod.FirstOrDefault(x => x.TimeInPeriod <= timeinperiod);

			var lastTeamChangeAgainst = lastTeamChangeAgainstInCurrentPeriod.FirstOrDefault(x => x.TimeInPeriod <= timeinperiod);

			if (lastTeamChangeAgainst == null)
			{
				if (lastTeamChangeFor == null)
				{
					return String.Empty;
				}
				return getDisplay(lastTeamChangeFor, timeinperiod);
			}

			if (lastTeamChangeFor == null)
			{
				return String.Empty;
			}

			return getDisplay(lastTeamChangeFor, lastTeamChangeAgainst.TimeInPeriod);
		}

		private string getDisplay(Events.TeamChangeFor tfor, int timeinperiod)
		{
			return String.Format("Team not in poss., latest poss. was {0} - {1}", tfor.TimeInPeriod.ToRENTELIOGameTimeFormat(true), timeinperiod.ToRENTELIOGameTimeFormat(true));
		}

		public PossessionHelper(Domain.Team team) : base(team)
		{
		}
	}
}
