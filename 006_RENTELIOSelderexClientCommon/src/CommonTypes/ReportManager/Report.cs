/*
 * Report descriptors, the generated bytes for one report, and an extension that turns a
 * game-report enum plus a time into an XML element. ToXml writes the enum's integer value as the
 * TypeId attribute and the time, formatted by the shared XML date-time format, as PublishedAt; an
 * enum member with value 3 gives a Report element with TypeId="3". All descriptor properties have
 * internal setters, so only this assembly fills them.
 */
using System.Xml.Linq;
using RENTELIO.Base.Extensions;
using RENTELIO.Types.Enums;

namespace RENTELIO.Selderex.Client.Common.CommonTypes.ReportManager
{
    public static class ReportExtensions
    {
        public static XElement ToXml(this ReportEnums.Game renum, System.DateTime createdAt)
        {
            return new XElement("Report",
                new XAttribute("TypeId", (int)renum),
                new XAttribute("PublishedAt", createdAt.ToRENTELIOXmlDateTimeFormat())
                );
        }
    }

    public class Report
    {
        public int Id { get; internal set; }
        public string Name { get; internal set; }
        public bool CanPublish { get; internal set; }
        public ReportType Type { get; internal set; }
        public ReportEnums.Game Enum { get; internal set; }
    }

    public enum ReportType
    {
        BeforeGame,
        DuringGame,
        AfterGame,
        Shots,
        FaceOff,
        Possession,
        TimeOnIce,
        Other
    }

    public class ReportData
    {
        public ReportEnums.Game Enum { get; internal set; }
        public System.DateTime CreatedAt { get; internal set; }
        /// <summary>
        /// Raw bytes of the created report, kept with the enum and creation time so they can be
        /// published together.
        /// </summary>
        public byte[] FileData { get; internal set; }
    }
}
