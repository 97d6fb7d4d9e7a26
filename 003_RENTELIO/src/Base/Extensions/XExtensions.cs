/*
 * Writes DateTime values as text in three fixed formats and reads typed values back out of XML
 * attributes and child elements. Most attribute readers come in pairs: a ...Null form returns null
 * when the element is null, the attribute is missing or its text does not parse, and a plain form
 * calls it and throws ArgumentNullException when the result is null. The ...Inherited forms walk
 * up through parent elements until one has a usable value, and the bool readers are built on the
 * int readers. ToRENTELIOXmlDateTimeFormat and ReadADateTimeNull share one format string, so a
 * value written by the first can be read by the second.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Impleo.Base;

namespace RENTELIO.Base.Extensions
{
    public static class XExtensions
    {
        private const string DateFormat = "yyyy-MM-dd";
        private const string TimeFormat = "HH:mm:ss";
        private const string RENTELIOXmlDateTimeFormat = "yyyyMMdd HH:mm:ss";
        /// <summary>
        /// "s" is the standard sortable pattern, such as "2024-01-31T14:30:00" for the afternoon of
        /// a 31 January.
        /// </summary>
        private const string StandardXmlDateTimeFormat = "s";
        private const string StandardXmlDateFormat = "yyyy-MM-dd";

        public static string ToRENTELIOXmlDateTimeFormat(this DateTime? date)
        {
            // A null date gives an empty string, and every non-nullable overload below casts to
            // its nullable twin and calls it.
            return !date.HasValue ? string.Empty : date.Value.ToString(RENTELIOXmlDateTimeFormat);
        }
        public static string ToRENTELIOXmlDateTimeFormat(this DateTime date)
        {
            return ((DateTime?)date).ToRENTELIOXmlDateTimeFormat();
        }
        public static string ToStandardXmlDateTimeFormat(this DateTime? date)
        {
            return !date.HasValue ? string.Empty : date.Value.ToString(StandardXmlDateTimeFormat);
        }
        public static string ToStandardXmlDateTimeFormat(this DateTime date)
        {
            return ((DateTime?)date).ToStandardXmlDateTimeFormat();
        }
        public static string ToStandardXmlDateFormat(this DateTime? date)
        {
            return !date.HasValue ? string.Empty : date.Value.ToString(StandardXmlDateFormat);
        }

        public static string ToStandardXmlDateFormat(this DateTime date)
        {
            return ((DateTime?)date).ToStandardXmlDateFormat();
        }


        public static string ReadAStringNullInherited(this XElement e, string name)
        {
            var res = e.ReadAStringNull(name);
            if (res != null)
                return res;
            // Each step up asks the parent, so an attribute on a grandparent is found when neither
            // the element nor its parent has it. Reaching the root without a match returns null.
            if (e.Parent != null)
                return e.Parent.ReadAStringNullInherited(name);
            return null;
        }
        public static string ReadAStringNull(this XElement node, string name)
        {
            if (node == null)
                return null;

            // XML does not allow two attributes with the same name on one element, so
            // SingleOrDefault finds at most one.
            var att = node.Attributes(name).SingleOrDefault();
            if (att == null)
                return null;

            return att.Value;
        }

        public static string ReadAString(this XElement node, string name)
        {
            var attr = node.ReadAStringNull(name);
            if (attr == null)
                throw new ArgumentNullException("Element needs attribute '{0}'", name);
            return attr;
        }
        public static int? ReadAIntNullInherited(this XElement e, string name)
        {
            if (e == null)
                return null;
            // A child attribute that is present but not an integer reads as null, so the search
            // goes on to the parent instead of stopping.
            var res = e.ReadAIntNull(name);
            if (res.HasValue)
                return res;
            if (e.Parent != null)
                return e.Parent.ReadAIntNullInherited(name);
            return null;
        }
        public static int? ReadAIntNull(this XElement node, string name)
        {
            if (node == null)
                return null;

            var att = node.Attributes(name).SingleOrDefault();
            if (att == null)
                return null;

            int val;
            // Text that is not an integer in int range, such as "abc" or "1.5", gives null, the
            // same as a missing attribute.
            return int.TryParse(att.Value, out val) ? (int?)val : null;

        }
        public static int ReadAInt(this XElement node, string name)
        {
            var attr = node.ReadAIntNull(name);

            if (!attr.HasValue)
                throw new ArgumentNullException("Element needs attribute '{0}'", name);
            return attr.Value;
        }

        public static long? ReadALongNull(this XElement node, string name)
        {
            if (node == null)
                return null;

            var att = node.Attributes(name).SingleOrDefault();
            if (att == null)
                return null;

            long val;
            // Same rule as ReadAIntNull but for the long range, so "3000000000" parses here while
            // ReadAIntNull returns null for it.
            return long.TryParse(att.Value, out val) ? (long?)val : null;

        }
        public static long ReadALong(this XElement node, string name)
        {
            var attr = node.ReadALongNull(name);

            if (!attr.HasValue)
                throw new ArgumentNullException("Element needs attribute '{0}'", name);
            return attr.Value;
        }
        public static decimal? ReadADecimalNull(this XElement node, string name)
        {
            if (node == null)
                return null;

            var att = node.Attributes(name).SingleOrDefault();
            if (att == null)
                return null;

            decimal val;
            // Turns commas into points and parses with the invariant culture, so "1.5" and "1,5"
            // both read as 1.5 on any machine.
            if (decimal.TryParse(att.Value.Replace(',', '.'), NumberStyles.Number, CultureInfo.InvariantCulture, out val))
                return val;
            return null;
        }

        public static decimal ReadADecimal(this XElement node, string name)
        {
            var attr = node.ReadADecimalNull(name);

            if (!attr.HasValue)
                throw new ArgumentNullException("Element needs attribute '{0}'", name);
            return attr.Value;
        }

        public static bool? ReadABoolNull(this XElement node, string name)
        {
            int? val = node.ReadAIntNull(name);
            if (!val.HasValue)
                return null;
            // Only 1 reads as true. 0, 2 and -1 all read as false, and text such as "true" does
            // not parse as an int, so it gives null.
            return val.Value == 1;
        }
        public static bool? ReadABoolNullInherited(this XElement node, string name)
        {
            int? val = node.ReadAIntNullInherited(name);
            if (!val.HasValue)
                return null;
            // Uses the inherited int lookup, so the first ancestor with an integer value decides,
            // and it gives true only when that value is 1.
            return val.Value == 1;
        }

        public static bool ReadABool(this XElement node, string name)
        {
            var attr = node.ReadAIntNull(name);
            if (!attr.HasValue)
                throw new ArgumentNullException("Element needs attribute '{0}'", name);
            // Throws when the attribute is missing or not an integer, and otherwise gives true
            // only for 1.
            return attr.Value == 1;
        }
        public static string GetStringValOrNull(this XElement el, string name)
        {
            // Unlike the ReadA... methods, this reads the text of a child element, not an
            // attribute. Value joins the text of all its descendants.
            var elName = el.Element(name);
            if (elName == null)
                return null;
            return elName.Value;
        }
        public static int? GetIntValOrNull(this XElement el, string name)
        {
            var attr = el.GetStringValOrNull(name);
            if (attr.IsNullOrEmpty())
                return null;

            // int.Parse throws FormatException on text that is not an integer, where the attribute
            // readers return null.
            return int.Parse(attr);
        }
        public static bool? GetBoolValOrNull(this XElement el, string name)
        {
            var attr = el.GetStringValOrNull(name);
            if (attr.IsNullOrEmpty())
                return null;

            // bool.Parse accepts "true" and "false" in any case but throws on "1" or "0", which
            // the attribute bool readers use.
            return bool.Parse(attr);
        }

        public static DateTime? ReadADateNull(this XElement node, string name)
        {
            if (node == null)
                return null;

            var att = node.Attributes(name).SingleOrDefault();
            if (att == null)
                return null;

            DateTime parsedDate;
            // The text must match "yyyy-MM-dd" exactly, so "2024-1-5" or a date with a time part
            // gives null. The result is always at midnight.
            return DateTime.TryParseExact(att.Value, DateFormat, null, DateTimeStyles.None, out parsedDate)
                        ? (DateTime?)parsedDate.Date
                        : null;


        }
        public static DateTime ReadADate(this XElement node, string name)
        {
            var attr = node.ReadADateNull(name);
            if (!attr.HasValue)
                throw new ArgumentNullException("Element needs attribute '{0}'", name);
            return attr.Value;
        }

        public static TimeSpan? ReadATimeNull(this XElement node, string name)
        {
            if (node == null)
                return null;

            var att = node.Attributes(name).SingleOrDefault();
            if (att == null)
                return null;

            DateTime parsedDate;
            // "HH:mm:ss" is 24-hour: "14:30:00" gives 14:30, and "24:00:00" fails and gives null.
            // Only the time of day is kept from the parsed DateTime.
            return DateTime.TryParseExact(att.Value, TimeFormat, null, DateTimeStyles.None, out parsedDate)
                        ? (TimeSpan?)parsedDate.TimeOfDay
                        : null;

        }
        public static TimeSpan? ReadATimeNull(this XElement node, string name, string format)
        {
            if (node == null)
                return null;

            var att = node.Attributes(name).SingleOrDefault();
            if (att == null)
                return null;

            DateTime parsedDate;
            return DateTime.TryParseExact(att.Value, format, null, DateTimeStyles.None, out parsedDate)
                        ? (TimeSpan?)parsedDate.TimeOfDay
                        : null;
        }
        public static TimeSpan ReadATime(this XElement node, string name)
        {
            var attr = node.ReadATimeNull(name);
            if (!attr.HasValue)
                throw new ArgumentNullException("Element needs attribute '{0}'", name);
            return attr.Value;
        }
        public static DateTime? ReadADateTimeFormatNull(this XElement node, string name, string format)
        {
            if (node == null)
                return null;

            var att = node.Attributes(name).SingleOrDefault();
            if (att == null)
                return null;

            DateTime parsedDate;
            // Unlike ReadADateNull, the full parsed date and time are kept. The format is matched
            // exactly under the current culture because the provider is null.
            return DateTime.TryParseExact(att.Value, format, null, DateTimeStyles.None, out parsedDate)
                ? (DateTime?)parsedDate
                : null;


        }
        public static DateTime ReadADateTimeFormat(this XElement node, string name, string format)
        {
            var attr = node.ReadADateTimeFormatNull(name, format);
            if (!attr.HasValue)
                throw new ArgumentNullException("Element needs attribute '{0}'", name);
            return attr.Value;
        }


        public static DateTime? ReadADateTimeNull(this XElement node, string name)
        {
            // Uses the "yyyyMMdd HH:mm:ss" format, the same one ToRENTELIOXmlDateTimeFormat writes.
            return node.ReadADateTimeFormatNull(name, RENTELIOXmlDateTimeFormat);
        }
        public static DateTime ReadADateTime(this XElement node, string name)
        {
            var attr = node.ReadADateTimeNull(name);
            if (!attr.HasValue)
                throw new ArgumentNullException("Element needs attribute '{0}'", name);
            return attr.Value;
        }

        public static T? ReadAEnumNull<T>(this XElement node, string name)
            where T : struct
        {
            if (node == null)
                return null;

            var att = node.Attributes(name).SingleOrDefault();
            if (att == null)
                return null;

            T val;
            // The match ignores case, so "production" reads as Production. A numeric string also
            // parses, even if no member has that value.
            return Enum.TryParse(att.Value, true, out val)
                ? (T?)val
                : null;

        }
        public static T ReadAEnum<T>(this XElement node, string name)
            where T : struct

        {
            var attr = node.ReadAEnumNull<T>(name);
            if (!attr.HasValue)
                throw new ArgumentNullException("Element needs attribute '{0}'", name);
            return attr.Value;
        }

        public static byte[] ToByteArray(this XDocument doc)
        {
            // The writer is flushed and closed before ToArray. ToArray still works on a closed
            // MemoryStream, so the bytes are complete when they are copied out.
            var memStream = new System.IO.MemoryStream();
            var writer = new System.Xml.XmlTextWriter(memStream, Encoding.UTF8);
            doc.WriteTo(writer);
            writer.Flush();
            writer.Close();
            return memStream.ToArray();
        }
    }
}
