/*
 * Query helpers over one game: Helper builds the period, event and possession helpers on the same
 * game. The team-related event checks ask each team's own helper and OR the two answers.
 */
using System;
using System.Linq;
using RENTELIO.Base.Extensions;
using RENTELIO.Types.Infrastructure.Messages;

namespace RENTELIO.Statistics.SingleGame.FaceOff.Domain.Helpers.Game
{
	public class Helper : Base
	{
		public Period Period { get; private set; }
		public Event Event { get; private set; }

		public PossessionHelper Possession { get; private set; }

		public Helper(Domain.Game game)
			: base(game)
		{
			Period = new Period(game);
			Event = new Event(game);
			Possession = new PossessionHelper(game);
		}

		/// <summary>
		/// Home is checked first, so if both teams carry the same id the home team is returned; an
		/// id matching neither team throws a ValidationException.
		/// </summary>
		public Domain.Team GetTeamById(int id)
		{
			if (Game.HomeTeam.Id == id)
			{
				return Game.HomeTeam;
			}
			if (Game.GuestTeam.Id == id)
			{
				return Game.GuestTeam;
			}
			throw new ValidationException("No Team with Id '{0}' in Game", id);
		}
	}

	public class Period : Base
	{
		internal Period(Domain.Game game)
			: base(game)
		{
		}

		internal Domain.Period GetPeriod(int number)
		{
			// Single throws when no period, or more than one period, has this number;
			// GetPeriodOrNull below returns null when none matches but still throws on duplicates.
			return Game.Periods.Single(x => x.Number == number);
		}
		internal Domain.Period GetPeriodOrNull(int number)
		{
			return Game.Periods.SingleOrDefault(x => x.Number == number);
		}
	}

	public class Event : Base
	{
		internal Event(Domain.Game game)
			: base(game)
		{
		}

		public bool PeriodHasEvents(int periodnumber)
		{
			if (Game.HomeTeam.Helper.Event.PeriodHasEvents(periodnumber) || Game.GuestTeam.Helper.Event.PeriodHasEvents(periodnumber))
			{
				return true;
			}

			return false;
		}

		public bool PeriodHasZoneChanges(int periodno, int? timeinperiod = null)
		{
			// A null time matches every zone change in the period; a given time must equal
			// TimeInPeriod exactly.
			return Game.ZoneChanges.Any(x => x.PeriodNumber == periodno && (!timeinperiod.HasValue || timeinperiod.Value == x.TimeInPeriod));
		}

		public bool MultipleZoneChanges(int periodno, int timeinperiod)
		{
			return Game.ZoneChanges.Count(x => x.PeriodNumber == periodno && x.TimeInPeriod == timeinperiod) > 1;
		}

		public bool PlayerHasEvents(int playerjersey)
		{
			// The jersey is looked up in both teams, so a match in either team gives true.
			if (Game.HomeTeam.Helper.Event.PlayerHasEvents(playerjersey) || Game.GuestTeam.Helper.Event.PlayerHasEvents(playerjersey))
			{
				return true;
			}

			return false;
		}
	}

}
