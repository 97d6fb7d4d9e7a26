/*
 * A list of the reports available for a game, parsed from XML and queried by id or by report enum.
 * Parse reads each Report element's FormatId as the id and sorts the list by Sort.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using RENTELIO.Base.Extensions;
using RENTELIO.Types.Base;
using RENTELIO.Types.Enums;

namespace RENTELIO.Statistics.SingleGame.Common.Domain.Setup
{
    public class GameReport : IdName
    { }

    public class GameReports : List<GameReport>
    {
        /// <summary>
        /// Returns null for an empty list, so callers can tell a list with no entries apart from
        /// one that lacks the id.
        /// </summary>
        public bool? HasReport(int id)
        {
            if (!this.Any())
            {
                return null;
            }
            return this.Any(r => r.Id == id);
        }

        public bool? HasReport(ReportEnums.Game report)
        {
            if (!this.Any())
            {
                return null;
            }
            // The enum is turned into an id with ToId and then looked up as in the int overload.
            return this.Any(r => r.Id == report.ToId());
        }
    }

    public static class GameReportExtensions
    {
        public static GameReports Parse(this GameReports obj, XElement node)
        {
            var nodes = node.Elements("Report");

            var parsed = nodes.Select(x => new GameReport
            {
                Id = x.ReadAInt("FormatId"),
                Name = x.ReadAString("Name"),
                Sort = x.ReadAIntNull("Sort") ?? 0
            });

            obj.AddRange(parsed.OrderBy(y => y.Sort).ToList());

            return obj;
        }
    }
}
