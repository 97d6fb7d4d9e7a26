/*
 * Holds the two time-on-ice flags and reads them from XML attributes.
 */
using System.Xml.Linq;
using RENTELIO.Base.Extensions;

namespace RENTELIO.Statistics.SingleGame.Common.Domain.Setup
{
    public class TimeOnIce
    {
        public bool Allow { get; internal set; }
        public bool Auto { get; internal set; }
    }

    public static class TimeOnIceExtensions
    {
        /// <summary>
        /// This is internal, so only this assembly can call it. A missing Allow or Auto attribute
        /// leaves that flag false.
        /// </summary>
        internal static TimeOnIce Parse(this TimeOnIce toi, XElement node)
        {
            toi.Allow = node.ReadABoolNull("Allow") ?? false;
            toi.Auto = node.ReadABoolNull("Auto") ?? false;
            return toi;
        }
    }
}
