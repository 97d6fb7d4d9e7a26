/*
 * Removes a period from the game when a delete-period event arrives. The removal only goes ahead
 * once no face-offs, icings or team changes are recorded in that period for either team, and only
 * if the period has the highest number. A period number that matches no period is ignored and
 * nothing changes.
 */
using System.Linq;
using System.Xml.Linq;
using RENTELIO.Base.Extensions;
using RENTELIO.Statistics.SingleGame.FaceOff.Domain;
using RENTELIO.Types.Infrastructure.Messages;

namespace RENTELIO.Statistics.SingleGame.FaceOff.Parser.Events
{
    internal class DeletePeriodParser : EventParserBase
    {
        public DeletePeriodParser(XElement element) : base(FaceOffEvent.DeletePeriod, element){}

        public override void Run(Domain.Game game)
        {
            var periodelement = Element.Element("Period");

            int periodnumber = periodelement.ReadAInt("Number");
            // SingleOrDefault throws if two periods share the number. When none matches, the
            // delete is a no-op rather than an error.
            Period period = game.Periods.SingleOrDefault(x => x.Number == periodnumber);

            if(period == null)
                return;

            // Only the For sets are scanned. Every paired event is added as a For on one team and
            // an Against on the other, so the For sets of both teams cover each such event in the
            // period.
            if(game.HomeTeam.FaceOffsFor.Any(x => x.PeriodNumber == period.Number) ||
                game.GuestTeam.FaceOffsFor.Any(x => x.PeriodNumber == period.Number))
            {
                throw new ValidationException("FaceOffs Exists in Period - Cant remove");
            }

            if(game.HomeTeam.IcingsFor.Any(x => x.PeriodNumber == period.Number) ||
               game.GuestTeam.IcingsFor.Any(x => x.PeriodNumber == period.Number))
            {
                throw new ValidationException("Icings Exists in Period - Cant remove");
            }

            if(game.HomeTeam.TeamChangesFor.Any(x => x.PeriodNumber == period.Number) ||
               game.GuestTeam.TeamChangesFor.Any(x => x.PeriodNumber == period.Number))
            {
                throw new ValidationException("TeamChanges Exists in Period - Cant remove");
            }

            var lastperiod = game.Periods.OrderByDescending(x=> x.Number).FirstOrDefault();
            if(lastperiod == null)
                return;

            // Only the highest-numbered period can go. For example, with periods 1, 2 and 3,
            // deleting 2 fails while deleting 3 succeeds, so periods are only taken off the end.
            if(lastperiod.Number != period.Number)
                throw new ValidationException("Period is not last period - Cant remove");

            game.Periods.Remove(period);
        }
    }
}
