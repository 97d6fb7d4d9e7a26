/*
 * Holds the face-off game setup: periods and roster from the base class, plus possession, zones,
 * time on ice, zone entry types, reports and clock settings. The constructor creates every
 * section, so Parse can fill each one in place from its matching child element.
 */
using System.Linq;
using System.Xml.Linq;
using RENTELIO.Statistics.SingleGame.Common.Domain;
using RENTELIO.Statistics.SingleGame.Common.Domain.Setup;
using RENTELIO.Statistics.SingleGame.Common.Domain.Setup.Periods;
using RENTELIO.Types.Infrastructure.Messages;

namespace RENTELIO.Statistics.SingleGame.FaceOff.Domain.Setup
{
    

    public class Setup : GameSetupBase
    {
        public TimeOnIce TimeOnIce { get; internal set; }
        public Zones Zones { get; internal set; }
        public ZoneEntryTypes ZoneEntryTypes { get; internal set; }
        public GameReports GameReports { get; internal set; }
        public GameClock GameClock { get; internal set; }

        /// <summary>
        /// False for an empty list, which is what remains when the XML has no ZoneEntryTypes
        /// element, because that Parse returns early and its result is ignored.
        /// </summary>
        public bool HasZoneEntryTypes => ZoneEntryTypes != null && ZoneEntryTypes.Any();

        public Possession Possession { get; set; }

        public Setup()
        {
            Possession = new Possession();
            Zones = new Zones();
            TimeOnIce = new TimeOnIce();
            ZoneEntryTypes = new ZoneEntryTypes();
            GameReports = new GameReports();
            GameClock = new GameClock();

        }
    }

    public static class SetupExtension
    {
        public static Setup Parse(this Setup setup, XElement node)
        {
            // A missing root node fails validation. Missing child elements are passed on as null
            // to each section's Parse.
            if (node == null) throw new ValidationException("Missing Setup node");

            setup.Periods.Parse(node.Element("Periods"));
            setup.Roster.Parse(node.Element("Roster"));
            
            setup.Possession.Parse(node.Element("Possession"));


            setup.Zones.Parse(node.Element("Zones"));
            setup.TimeOnIce.Parse(node.Element("ToI"));
            setup.ZoneEntryTypes.Parse(node.Element("ZoneEntryTypes"));
            setup.GameClock.Parse(node.Element("GameClock"));

            // ReportSetup is optional; without it, GameReports stays as the constructor created
            // it.
            var reportsetup = node.Element("ReportSetup");
            if (reportsetup != null)
                setup.GameReports.Parse(reportsetup);

            return setup;
        }
    }
}
