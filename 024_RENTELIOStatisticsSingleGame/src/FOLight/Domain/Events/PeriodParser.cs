/*
 * Event handler that adds or updates a game period. It requires a Period child at construction and
 * a positive Number at run time, creates the period when it is absent, and always lets the period
 * parse the element.
 */
using System.Linq;
using System.Xml.Linq;
using RENTELIO.Base.Enums;
using RENTELIO.Base.Extensions;
using RENTELIO.Statistics.SingleGame.FOLight.Parser.Events;
using RENTELIO.Types.Infrastructure.Messages;

namespace RENTELIO.Statistics.SingleGame.FOLight.Domain.Events
{
    class PeriodParser : EventParserBase
    {
        private XElement periodelement;
        public PeriodParser(XElement element) : base(FOLightEvent.Period, element)
        {
            // Checked here so that a malformed event fails when the parser is built, before Run.
            periodelement = element.Element("Period");

            if (periodelement == null)
            {
                throw new ValidationException("Missing Period Element for Period Event");
            }
        }

        public override void Run(Game game)
        {
            var number = periodelement.ReadAInt("Number");

            // For example, a Number of 0 or -1 throws.
            if (number <= 0)
            {
                throw new ValidationException("Wrong Number for Period");
            }

            var period = game.Periods.SingleOrDefault(x => x.Number == number);

            if (period == null)
            {
                period = new Period(game, number);
                game.Periods.Add(period);
            }
            period.Parse(periodelement);
        }
    }
}
