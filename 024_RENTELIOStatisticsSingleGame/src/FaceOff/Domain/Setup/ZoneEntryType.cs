/*
 * Reads the configured zone entry types from Type child elements into a list ordered by Sort.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using RENTELIO.Base.Extensions;
using RENTELIO.Statistics.SingleGame.Common.Domain;

namespace RENTELIO.Statistics.SingleGame.FaceOff.Domain.Setup
{
    public static class ZoneEntryTypeExtension
    {
        /// <summary>
        /// Returns null and leaves the list unchanged when node is missing. Otherwise it appends,
        /// so parsing twice adds the entries again.
        /// </summary>
        public static ZoneEntryTypes Parse(this ZoneEntryTypes obj, XElement node)
        {
            if (node == null)
            {
                return null;
            }
            obj.AddRange(
                node.Elements("Type").Select(x => new ZoneEntryType().ParseIdNameSortDesc(x))
                .OrderBy(y => y.Sort).ToList());
            return obj;
        }
    }

    public class ZoneEntryType : IdNameSortDescBase
    {
        
    }


    public class ZoneEntryTypes : List<ZoneEntryType> { }

    
}
