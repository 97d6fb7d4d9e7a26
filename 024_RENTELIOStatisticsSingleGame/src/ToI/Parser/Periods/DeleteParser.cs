/*
 * Removes the period named by the Period child, but only if it is the highest-numbered one. With
 * periods 1, 2 and 3, deleting 3 removes it, deleting 2 throws a ValidationException, and deleting
 * 4 does nothing because no such period exists.
 */
using System.Linq;
using System.Xml.Linq;
using RENTELIO.Base.Extensions;
using RENTELIO.Statistics.SingleGame.ToI.Domain;
using RENTELIO.Types.Infrastructure.Messages;

namespace RENTELIO.Statistics.SingleGame.ToI.Parser.Periods
{
    internal class DeleteParser : EventParserBase
    {
        public DeleteParser(System.Xml.Linq.XElement element)
            : base(element)
        {
        }

        public override void Run(Domain.Game game)
        {
            System.Xml.Linq.XElement p = Element.Element("Period");
            int periodnumber = p.ReadAInt("Number");

            Period findundeletedperiod = game.Periods.SingleOrDefault((x => x.Number == periodnumber));
            if (findundeletedperiod == null)
            {
                return;
            }

            Period maxperiod = game.Periods.OrderByDescending((x => x.Number)).FirstOrDefault();
            if (maxperiod == null)
            {
                return;
            }

            // Only the last period can go, so an earlier period is never removed while a later one
            // remains.
            if (maxperiod.Number != findundeletedperiod.Number)
            {
                throw new ValidationException("Period is not last period - Cant remove");
            }

            game.Periods.Remove(findundeletedperiod);
        }
    }
}
