// Stand-in for the game server (not part of this code): IGameClientService, as 002's
// GameClientProxy calls it. Team ids are the teams' ids in their group (TTG ids), as the game
// files carry them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using RENTELIO.Base.Enums;
using RENTELIO.Base.Extensions;
using RENTELIO.Selderex.Server.Types.ClientService;
using RENTELIO.Selderex.Server.Types.ClientService.Game;
using RENTELIO.Types.Infrastructure.Messages;

namespace SelderexServer
{
    public partial class SelderexService
    {
        /// <summary>
        /// Answers the game client's lookups from the data document: a team's players, officials
        /// and club tags, referees by last name, a team's preliminary roster, and a player's
        /// games-played count. That count comes from loading each of the group's stored Game files
        /// as XML and looking for the player under the tournament team. Teams are found by their
        /// Id, except in GetClubTags, which matches TournamentTeamId instead.
        /// </summary>
        XElement TeamElement(int teamId)
        {
            return Find(All("Teams", "Team"), "Team", teamId);
        }

        /// <summary>
        /// The team's players that meet the criteria given; names match from their start, in any
        /// case. Every player listed with a team is on its roster, so OnlyOnRoster leaves none
        /// out.
        /// </summary>
        public ExecutionResult<List<AvailablePlayer>> GetAvailablePlayers(ConnectionContext context, SearchCriteriaPlayer sc)
        {
            return Answer(context, s => TeamElement(sc.TTGId).Elements("Player")
                .Where(x => (!sc.PlayerId.HasValue || x.ReadAInt("Id") == sc.PlayerId)
                            && (string.IsNullOrEmpty(sc.Lastname) || x.ReadAString("Lastname").StartsWith(sc.Lastname, StringComparison.OrdinalIgnoreCase))
                            && (string.IsNullOrEmpty(sc.Firstname) || x.ReadAString("Firstname").StartsWith(sc.Firstname, StringComparison.OrdinalIgnoreCase))
                            && (!sc.Birthdate.HasValue || x.ReadADate("Birthdate") == sc.Birthdate.Value.Date)
                            && (sc.IncludeSuspended != false || !x.ReadABool("Suspended")))
                .Select(x => new AvailablePlayer
                {
                    Id = x.ReadAInt("Id"),
                    Birthdate = x.ReadADate("Birthdate"),
                    Jerseynumber = x.ReadAIntNull("Jerseynumber"),
                    Lastname = x.ReadAString("Lastname"),
                    Firstname = x.ReadAString("Firstname"),
                    Position = x.ReadAStringNull("Position"),
                    Handed = x.ReadAStringNull("Handed"),
                    Nationality = x.ReadAStringNull("Nationality"),
                    TournamentTeamGroupId = sc.TTGId,
                    Suspended = x.ReadABool("Suspended")
                }).ToList());
        }

        public ExecutionResult<List<AvailableTeamOfficial>> GetAvailableTeamOfficials(ConnectionContext context, int teamid)
        {
            return Answer(context, s => TeamElement(teamid).Elements("Official").Select(x => new AvailableTeamOfficial
            {
                Id = x.ReadAInt("Id"),
                PersonId = x.ReadAInt("PersonId"),
                Birthdate = x.ReadADate("Birthdate"),
                Lastname = x.ReadAString("Lastname"),
                Firstname = x.ReadAString("Firstname"),
                Nationality = x.ReadAStringNull("Nationality"),
                TypeId = x.ReadAInt("TypeId")
            }).ToList());
        }

        /// <summary>
        /// Referees whose last name starts with the text, in any case; includeall adds the
        /// inactive ones.
        /// </summary>
        public ExecutionResult<List<AvailableReferee>> SearchReferee(ConnectionContext context, string lastnamesearch, bool includeall)
        {
            return Answer(context, s => All("Referees", "Referee")
                .Where(x => x.ReadAString("Lastname").StartsWith(lastnamesearch ?? string.Empty, StringComparison.OrdinalIgnoreCase)
                            && (includeall || x.ReadABool("Active")))
                .Select(x => new AvailableReferee
                {
                    Id = x.ReadAInt("Id"),
                    Lastname = x.ReadAString("Lastname"),
                    Firstname = x.ReadAString("Firstname"),
                    City = x.ReadAStringNull("City"),
                    Nationality = x.ReadAStringNull("Nationality")
                }).ToList());
        }

        /// <summary>
        /// The Game program (008 TeamService) asks with the team's TournamentTeamId.
        /// </summary>
        public ExecutionResult<List<ClubTag>> GetClubTags(ConnectionContext context, int ttgid)
        {
            return Answer(context, s => Find(All("Teams", "Team"), "Team", "TournamentTeamId", ttgid).Elements("ClubTag").Select(x => new ClubTag
            {
                Id = x.ReadAInt("Id"),
                ClubId = x.ReadAInt("ClubId"),
                TagShortCode = x.ReadAString("TagShortCode"),
                TagId = x.ReadAString("TagId")
            }).ToList());
        }

        /// <summary>
        /// The games played (GP) in the group: the games whose newest Game file lists the player
        /// with the tournament team.
        /// </summary>
        public ExecutionResult<XElement> GetStatsForPlayer(ConnectionContext context, int playerId, int groupId, int tournamentTeamId)
        {
            return Answer(context, s =>
            {
                var gp = All("Games", "Game").Where(x => x.ReadAInt("GroupId") == groupId).Count(x =>
                {
                    var data = GameFileOf(x.ReadAInt("Id"), ClientEnums.Type.Game);
                    return data != null && XDocument.Load(new MemoryStream(data)).Descendants("Team")
                        .Any(t => t.ReadAIntNull("TournamentTeamId") == tournamentTeamId
                                  && t.Descendants("Player").Any(p => p.ReadAIntNull("Id") == playerId));
                });
                return new XElement("PlayerStatisticsSummary", new XAttribute("PlayerId", playerId), new XAttribute("GP", gp));
            });
        }

        /// <summary>
        /// The team's preliminary roster, or null when it has none.
        /// </summary>
        public ExecutionResult<GamePreliminaryRosterModel> GetChangedPreliminaryRosters(ConnectionContext context, int teamGroupId)
        {
            return Answer(context, s =>
            {
                var roster = TeamElement(teamGroupId).Element("PreliminaryRoster");
                if (roster == null)
                    return null;

                return new GamePreliminaryRosterModel
                {
                    TeamId = teamGroupId,
                    ChangedAt = roster.ReadADateTime("ChangedAt"),
                    Players = roster.Elements("Player").Select(x => new PlayerInGame
                    {
                        Id = x.ReadAInt("Id"),
                        PositionCode = x.ReadAString("PositionCode"),
                        JerseyNumber = x.ReadAInt("JerseyNumber"),
                        LineTypeId = x.ReadAInt("LineTypeId"),
                        CaptainTypeId = x.ReadAIntNull("CaptainTypeId"),
                        Starts = x.ReadABool("Starts")
                    }).ToList(),
                    Officials = roster.Elements("Official").Select(x => new OfficialInGame { Id = x.ReadAInt("Id"), OfficialTypeId = x.ReadAInt("OfficialTypeId") }).ToList()
                };
            });
        }
    }
}
