/*
 * Builds period-setup objects from XML elements. Regular always reads Count and Length, while OT
 * and GWS treat a missing element as not allowed and return an object with Allow set to false and
 * no other values set.
 */
using System.Xml.Linq;
using RENTELIO.Base.Extensions;
using RENTELIO.Statistics.SingleGame.Common.Domain.Setup.Periods;

namespace RENTELIO.Statistics.SingleGame.Game.GameFileParser.Setup
{
    class PeriodsParser
    {
        private Regular parseRegular(XElement re)
        {
            return new Regular()
            {
                Count = re.ReadAInt("Count"),
                Length = re.ReadAInt("Length")
            };
        }

        private OT parseOT(XElement oe)
        {
            // A present element means Allow is true; a missing Count becomes 0 and a missing Name
            // stays null.
            if (oe == null)
                return new OT() { Allow = false };
            else
                return new OT()
                {
                    Allow = true,
                    Count = oe.ReadAIntNull("Count").GetValueOrDefault(),
                    Length = oe.ReadAInt("Length"),
                    Name = oe.ReadAStringNull("Name")
                };
        }
        private GWS parseGWS(XElement ge)
        {
            if (ge == null)
                return new GWS() { Allow = false };
            else
                return new GWS()
                {
                    Allow = true,
                    Count = ge.ReadAInt("Count"),
                    Name = ge.ReadAStringNull("Name")
                };
        }
    }
}
