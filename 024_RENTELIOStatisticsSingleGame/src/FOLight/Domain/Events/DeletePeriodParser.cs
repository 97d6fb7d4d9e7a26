/*
 * Event handler that removes a period from the game by number. A number with no matching period is
 * ignored, and removal is refused with ValidationException unless the period has no actions and is
 * the highest-numbered one.
 */
using System.Linq;
using System.Xml.Linq;
using RENTELIO.Base.Enums;
using RENTELIO.Base.Extensions;
using RENTELIO.Statistics.SingleGame.FOLight.Parser.Events;
using RENTELIO.Types.Infrastructure.Messages;

namespace RENTELIO.Statistics.SingleGame.FOLight.Domain.Events
{
    class DeletePeriodParser : EventParserBase
    {
        public DeletePeriodParser(XElement element) : base(FOLightEvent.DeletePeriod, element)
        {

        }

        public override void Run(Game game)
        {
            var periodelement = this.Element.Element("Period");
            var periodnumber = periodelement.ReadAInt("Number");

            var period = game.Periods.SingleOrDefault(x => x.Number == periodnumber);
            if (period == null)
            {
                return;
            }

            //Supports only possibility to delete the last period and only if no events has been created in the period
            if (period.HasActions)
            {
                throw new ValidationException("FaceOffs Exists in Period - Cant remove");
            }
            // The highest number, not the position in the list, decides which period is last.
            var lastPeriod = game.Periods.OrderByDescending(x => x.Number).FirstOrDefault();
            if (lastPeriod == null)
            {
                return;
            }
            // With periods 1, 2 and 3, deleting 2 throws here, while deleting 3 removes it.
            if (lastPeriod.Number != period.Number)
            {
                throw new ValidationException("Period is not last period - Cant remove");
            }
            game.Periods.Remove(period);
        }
    }
}
