// Stand-in for the game server (not part of this code): IAdminToolClientService, as 002's
// AdminToolClientProxy calls it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using RENTELIO.Base.Enums;
using RENTELIO.Base.Extensions;
using RENTELIO.Selderex.Server.Types.ClientService;
using RENTELIO.Selderex.Server.Types.ClientService.AdminTool;
using RENTELIO.Selderex.Server.Types.ClientService.Common;
using RENTELIO.Types.Infrastructure.Messages;

namespace SelderexServer
{
    public partial class SelderexService
    {
        public ExecutionResult<ConnectionContext> RequestGameContext(ConnectionContext context, int gameId, int clientTypeId)
        {
            return Answer(context, s => ContextOf(NewSession(s.User, GameElement(gameId).ReadAInt("Id"), (ClientEnums.Type)clientTypeId)));
        }

        public ExecutionResult<List<Season>> GetAllSeasons(ConnectionContext context)
        {
            return Answer(context, s => SeasonList());
        }

        public ExecutionResult<List<District>> GetAllDistricts(ConnectionContext context)
        {
            return Answer(context, s => All("Districts", "District").Select(ToDistrict).ToList());
        }

        public ExecutionResult<List<Tournament>> GetTournaments(ConnectionContext context, SearchCriteriaTournament sc)
        {
            return Answer(context, s => All("Tournaments", "Tournament")
                .Where(x => x.ReadAInt("SeasonId") == sc.SeasonId
                            && (!sc.DistrictId.HasValue || x.ReadAInt("DistrictId") == sc.DistrictId)
                            && (!sc.ExcludeTest || !x.ReadABool("IsTest")))
                .Select(ToTournament).ToList());
        }

        public ExecutionResult<List<Group>> GetGroups(ConnectionContext context, int tournamentid)
        {
            return Answer(context, s => Find(All("Tournaments", "Tournament"), "Tournament", tournamentid).Elements("Group").Select(ToGroup).ToList());
        }

        /// <summary>
        /// The group's document of the StatEntityEnums.XmlDocumentType asked for, as XML (not
        /// compressed): the team rosters in the form 005's PDFReportService reads them, any other
        /// type the group's games and teams.
        /// </summary>
        public ExecutionResult<byte[]> GetStatEntityXML(ConnectionContext context, int entityId, int xmlDocId)
        {
            return Answer(context, s =>
            {
                var group = Find(Groups(), "Group", entityId);
                var teams = All("Teams", "Team").Where(x => x.ReadAInt("GroupId") == entityId).ToList();
                var about = new[] { new XAttribute("GroupId", entityId), new XAttribute("GroupName", group.ReadAString("Name")), new XAttribute("XmlDocumentType", xmlDocId) };
                if (xmlDocId == (int)StatEntityEnums.XmlDocumentType.TeamRosters)
                    return TeamRostersXml(teams, about);

                var games = All("Games", "Game").Where(x => x.ReadAInt("GroupId") == entityId);
                return StatisticsXml(games, teams, about);
            });
        }

        byte[] TeamRostersXml(List<XElement> teams, XAttribute[] about)
        {
            return ToBytes(new XElement("TeamRosters", about, Codes(teams)));
        }

        /// <summary>
        /// The venues with their contacts and the teams with their venue (TeamVenues, and Default
        /// for the one they play at), players and officials, under Codes: the section 005's
        /// PDFReportService reads of a team-rosters document.
        /// </summary>
        XElement Codes(IEnumerable<XElement> teams)
        {
            return new XElement("Codes",
                new XElement("Venues", All("Venues", "Venue").Select(x => new XElement(x))),
                new XElement("Teams", teams.Select(x => new XElement("Team",
                    x.Attributes(),
                    new XElement("TeamVenues", new XElement("Venue", new XAttribute("Id", x.ReadAInt("VenueId")))),
                    new XElement("Default", new XElement("Venue", new XAttribute("Id", x.ReadAInt("VenueId")))),
                    new XElement("Players", x.Elements("Player").Select(p => new XElement(p))),
                    new XElement("Officials", x.Elements("Official").Select(o => new XElement(o)))))));
        }

        public ExecutionResult<List<OutputFormat>> GetOutputFormats(ConnectionContext context, int groupid)
        {
            return Answer(context, s => Find(Groups(), "Group", groupid).Elements("OutputFormat").Select(x => new OutputFormat
            {
                Id = x.ReadAInt("Id"),
                Name = x.ReadAString("Name"),
                OutputFormatGroupId = x.ReadAInt("OutputFormatGroupId"),
                XMLDocumentTypeId = x.ReadAInt("XMLDocumentTypeId")
            }).ToList());
        }

        public ExecutionResult PublishPDF(ConnectionContext context, int groupId, byte[] data, int formatId)
        {
            return Act(context, s =>
            {
                Find(Find(Groups(), "Group", groupId).Elements("OutputFormat"), "OutputFormat", formatId);
                _PDFs.Add(Tuple.Create(groupId, formatId, data));
            });
        }

        /// <summary>
        /// The admin tool passes the game id here (GamefilesVM: SelectedGame.GameId); the file
        /// goes out compressed, like OpenGame's.
        /// </summary>
        public ExecutionResult<byte[]> FetchGamefile(ConnectionContext context, int gamenumber, int clienttypeid)
        {
            return Answer(context, s =>
            {
                var data = GameFileOf(gamenumber, (ClientEnums.Type)clienttypeid);
                if (data == null)
                    throw new NotFoundException("Game file", gamenumber);
                return data.Compress();
            });
        }

        /// <summary>
        /// The file comes as read from disk (not compressed) and replaces the game's file of that
        /// client type.
        /// </summary>
        public ExecutionResult ImportGameFile(ConnectionContext context, int gameid, int gamefiletype, byte[] gamefiledata)
        {
            return Act(context, s => _GameFiles[Tuple.Create(GameElement(gameid).ReadAInt("Id"), (ClientEnums.Type)gamefiletype)] = gamefiledata);
        }

        /// <summary>
        /// The stand-in keeps no standings or statistics to redo; it checks that the groups and
        /// games exist.
        /// </summary>
        public ExecutionResult UpdateGroups(ConnectionContext context, UpdateGroupsParameters parameters)
        {
            return Act(context, s =>
            {
                foreach (var id in parameters.GroupIds ?? new List<int>())
                    Find(Groups(), "Group", id);
                foreach (var id in parameters.GameIds ?? new List<int>())
                    GameElement(id);
            });
        }

        public ExecutionResult<List<XSLFile>> GetXSLFiles(ConnectionContext context)
        {
            return Answer(context, s => All("XslFiles", "XslFile").Select(x => new XSLFile
            {
                Id = x.ReadAInt("Id"),
                Name = x.ReadAString("Name"),
                Description = x.ReadAStringNull("Description")
            }).ToList());
        }

        public ExecutionResult InvalidateXSLFiles(ConnectionContext context, List<int> files)
        {
            return Act(context, s => files.ForEach(id => Find(All("XslFiles", "XslFile"), "XSL file", id)));
        }

        public ExecutionResult PostGameIds(ConnectionContext context, PostWorkerParamters param)
        {
            return Act(context, s => (param.GameIds ?? new List<int>()).ForEach(id => GameElement(id)));
        }
    }
}
