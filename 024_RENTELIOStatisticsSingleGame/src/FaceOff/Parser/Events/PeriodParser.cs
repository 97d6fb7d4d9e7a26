/*
 * Creates or updates a period from a Period event. The constructor requires the Period child. Run
 * looks the period up by number, adds it if missing, and lets it parse its own fields from the
 * child. It then rejects equal home and guest sides unless the period type is GWS. When the period
 * has actions, it also compares the sides with the period the game helper returns for that number
 * and rejects any difference.
 */
using System.Linq;
using System.Xml.Linq;
using RENTELIO.Base.Extensions;
using RENTELIO.Base.Enums;
using RENTELIO.Statistics.SingleGame.FaceOff.Domain;
using RENTELIO.Types.Infrastructure.Messages;

namespace RENTELIO.Statistics.SingleGame.FaceOff.Parser.Events
{
    internal class PeriodParser : EventParserBase
    {
        private XElement periodelement;
        public PeriodParser(XElement element) : base(FaceOffEvent.Period, element)
        {
            periodelement = element.Element("Period");
            if(periodelement == null)
                throw new ValidationException("Missing Period Element for Period Event");
        }

        public override void Run(Domain.Game game)
        {
            int number = periodelement.ReadAInt("Number");

            // Period numbers start at 1. Zero or a negative number is rejected before the game is
            // touched.
            if(number <= 0)
                throw new ValidationException("Wrong Number for Period");

            // An existing period with the same number is updated in place rather than duplicated,
            // so resending a Period event edits it.
            var period = game.Periods.SingleOrDefault(x => x.Number == number);
            if(period == null)
            {
                period = new Period(game, number);
                game.Periods.Add(period);
            }

            period.Parse(periodelement);

            // For example, equal HomeSide and GuestSide fail in a regular period but are accepted
            // in a GWS period.
            if(period.HomeSide == period.GuestSide && period.Type != GameEnums.PeriodType.GWS)
                throw new ValidationException("Same side for both teams are only allowed in GWS");

            if(period.HasActions)
            {
                //Cant change sides in game progress
                var period2 = game.Helper.Period.GetPeriodOrNull(number);
                if(period2 != null)
                {
                    if(period2.HomeSide != period.HomeSide ||
                        period2.GuestSide != period.GuestSide)
                    {
                        throw new ValidationException("Cant change sides when actions exists in period");
                    }
                }
            }
        }
    }
}
