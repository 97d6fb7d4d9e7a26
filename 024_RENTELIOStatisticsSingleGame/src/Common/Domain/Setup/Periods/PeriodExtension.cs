/*
 * Fills the period setup objects from XML attributes in place and returns the same instance, so
 * calls can be chained. Periods.Parse reads Id, then passes the Regular, Overtime and GWS child
 * elements to the matching per-part Parse overloads. A missing Overtime or GWS element sets Allow
 * to false instead of reading attributes.
 */
using System.Xml.Linq;
using RENTELIO.Base.Extensions;

namespace RENTELIO.Statistics.SingleGame.Common.Domain.Setup.Periods
{
    public static class PeriodExtension
    {
        public static Regular Parse(this Regular r, XElement node)
        {
            r.Count = node.ReadAInt("Count");
            // A missing SkaterCount becomes 5 here, while overtime falls back to 4.
            r.SkaterCount = node.ReadAIntNull("SkaterCount") ?? 5;
            r.Length = node.ReadAInt("Length");
            return r;
        }

        public static OT Parse(this OT ot, XElement node)
        {
            if (node == null)
            {
                // Only Allow is reset here; Count, Length and any other values set earlier stay as
                // they were.
                ot.Allow = false;
                return ot;
            }

            ot.Allow = true;
            // A missing Count leaves 0, which OT.Unlimited reads as unlimited overtime.
            ot.Count = node.ReadAIntNull("Count") ?? 0;
            ot.SkaterCount = node.ReadAIntNull("SkaterCount") ?? 4;
            ot.Length = node.ReadAInt("Length");
            ot.Name = node.ReadAStringNull("Name");
            ot.SwapSides = node.ReadABoolNull("SwapSides") ?? false;
            return ot;
        }

        public static GWS Parse(this GWS gws, XElement node)
        {
            if (node == null)
            {
                gws.Allow = false;
                return gws;
            }
            gws.Allow = true;
            gws.Count = node.ReadAInt("Count");
            gws.Name = node.ReadAStringNull("Name");
            return gws;
        }

        /// <summary>
        /// Id is nullable, so a missing Id attribute stays null instead of failing.
        /// </summary>
        public static Periods Parse(this Periods obj, XElement node)
        {
            obj.Id = node.ReadAIntNull("Id");
            obj.Regular.Parse(node.Element("Regular"));
            obj.OT.Parse(node.Element("Overtime"));
            obj.GWS.Parse(node.Element("GWS"));
            return obj;
        }
    }
}
