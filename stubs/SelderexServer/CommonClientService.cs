// Stand-in for the game server (not part of this code): ICommonClientService, as 002's
// CommonClientProxy calls it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using RENTELIO.Base.Enums;
using RENTELIO.Base.Extensions;
using RENTELIO.Base.Types;
using RENTELIO.Selderex.Server.Types.ClientService;
using RENTELIO.Selderex.Server.Types.ClientService.Common;
using RENTELIO.Selderex.Server.Types.ClientService.Game;
using RENTELIO.Types.Extensions;
using RENTELIO.Types.Infrastructure.Messages;

namespace SelderexServer
{
    public partial class SelderexService
    {
        /// <summary>
        /// Serves the common client calls from an XML data document and from in-memory tables: each
        /// call runs through Answer, Act or Run with the caller's context, reads users, games,
        /// groups, venues, teams and logos from the data, and keeps game files, clocks, reports,
        /// backups and logged exceptions in dictionaries and lists. LoginEncrypted decrypts the
        /// password, checks it against the stored hash and opens a session with no game. OpenGame
        /// and OpenGameNoCreate open a further session tied to a game and client type, and
        /// CloseGame, UpdateGameFile and PublishReport need that session's context. In this stub
        /// LoginUi, Login, GetGameIdForCurrentSeason and OpenGameWeb throw NotSupportedException.
        /// </summary>
        public ExecutionResult<LoginResult> LoginEncrypted(string username, byte[] password, byte[] key, ClientVersionInfo clientVersionInfo)
        {
            var result = new ExecutionResult<LoginResult>();
            Run(result, null, false, s =>
            {
                var user = All("Users", "User").SingleOrDefault(x => x.ReadAString("LoginName") == username);
                string plain = null;
                try
                {
                    plain = DecryptPassword(password, key);
                }
                catch (CryptographicException)
                {
                }

                // The data file keeps the hash the clients keep (025 PasswordExtensions).
                if (user == null || !plain.VerifyHash(user.ReadAString("PasswordHash")))
                    throw new MessageException("Wrong username or password");

                var session = NewSession(user, null, ClientEnums.Type.None);
                result.Value = new LoginResult
                {
                    UserId = user.ReadAInt("Id"),
                    CommonName = user.ReadAString("CommonName"),
                    HasOldSeasonAccess = user.ReadABool("HasOldSeasonAccess"),
                    IsSysAdmin = user.ReadABool("IsSysAdmin"),
                    CanAdminToolUpdatePublish = user.ReadABool("CanAdminToolUpdatePublish"),
                    Context = ContextOf(session),
                    SupportUsers = user.Elements("SupportUser").Select(x => new SupportUserLookup
                    {
                        Id = x.ReadAInt("Id"),
                        Firstname = x.ReadAString("Firstname"),
                        Lastname = x.ReadAString("Lastname"),
                        Mail = x.ReadAString("Mail")
                    }).ToList()
                };
            });
            return result;
        }

        public ExecutionResult<LoginResult> LoginUi(string ui, ClientVersionInfo clientVersionInfo) { throw new NotSupportedException(); }

        public ExecutionResult<LoginResult> Login(string username, string password, ClientVersionInfo clientVersionInfo) { throw new NotSupportedException(); }

        public ExecutionResult Ping(ConnectionContext context)
        {
            return Act(context, s => { });
        }

        public ExecutionResult Logout(ConnectionContext context)
        {
            return Act(context, s => _Sessions.Remove(s.Id));
        }

        public ExecutionResult<IList<Season>> Seasons(ConnectionContext context)
        {
            return Answer<IList<Season>>(context, s => SeasonList());
        }

        /// <summary>
        /// The venues of the season's games.
        /// </summary>
        public ExecutionResult<IList<Venue>> Venues(ConnectionContext context, int seasonid)
        {
            return Answer<IList<Venue>>(context, s =>
            {
                var venueids = All("Games", "Game").Where(x => SeasonOfGroup(x.ReadAInt("GroupId")) == seasonid).Select(x => x.ReadAInt("VenueId")).ToList();
                return All("Venues", "Venue").Where(x => venueids.Contains(x.ReadAInt("Id"))).Select(ToVenue).ToList();
            });
        }

        public ExecutionResult<int> GetGameIdForCurrentSeason(ConnectionContext context, int gameNumber) { throw new NotSupportedException(); }

        public ExecutionResult<GameSearchResult> SearchGames(ConnectionContext context, GameSearchCriteria sc)
        {
            return Answer(context, s =>
            {
                var result = new GameSearchResult();
                foreach (var game in FindGames(sc))
                {
                    var group = Find(Groups(), "Group", game.ReadAInt("GroupId"));
                    var tournament = group.Parent;
                    var district = Find(All("Districts", "District"), "District", tournament.ReadAInt("DistrictId"));
                    var venue = Find(All("Venues", "Venue"), "Venue", game.ReadAInt("VenueId"));
                    var home = Find(All("Teams", "Team"), "Team", game.ReadAInt("HomeTeamId"));
                    var guest = Find(All("Teams", "Team"), "Team", game.ReadAInt("GuestTeamId"));

                    result.Games.Add(new Game
                    {
                        Id = game.ReadAInt("Id"),
                        ClientType = (ClientEnums.Type)game.Element("GameFile").Element("GameData").ReadAInt("ClientType"),
                        GameNumber = game.ReadAInt("GameNumber"),
                        HomeTeamName = home.ReadAString("Name"),
                        GuestTeamName = guest.ReadAString("Name"),
                        HomeTeamNameShort = home.ReadAString("Shortname"),
                        GuestTeamNameShort = guest.ReadAString("Shortname"),
                        GameDateTime = GameDateTime(game),
                        VenueId = venue.ReadAInt("Id"),
                        GroupId = group.ReadAInt("Id"),
                        IsTest = game.ReadABool("IsTest")
                    });
                    if (result.Groups.All(x => x.Id != group.ReadAInt("Id")))
                        result.Groups.Add(ToGroup(group));
                    if (result.Tournaments.All(x => x.Id != tournament.ReadAInt("Id")))
                        result.Tournaments.Add(ToTournament(tournament));
                    if (result.Districts.All(x => x.Id != district.ReadAInt("Id")))
                        result.Districts.Add(ToDistrict(district));
                    if (result.Venues.All(x => x.Id != venue.ReadAInt("Id")))
                        result.Venues.Add(ToVenue(venue));
                }
                return result;
            });
        }

        public ExecutionResult BackupGameFile(ConnectionContext context, GameFile gamefile, bool waslocal)
        {
            return Act(context, s => _Backups.Add(Tuple.Create(s.User.ReadAInt("Id"), gamefile, waslocal)));
        }

        /// <summary>
        /// Opens the newest file of the game for the client type under a new context tied to it;
        /// openAsNew, or a client type the game has no file of yet, starts from the data file's
        /// game information. The file goes out compressed.
        /// </summary>
        public ExecutionResult<OpenResult> OpenGame(ConnectionContext context, int gameid, ClientEnums.Type clienttype, bool openAsNew)
        {
            return Answer(context, s =>
            {
                var data = openAsNew ? null : GameFileOf(gameid, clienttype);
                if (data == null)
                {
                    data = NewGameFile(gameid, clienttype);
                    _GameFiles[Tuple.Create(gameid, clienttype)] = data;
                }
                return OpenResultOf(s, gameid, clienttype, data);
            });
        }

        public ExecutionResult<OpenResult> OpenGameWeb(ConnectionContext context, int gameid, ClientEnums.Type clienttype) { throw new NotSupportedException(); }

        public ExecutionResult<OpenResult> OpenGameNoCreate(ConnectionContext context, int gameid, ClientEnums.Type clienttype)
        {
            return Answer(context, s =>
            {
                var data = GameFileOf(gameid, clienttype);
                if (data == null)
                    throw new NotFoundException("Game file", gameid);
                return OpenResultOf(s, gameid, clienttype, data);
            });
        }

        OpenResult OpenResultOf(Session s, int gameid, ClientEnums.Type clienttype, byte[] data)
        {
            return new OpenResult
            {
                Id = gameid,
                GameData = data.Compress(),
                TemplateOrGroupAccess = s.User.ReadABool("TemplateOrGroupAccess"),
                Context = ContextOf(NewSession(s.User, gameid, clienttype))
            };
        }

        public ExecutionResult CloseGame(ConnectionContext context)
        {
            return Act(context, s =>
            {
                OpenGameOf(s);
                _Sessions.Remove(s.Id);
            });
        }

        /// <summary>
        /// The file comes compressed (CommonClientProxy compresses it); it replaces the file of
        /// the context's game and client type.
        /// </summary>
        public ExecutionResult UpdateGameFile(ConnectionContext context, byte[] gamefiledata, GameClockMessage gameclock)
        {
            return Act(context, s =>
            {
                var gameid = OpenGameOf(s);
                _GameFiles[Tuple.Create(gameid, s.ClientType)] = gamefiledata.DeCompress();
                _GameClocks[gameid] = gameclock;
            });
        }

        static int OpenGameOf(Session s)
        {
            if (!s.GameId.HasValue)
                throw new GameNotOpenException();
            return s.GameId.Value;
        }

        public ExecutionResult LogException(ConnectionContext context, string message, string stacktrace)
        {
            return Act(context, s => _Exceptions.Add(Tuple.Create(s.User.ReadAInt("Id"), message + Environment.NewLine + stacktrace)));
        }

        public ExecutionResult LogExceptions(ConnectionContext context, List<string> messages)
        {
            return Act(context, s => _Exceptions.AddRange(messages.Select(x => Tuple.Create(s.User.ReadAInt("Id"), x))));
        }

        /// <summary>
        /// A report of the context's game; it comes compressed.
        /// </summary>
        public ExecutionResult PublishReport(ConnectionContext context, int reporttype, byte[] data)
        {
            return Act(context, s => _Reports.Add(Tuple.Create(OpenGameOf(s), reporttype, data.DeCompress())));
        }

        public ExecutionResult<byte[]> GetReportLogos(ConnectionContext context, int gameId, int logoTypeId, DateTime? changedAt)
        {
            return Answer(context, s => Logo("GameId", GameElement(gameId).ReadAInt("Id"), logoTypeId, changedAt));
        }

        public ExecutionResult<byte[]> GetTournamentLogos(ConnectionContext context, int tournamentGroupId, int logoTypeId, DateTime? changedAt)
        {
            return Answer(context, s => Logo("GroupId", Find(Groups(), "Group", tournamentGroupId).ReadAInt("Id"), logoTypeId, changedAt));
        }

        /// <summary>
        /// An empty array when there is no such logo, or when it has not changed since changedAt
        /// (the client then keeps its own copy).
        /// </summary>
        byte[] Logo(string owner, int ownerId, int logoTypeId, DateTime? changedAt)
        {
            var logo = All("ReportLogos", "ReportLogo").FirstOrDefault(x => x.ReadAIntNull(owner) == ownerId && x.ReadAInt("LogoTypeId") == logoTypeId);
            if (logo == null || (changedAt.HasValue && logo.ReadADateTime("ChangedAt") <= changedAt.Value))
                return new byte[0];
            return Convert.FromBase64String(logo.Value);
        }

        public ExecutionResult<SupportContactInfo> GetSupportContactInfo(ConnectionContext context, int tournamentId)
        {
            return Answer(context, s =>
            {
                var tournament = Find(All("Tournaments", "Tournament"), "Tournament", tournamentId);
                if (tournament.ReadAStringNull("SupportEmail") == null && tournament.ReadAStringNull("SupportMobile") == null)
                    return null;
                return new SupportContactInfo { Email = tournament.ReadAStringNull("SupportEmail"), Mobile = tournament.ReadAStringNull("SupportMobile") };
            });
        }

        public ExecutionResult<List<PeriodSetup>> GetPeriodSetups(ConnectionContext context)
        {
            return Answer(context, s => All("PeriodSetups", "PeriodSetup").Select(x => new PeriodSetup
            {
                Id = x.ReadAInt("Id"),
                Name = x.ReadAString("Name"),
                RegularPeriodLength = x.ReadAInt("RegularPeriodLength"),
                RegularPeriods = x.ReadAInt("RegularPeriods"),
                OvertimeTypeId = x.ReadAInt("OvertimeTypeId"),
                OvertimeLength = x.ReadAInt("OvertimeLength"),
                OvertimeCount = x.ReadAInt("OvertimeCount"),
                OvertimeSkaterCount = x.ReadAInt("OvertimeSkaterCount"),
                OvertimeName = x.ReadAStringNull("OvertimeName"),
                SwapSides = x.ReadABool("SwapSides"),
                GWSCount = x.ReadAInt("GWSCount"),
                GWSName = x.ReadAStringNull("GWSName"),
                GWSLength = x.ReadAInt("GWSLength")
            }).ToList());
        }
    }
}
