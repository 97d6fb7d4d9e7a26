/*
 * Reads a period's type from the PeriodType attribute of an XML node and returns the same period
 * for chaining.
 */
using System.Xml.Linq;
using RENTELIO.Base.Extensions;

namespace RENTELIO.Statistics.SingleGame.FOLight.Domain
{
    public static class PeriodExtension
    {
        public static Period Parse(this Period period, XElement node)
        {
            period.Type = node.ReadAEnum<Base.Enums.GameEnums.PeriodType>("PeriodType");
            return period;
        }
    }
}
