/*
 * Creates or updates a period from the Period child of the event. If a period with that number
 * already exists, its data is parsed again rather than a duplicate being added.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using RENTELIO.Base.Extensions;
using RENTELIO.Statistics.SingleGame.ShotsLight.Domain;
using RENTELIO.Types.Infrastructure.Messages;

namespace RENTELIO.Statistics.SingleGame.ShotsLight.Parser.Events
{
    internal class PeriodParser : EventParserBase
    {
        private XElement periodelement;

        public PeriodParser(XElement element)
          : base(ShotLightFileEvent.Period, element)
        {
            this.periodelement = element.Element((XName) "Period");
            if (this.periodelement == null)
                throw new ValidationException("Missing Period Element for Period Event");
        }

        public override void Run(Domain.Game game)
        {
            int number = this.periodelement.ReadAInt("Number");
            // The period number is checked only in Run, so zero or negative numbers pass
            // construction and fail here.
            if (number <= 0)
                throw new ValidationException("Wrong Number for Period");
            // A period may already exist because an earlier Action event created it on demand.
            // This event then fills in its data.
            Period period = game.Periods.SingleOrDefault<Period>((Func<Period, bool>) (x => x.Number == number));
            if (period == null)
            {
                period = new Period(game, number);
                game.Periods.Add(period);
            }
            period.Parse(this.periodelement);
        }
    }
}
