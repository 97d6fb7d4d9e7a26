/*
 * Adds a period to a game, or updates an existing one, from a Period event. The constructor
 * demands a Period element. Run checks the number, parses the element into a fresh Period to check
 * its sides, and only then changes the game, either adding the fresh period or re-parsing into the
 * stored one.
 */
using System.Linq;
using System.Xml.Linq;
using RENTELIO.Base.Extensions;
using RENTELIO.Statistics.SingleGame.Shots.Domain;
using RENTELIO.Types.Infrastructure.Messages;
using GameEnums = RENTELIO.Base.Enums.GameEnums;

namespace RENTELIO.Statistics.SingleGame.Shots.Parser.Events
{
    class PeriodParser : EventParserBase
    {
        private XElement periodelement;

        public PeriodParser(XElement element)
            : base(ShotFileEvent.Period, element)
        {

            periodelement = element.Element("Period");
            if (periodelement == null)
                throw new ValidationException("Missing Period Element for Period Event");
        }

        public override void Run(Domain.Game game)
        {
            var number = periodelement.ReadAInt("Number");
            // Period numbers start at 1; zero or a negative number throws.
            if (number <= 0)
                throw new ValidationException("Wrong Number for Period");

            var existingperiod = game.Periods.SingleOrDefault(x => x.Number == number);
            var newperiod = new Period(game,number);

            // The period is parsed into a separate instance and checked before the game is
            // changed.
            newperiod.Parse(periodelement);

            // Example: both teams on the same side passes only when the period type is GWS; any
            // other type throws.
            if(newperiod.HomeSide == newperiod.GuestSide && newperiod.Type != GameEnums.PeriodType.GWS )
                throw new ValidationException("Same side for both teams are only allowed in GWS");

            // Once the stored period has actions its sides are frozen, though other fields may
            // still change.
            if (existingperiod != null && existingperiod.HasActions)
            {
                // The lookup returns the stored period, which has not been changed yet.
                var oldperiod = game.Helper.Period.GetPeriodOrNull(number);
                if (oldperiod != null)
                {
                    if (oldperiod.HomeSide != newperiod.HomeSide ||
                        oldperiod.GuestSide != newperiod.GuestSide)
                        throw new ValidationException("Cant change sides when actions exists in period");
                }
            }

            // An existing period is updated in place rather than replaced, so game.Periods keeps
            // the same instance and the fresh one is dropped.
            if (existingperiod == null)
                game.Periods.Add(newperiod);
            else
                existingperiod.Parse(periodelement);
        }
    }
}
