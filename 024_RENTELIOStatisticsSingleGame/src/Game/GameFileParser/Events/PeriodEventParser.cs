/*
 * Creates or updates a game period from a Period element, matched by its number. It sets status,
 * type, length and start and end times. For a GWS period it ensures the game has a GWS record and
 * calls CreateOrDeleteGWSShot. It then recalculates penalty end times on both teams and clears the
 * game time.
 */
using RENTELIO.Base.Enums;
using RENTELIO.Base.Extensions;
using RENTELIO.Statistics.SingleGame.Game.Domain;
using RENTELIO.Statistics.SingleGame.Game.Domain.Events;
using System.Linq;
using System.Xml.Linq;
using static RENTELIO.Base.Enums.GameEnums;

namespace RENTELIO.Statistics.SingleGame.Game.GameFileParser.Events
{
	internal class PeriodEventParser : EventParserBase
	{
		public PeriodEventParser(XElement element) : base(GameFileEvent.Period, element) { }

		public override void Run(Domain.Game game)
		{			
			XElement perelement = this.Element.Element("Period");
			int periodnumber = perelement.ReadAInt("Number");

			// Periods are keyed by Number, so a repeated event for the same number updates the
			// existing period instead of adding a new one.
			var period = game.Periods.SingleOrDefault(x => x.Number == periodnumber);
			if (period == null)
			{
				period = new Domain.Period(game, periodnumber);
				game.Periods.Add(period);
			}

			period.Status = perelement.ReadAEnum<PeriodStatus>("Status");
			period.Type = perelement.ReadAEnum<PeriodType>("PeriodType");
			period.ActualLength = perelement.ReadAInt("ActualPeriodLength");
			// A GWS period is given zero length whatever the element says.
			if (period.Type == PeriodType.GWS)
			{
				period.ActualLength = 0;
			}

			period.Starttime = perelement.ReadATimeNull("StartTime");
			period.Endtime = perelement.ReadATimeNull("EndTime");

			// The GWS record is created only once; later GWS period events keep the existing one.
			if (period.Type == PeriodType.GWS && game.GWS == null)
			{
				game.GWS = new GWS(game, Id, period.Number, 0, CreatedAt);
			}

			if (period.Type == PeriodType.GWS)
			{
				game.CreateOrDeleteGWSShot();
			}
			

			// Penalty end times depend on period data, so both teams are recalculated after any
			// period change.
			game.HomeTeam.Helper.Penalty.updatePenaltyEndtime();
			game.GuestTeam.Helper.Penalty.updatePenaltyEndtime();
			game.GameTime = null;
		}
	}
}
