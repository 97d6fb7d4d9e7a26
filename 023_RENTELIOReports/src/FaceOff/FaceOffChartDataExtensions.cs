/*
 * Extension methods that write an XML attribute whose text is right-padded with spaces to a
 * minimum length; the int and percent overloads turn their value into text and pass it to the
 * string version.
 */
using System.Xml;
using System.Xml.Schema;

using RENTELIO.Statistics.SingleGame.FaceOff.Domain;
using RENTELIO.Statistics.SingleGame.Game.Domain;
using RENTELIO.Types.Extensions;
using RENTELIO.Reports.Utility;

using System.Xml.Serialization;

namespace RENTELIO.Reports.FaceOff
{
    internal static class FaceOffChartDataExtensions
    {
        private const int MinLengthPrc = 3;

        internal static void WriteAttributeMinLength(this XmlWriter xw, string name, string value, int minlength)
        {
            // Values already at or over minlength are written unchanged and never truncated; for
            // example "abc" with minlength 5 becomes "abc  ".
            if (value.Length < minlength)
            {
                for (int i = value.Length; i < minlength; i++)
                {
                    value += " ";
                }
            }
            xw.WriteAttribute(name, value);
        }

        internal static void WriteAttributeMinLength(this XmlWriter xw, string name, int value, int minlength)
        {
            xw.WriteAttributeMinLength(name, value.ToString(), minlength);
        }
        internal static void WriteAttributeMinLengthPercent(this XmlWriter xw, string name, double value, int? minlength = null)
        {
            // Appends % to the value's current-culture text and falls back to MinLengthPrc; for
            // example 7 gives "7%", padded to "7% ".
            xw.WriteAttributeMinLength(name, $"{value}%", minlength ?? MinLengthPrc);
        }
    }
}
