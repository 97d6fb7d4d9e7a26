// Stand-in for the game server (not part of this code): IStatisticsClientService, as 002's
// StatisticsClientProxy calls it.
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using RENTELIO.Base.Extensions;
using RENTELIO.Selderex.Server.Types.ClientService;
using RENTELIO.Selderex.Server.Types.ClientService.Common;
using RENTELIO.Types.Infrastructure.Messages;

namespace SelderexServer
{
    public partial class SelderexService
    {
        public ExecutionResult<byte[]> GetTournamentStatisticsXML(ConnectionContext cc, GameSearchCriteria sc)
        {
            return Answer(cc, s => StatisticsXmlOf(sc, "TournamentStatistics"));
        }

        public ExecutionResult<byte[]> GetOverviewXML(ConnectionContext cc, GameSearchCriteria sc)
        {
            return Answer(cc, s => StatisticsXmlOf(sc, "Overview"));
        }

        byte[] StatisticsXmlOf(GameSearchCriteria sc, string kind)
        {
            var games = FindGames(sc);
            var teamids = games.SelectMany(x => new[] { x.ReadAInt("HomeTeamId"), x.ReadAInt("GuestTeamId") }).ToList();
            var teams = All("Teams", "Team").Where(x => teamids.Contains(x.ReadAInt("Id"))).ToList();
            // With its data filter on, the admin tool draws every report from this document, the
            // team rosters too (005 PDFReportService): so it carries their Codes section.
            return StatisticsXml(games, teams, new XAttribute("Kind", kind), Codes(teams));
        }

        /// <summary>
        /// The games with their dates, teams and venues, and the teams with their players, as XML
        /// (not compressed); about gives the document's attributes and further sections.
        /// </summary>
        byte[] StatisticsXml(IEnumerable<XElement> games, IEnumerable<XElement> teams, params XObject[] about)
        {
            var statistics = new XElement("Statistics", about,
                new XElement("Games", games.Select(x => new XElement("Game",
                    new XAttribute("Id", x.ReadAInt("Id")),
                    new XAttribute("GameNumber", x.ReadAInt("GameNumber")),
                    new XAttribute("GameDate", x.ReadAString("GameDate")),
                    new XAttribute("GameTime", x.ReadAString("GameTime")),
                    new XAttribute("Venue", Find(All("Venues", "Venue"), "Venue", x.ReadAInt("VenueId")).ReadAString("Name")),
                    new XAttribute("HomeTeamId", x.ReadAInt("HomeTeamId")),
                    new XAttribute("GuestTeamId", x.ReadAInt("GuestTeamId"))))),
                new XElement("Teams", teams.Select(x => new XElement("Team",
                    new XAttribute("Id", x.ReadAInt("Id")),
                    new XAttribute("Name", x.ReadAString("Name")),
                    new XAttribute("Shortname", x.ReadAString("Shortname")),
                    new XAttribute("TournamentTeamId", x.ReadAInt("TournamentTeamId")),
                    x.Elements("Player").Select(p => new XElement(p))))));
            return ToBytes(statistics);
        }

        /// <summary>
        /// An Excel workbook (xlsx) with one row per game of the group.
        /// </summary>
        public ExecutionResult<byte[]> GetAnalysisReport(ConnectionContext context, int groupId)
        {
            return Answer(context, s =>
            {
                Find(Groups(), "Group", groupId);
                var rows = new List<string[]> { new[] { "Game number", "Date", "Home", "Guest" } };
                foreach (var game in All("Games", "Game").Where(x => x.ReadAInt("GroupId") == groupId))
                {
                    rows.Add(new[]
                    {
                        game.ReadAString("GameNumber"),
                        game.ReadAString("GameDate"),
                        Find(All("Teams", "Team"), "Team", game.ReadAInt("HomeTeamId")).ReadAString("Name"),
                        Find(All("Teams", "Team"), "Team", game.ReadAInt("GuestTeamId")).ReadAString("Name")
                    });
                }
                return Workbook(rows);
            });
        }

        static byte[] Workbook(List<string[]> rows)
        {
            XNamespace ct = "http://schemas.openxmlformats.org/package/2006/content-types";
            XNamespace pr = "http://schemas.openxmlformats.org/package/2006/relationships";
            XNamespace ss = "http://schemas.openxmlformats.org/spreadsheetml/2006/main";
            XNamespace r = "http://schemas.openxmlformats.org/officeDocument/2006/relationships";
            const string officedoc = "http://schemas.openxmlformats.org/officeDocument/2006/relationships/";

            var parts = new Dictionary<string, XElement>
            {
                ["[Content_Types].xml"] = new XElement(ct + "Types",
                    new XElement(ct + "Default", new XAttribute("Extension", "rels"), new XAttribute("ContentType", "application/vnd.openxmlformats-package.relationships+xml")),
                    new XElement(ct + "Default", new XAttribute("Extension", "xml"), new XAttribute("ContentType", "application/xml")),
                    new XElement(ct + "Override", new XAttribute("PartName", "/xl/workbook.xml"), new XAttribute("ContentType", "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet.main+xml")),
                    new XElement(ct + "Override", new XAttribute("PartName", "/xl/worksheets/sheet1.xml"), new XAttribute("ContentType", "application/vnd.openxmlformats-officedocument.spreadsheetml.worksheet+xml"))),
                ["_rels/.rels"] = new XElement(pr + "Relationships",
                    new XElement(pr + "Relationship", new XAttribute("Id", "rId1"), new XAttribute("Type", officedoc + "officeDocument"), new XAttribute("Target", "xl/workbook.xml"))),
                ["xl/workbook.xml"] = new XElement(ss + "workbook", new XAttribute(XNamespace.Xmlns + "r", r),
                    new XElement(ss + "sheets", new XElement(ss + "sheet", new XAttribute("name", "Analysis"), new XAttribute("sheetId", 1), new XAttribute(r + "id", "rId1")))),
                ["xl/_rels/workbook.xml.rels"] = new XElement(pr + "Relationships",
                    new XElement(pr + "Relationship", new XAttribute("Id", "rId1"), new XAttribute("Type", officedoc + "worksheet"), new XAttribute("Target", "worksheets/sheet1.xml"))),
                ["xl/worksheets/sheet1.xml"] = new XElement(ss + "worksheet",
                    new XElement(ss + "sheetData", rows.Select(row => new XElement(ss + "row",
                        row.Select(cell => new XElement(ss + "c", new XAttribute("t", "inlineStr"), new XElement(ss + "is", new XElement(ss + "t", cell))))))))
            };

            using (var output = new MemoryStream())
            {
                using (var zip = new ZipArchive(output, ZipArchiveMode.Create))
                {
                    foreach (var part in parts)
                    {
                        using (var entry = new StreamWriter(zip.CreateEntry(part.Key).Open(), new UTF8Encoding(false)))
                        {
                            entry.Write(new XDocument(new XDeclaration("1.0", "utf-8", "yes"), part.Value).Declaration + part.Value.ToString(SaveOptions.DisableFormatting));
                        }
                    }
                }
                return output.ToArray();
            }
        }
    }
}
