/*
 * Removes a period from the game, but only the highest-numbered one, and only if neither team has
 * a for action in it. A number that matches no period is ignored.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using RENTELIO.Base.Extensions;
using RENTELIO.Statistics.SingleGame.ShotsLight.Domain;
using RENTELIO.Statistics.SingleGame.ShotsLight.Domain.Actions;
using RENTELIO.Types.Infrastructure.Messages;

namespace RENTELIO.Statistics.SingleGame.ShotsLight.Parser.Events
{
    internal class DeletePeriodParser : EventParserBase
    {
        public DeletePeriodParser(XElement element)
          : base(ShotLightFileEvent.DeletePeriod, element)
        {
        }

        public override void Run(Domain.Game game)
        {
            XElement element = this.Element.Element((XName) "Period");
            int number = element.ReadAInt("Number");
            // SingleOrDefault throws if two periods share the number.
            Period period = game.Periods.SingleOrDefault<Period>((Func<Period, bool>) (x => x.Number == number));
            if (period == null)
                return;
            // Only ActionsFor is searched. Any action found in this period blocks the removal with
            // a validation error.
            if (game.HomeTeam.ActionsFor.Any<ActionBase>((Func<ActionBase, bool>) (x => x.PeriodNumber == period.Number)) || game.GuestTeam.ActionsFor.Any<ActionBase>((Func<ActionBase, bool>) (x => x.PeriodNumber == period.Number)))
                throw new ValidationException("Actions Exists in Period - Cant remove");
            // Periods are removed from the top down. With periods 1, 2 and 3, deleting 2 throws,
            // while deleting 3 succeeds and then makes 2 removable.
            Period period1 = game.Periods.OrderByDescending<Period, int>((Func<Period, int>) (x => x.Number)).FirstOrDefault<Period>();
            if (period1 == null)
                return;
            if (period1.Number != period.Number)
                throw new ValidationException("Period is not last period - Cant remove");
            game.Periods.Remove(period);
        }
    }
}
