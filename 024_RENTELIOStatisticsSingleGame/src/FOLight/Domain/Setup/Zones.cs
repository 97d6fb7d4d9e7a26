/*
 * A list of zones and a parser that builds one zone per Zone element from its Code and the shared
 * id, name, sort and description fields.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using RENTELIO.Base.Extensions;
using RENTELIO.Statistics.SingleGame.Common.Domain;

namespace RENTELIO.Statistics.SingleGame.FOLight.Domain.Setup
{
    public class Zones : List<Zone>
    {
    }

    public static class ZoneExtension
    {
        public static Zones Parse(this Zones obj, XElement node)
        {
            // The zones are appended in ascending Sort order to what the list already holds; the
            // list is not cleared first.
            obj.AddRange(
                node.Elements("Zone").Select(
                    x =>
                        new Zone {Code = x.ReadAString("Code")}.ParseIdNameSortDesc(x)).OrderBy(y => y.Sort).ToList());
            return obj;
        }
    }
}
