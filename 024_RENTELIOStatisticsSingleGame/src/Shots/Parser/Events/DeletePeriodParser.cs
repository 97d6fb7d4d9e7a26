/*
 * Removes a period from a game on request, but only when it is the highest-numbered period and
 * neither team has recorded actions in it; an unknown period number is ignored.
 */
using System.Linq;
using System.Xml.Linq;
using RENTELIO.Base.Extensions;
using RENTELIO.Statistics.SingleGame.Shots.Domain;
using RENTELIO.Types.Infrastructure.Messages;

namespace RENTELIO.Statistics.SingleGame.Shots.Parser.Events
{
    class DeletePeriodParser : EventParserBase
    {
        public DeletePeriodParser(XElement element)
            : base(ShotFileEvent.DeletePeriod, element)
        {}

        public override void Run(Domain.Game game)
        {
            var periodelement = Element.Element("Period");
            var periodnumber = periodelement.ReadAInt("Number");

            var period = game.Periods.SingleOrDefault(x => x.Number == periodnumber);
            if (period == null)
                return;

            // Only the ActionsFor lists are checked; ActionParser adds each Against half to the
            // opponent together with a For half that has the same period.
            if (game.HomeTeam.ActionsFor.Any(x => x.PeriodNumber == period.Number) ||
                game.GuestTeam.ActionsFor.Any(x => x.PeriodNumber == period.Number))
                throw new ValidationException("Actions Exists in Period - Cant remove");

            var currentmaxperiod = game.Periods.OrderByDescending(x => x.Number).FirstOrDefault();
            if (currentmaxperiod == null)
                return;

            // Example: with periods 1, 2 and 3, deleting 3 works but deleting 2 throws, so periods
            // can only be removed from the end.
            if (currentmaxperiod.Number != period.Number)
                throw new ValidationException("Period is not last period - Cant remove");

            game.Periods.Remove(period);
        }
    }
}
