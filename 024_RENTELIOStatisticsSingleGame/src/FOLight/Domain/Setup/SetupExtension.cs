/*
 * Fills a setup from its XML node: a null node throws ValidationException, and otherwise the
 * Periods, Zones and Roster child elements are parsed in that order.
 */
using System.Xml.Linq;
using RENTELIO.Base.Extensions;
using RENTELIO.Statistics.SingleGame.Common.Domain.Setup;
using RENTELIO.Statistics.SingleGame.Common.Domain.Setup.Periods;
using RENTELIO.Types.Infrastructure.Messages;

namespace RENTELIO.Statistics.SingleGame.FOLight.Domain.Setup
{
    public static class SetupExtension
    {
        public static Setup Parse(this Setup setup, XElement node)
        {
            if (node == null)
                throw new ValidationException("Missing Setup node");

            setup.Periods.Parse(node.Element("Periods"));
            setup.Zones.Parse(node.Element("Zones"));
            setup.Roster.Parse(node.Element("Roster"));

            return setup;
        }
    }
}
