/*
 * Time-on-ice game setup that extends the shared setup with out-of-game types, ToI settings and
 * game reports. SetupExtension.Parse reads all of these from one setup node. Out-of-game types are
 * built from Type child elements and sorted by Sort.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using RENTELIO.Statistics.SingleGame.Common.Domain;
using RENTELIO.Statistics.SingleGame.Common.Domain.Setup;
using RENTELIO.Statistics.SingleGame.Common.Domain.Setup.Periods;
using RENTELIO.Types.Infrastructure.Messages;

namespace RENTELIO.Statistics.SingleGame.ToI.Domain.Setup
{

    public class OutOfGameType : IdNameSortDescBase
    {

    }

    public static class OutOfGameTypeExtension
    {
        /// <summary>
        /// The incoming list is not used. A new list is returned, so the caller must assign the
        /// result, as SetupExtension.Parse does.
        /// </summary>
        public static List<OutOfGameType> Parse(this List<OutOfGameType> res, XElement node)
        {
            return node.Elements("Type")
                .Select(x => new OutOfGameType().ParseIdNameSortDesc(x))
                .OrderBy(x => x.Sort)
                .ToList();
        }
    }

    public class Setup : GameSetupBase
    {
        public List<OutOfGameType> OutOfGameTypes { get; internal set; }

        public TimeOnIce TimeOnIce { get; internal set; }
        public GameReports GameReports { get; internal set; }

        /// <summary>
        /// TimeOnIce and GameReports exist from construction so Parse can fill them in place.
        /// OutOfGameTypes stays null until Parse assigns it.
        /// </summary>
        public Setup()
        {
            TimeOnIce = new TimeOnIce();
            GameReports = new GameReports();
        }
    }

    public static class SetupExtension
    {
        public static Setup Parse(this Setup setup, XElement node)
        {
            // A missing setup node throws. Periods, Roster and ToI receive their child nodes as
            // found.
            if (node == null) throw new ValidationException("Missing Setup node");

            setup.Periods.Parse(node.Element("Periods"));
            setup.Roster.Parse(node.Element("Roster"));
            setup.OutOfGameTypes = setup.OutOfGameTypes.Parse(node.Element("OutOfGameTypes"));
            setup.TimeOnIce.Parse(node.Element("ToI"));

            var reportsetup = node.Element("ReportSetup");
            // GameReports is parsed only when a ReportSetup node exists, and otherwise keeps its
            // constructed state.
            if (reportsetup != null) setup.GameReports.Parse(reportsetup);
            return setup;
        }
    }

}
