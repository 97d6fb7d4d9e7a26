// Stand-in for the game server (not part of this code): one service object for the request/reply
// contracts of 022 that the proxies of 002 call. It answers from the data file beside it
// (SelderexServer.data.xml) and from what the clients sent before; what they send is kept in
// memory for the run only.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.ServiceModel;
using System.Text;
using System.Xml.Linq;
using RENTELIO.Base.Constants;
using RENTELIO.Base.Enums;
using RENTELIO.Base.Extensions;
using RENTELIO.Base.Types;
using RENTELIO.Selderex.Broadcast.Server.Contracts;
using RENTELIO.Selderex.Server.Contracts.ClientService;
using RENTELIO.Selderex.Server.Contracts.StatisticsService;
using RENTELIO.Selderex.Server.Types.ClientService;
using RENTELIO.Selderex.Server.Types.ClientService.Common;
using RENTELIO.Types.Infrastructure.Messages;

namespace SelderexServer
{
    /// <summary>
    /// All calls run under one lock, so the in-memory state needs no further care.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public partial class SelderexService :
        ICommonClientService,
        IAdminToolClientService,
        IGameClientService,
        IStatisticsClientService,
        IBroadcastClientService
    {
        /// <summary>
        /// A context handed out by LoginEncrypted, OpenGame or RequestGameContext; the last two
        /// are tied to one game file (game and client type).
        /// </summary>
        class Session
        {
            public string Id;
            public XElement User;
            public int? GameId;
            public ClientEnums.Type ClientType;
        }

        readonly object _Lock = new object();
        readonly XElement _Data;
        readonly Dictionary<string, Session> _Sessions = new Dictionary<string, Session>();

        // What the clients sent, kept for the run.
        readonly Dictionary<Tuple<int, ClientEnums.Type>, byte[]> _GameFiles = new Dictionary<Tuple<int, ClientEnums.Type>, byte[]>();
        readonly Dictionary<int, GameClockMessage> _GameClocks = new Dictionary<int, GameClockMessage>();
        readonly List<Tuple<int, GameFile, bool>> _Backups = new List<Tuple<int, GameFile, bool>>();
        readonly List<Tuple<int, int, byte[]>> _Reports = new List<Tuple<int, int, byte[]>>();
        readonly List<Tuple<int, int, byte[]>> _PDFs = new List<Tuple<int, int, byte[]>>();
        readonly List<Tuple<int, string>> _Exceptions = new List<Tuple<int, string>>();

        public SelderexService(XElement data)
        {
            _Data = data;
        }

        #region Answers

        /// <summary>
        /// Answer gives a value, Act none (a separate name, so that a call with an expression
        /// lambda never turns into an ExecutionResult&lt;T&gt; where the contract has a plain
        /// ExecutionResult).
        /// </summary>
        ExecutionResult<T> Answer<T>(ConnectionContext context, Func<Session, T> f)
        {
            var result = new ExecutionResult<T>();
            Run(result, context, true, s => result.Value = f(s));
            return result;
        }

        ExecutionResult Act(ConnectionContext context, Action<Session> f)
        {
            var result = new ExecutionResult();
            Run(result, context, true, f);
            return result;
        }

        /// <summary>
        /// For the broadcast contract, whose calls carry no context.
        /// </summary>
        ExecutionResult<T> AnswerAnyone<T>(Func<T> f)
        {
            var result = new ExecutionResult<T>();
            Run(result, null, false, s => result.Value = f());
            return result;
        }

        ExecutionResult ActAnyone(Action f)
        {
            var result = new ExecutionResult();
            Run(result, null, false, s => f());
            return result;
        }

        /// <summary>
        /// An unknown context gets the not-logged-on error (the proxy turns it into
        /// NotLoggedOnException); a MessageException thrown by an answer becomes its messages,
        /// any other exception the fatal-error message.
        /// </summary>
        void Run(ExecutionResult result, ConnectionContext context, bool needsSession, Action<Session> f)
        {
            lock (_Lock)
            {
                Session session = null;
                if (needsSession && (context == null || context.Id == null || !_Sessions.TryGetValue(context.Id, out session)))
                {
                    var notloggedon = new NotLoggedOnException();
                    result.ExceptionType = ExceptionType.NotLoggedOn;
                    result.Messages.AddRange(notloggedon.Messages);
                    return;
                }

                try
                {
                    f(session);
                }
                catch (MessageException ex)
                {
                    result.Messages.AddRange(ex.Messages);
                }
                catch (Exception ex)
                {
                    // Mono's WCF sends no fault for an exception that leaves an operation: the
                    // client would wait for its timeout.
                    result.Messages.Add(new Message(ex));
                }
            }
        }

        Session NewSession(XElement user, int? gameId, ClientEnums.Type type)
        {
            var session = new Session { Id = Guid.NewGuid().ToString("N"), User = user, GameId = gameId, ClientType = type };
            _Sessions.Add(session.Id, session);
            return session;
        }

        static ConnectionContext ContextOf(Session session)
        {
            return new ConnectionContext { Id = session.Id, UserId = session.User.ReadAInt("Id") };
        }

        #endregion

        #region Passwords

        /// <summary>
        /// The client encrypts with Impleo.Base.Password.AesGenerator: AES-256 CBC, PKCS7, UTF-8,
        /// key KeysConstants.Password, the IV it sends along.
        /// </summary>
        static string DecryptPassword(byte[] encrypted, byte[] iv)
        {
            using (var aes = Aes.Create())
            {
                aes.Mode = CipherMode.CBC;
                aes.Padding = PaddingMode.PKCS7;

                using (var decryptor = aes.CreateDecryptor(KeysConstants.Password, iv))
                {
                    return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(encrypted, 0, encrypted.Length));
                }
            }
        }

        #endregion

        #region Data file

        IEnumerable<XElement> All(string list, string item)
        {
            return _Data.Element(list).Elements(item);
        }

        static XElement Find(IEnumerable<XElement> items, string objectname, int id)
        {
            return Find(items, objectname, "Id", id);
        }

        static XElement Find(IEnumerable<XElement> items, string objectname, string key, int id)
        {
            var found = items.SingleOrDefault(x => x.ReadAInt(key) == id);
            if (found == null)
                throw new NotFoundException(objectname, id);
            return found;
        }

        IEnumerable<XElement> Groups()
        {
            return All("Tournaments", "Tournament").Elements("Group");
        }

        XElement GameElement(int gameId)
        {
            return Find(All("Games", "Game"), "Game", gameId);
        }

        static DateTime GameDateTime(XElement game)
        {
            return game.ReadADate("GameDate") + game.ReadATime("GameTime");
        }

        static byte[] ToBytes(XElement e)
        {
            return Encoding.UTF8.GetBytes(e.ToString(SaveOptions.DisableFormatting));
        }

        /// <summary>
        /// The newest file of the game for the client type: the one sent last, or else the data
        /// file's; null when there is none.
        /// </summary>
        byte[] GameFileOf(int gameId, ClientEnums.Type type)
        {
            byte[] sent;
            if (_GameFiles.TryGetValue(Tuple.Create(gameId, type), out sent))
                return sent;

            var gamedata = GameElement(gameId).Element("GameFile").Element("GameData");
            return gamedata.ReadAInt("ClientType") == (int)type ? ToBytes(gamedata) : null;
        }

        /// <summary>
        /// A file for a client type the game has none of yet: the data file's game information
        /// under that client type. The Shots, FaceOff and ToI files carry their players' Position
        /// and Line as numbers (024's parsers of these files; ToI reads them as integers), the
        /// Game file by name.
        /// </summary>
        byte[] NewGameFile(int gameId, ClientEnums.Type type)
        {
            var gamedata = new XElement(GameElement(gameId).Element("GameFile").Element("GameData"));
            gamedata.SetAttributeValue("ClientType", (int)type);
            if (type != ClientEnums.Type.Game)
            {
                foreach (var player in gamedata.Element("GameInformation").Element("Teams").Descendants("Player"))
                {
                    player.SetAttributeValue("Position", (int)player.ReadAEnum<PlayerEnums.Position>("Position"));
                    player.SetAttributeValue("Line", (int)player.ReadAEnum<PlayerEnums.Line>("Line"));
                }
            }
            return ToBytes(gamedata);
        }

        #endregion
        #region Lookups

        List<Season> SeasonList()
        {
            return All("Seasons", "Season").Select(x => new Season { Id = x.ReadAInt("Id"), Name = x.ReadAString("Name"), Current = x.ReadABool("Current") }).ToList();
        }

        int SeasonOfGroup(int groupId)
        {
            return Find(Groups(), "Group", groupId).Parent.ReadAInt("SeasonId");
        }

        static Venue ToVenue(XElement x)
        {
            return new Venue { Id = x.ReadAInt("Id"), Name = x.ReadAString("Name") };
        }

        static District ToDistrict(XElement x)
        {
            return new District { Id = x.ReadAInt("Id"), Name = x.ReadAString("Name") };
        }

        static Group ToGroup(XElement x)
        {
            return new Group { Id = x.ReadAInt("Id"), Name = x.ReadAString("Name"), GroupNumber = x.ReadAInt("GroupNumber"), TournamentId = x.Parent.ReadAInt("Id") };
        }

        Tournament ToTournament(XElement x)
        {
            var district = Find(All("Districts", "District"), "District", x.ReadAInt("DistrictId"));
            return new Tournament { Id = x.ReadAInt("Id"), Name = x.ReadAString("Name"), DistrictId = district.ReadAInt("Id"), DistrictName = district.ReadAString("Name") };
        }

        /// <summary>
        /// The games that meet every criterion given; SeasonId 0 is no season. Every game of the
        /// data file has its game file, so OnlyWithGameFiles leaves none out.
        /// </summary>
        List<XElement> FindGames(GameSearchCriteria sc)
        {
            return All("Games", "Game").Where(game =>
            {
                var group = Find(Groups(), "Group", game.ReadAInt("GroupId"));
                var tournament = group.Parent;
                var date = game.ReadADate("GameDate");
                var round = game.ReadAInt("Round");

                return (sc.SeasonId == 0 || tournament.ReadAInt("SeasonId") == sc.SeasonId)
                    && (!sc.GameDate.HasValue || date == sc.GameDate.Value.Date)
                    && (!sc.GameDateFrom.HasValue || date >= sc.GameDateFrom.Value.Date)
                    && (!sc.GameDateTo.HasValue || date <= sc.GameDateTo.Value.Date)
                    && (!sc.VenueId.HasValue || game.ReadAInt("VenueId") == sc.VenueId)
                    && (!sc.GameNumber.HasValue || game.ReadAInt("GameNumber") == sc.GameNumber)
                    && (!sc.GroupNumber.HasValue || group.ReadAInt("GroupNumber") == sc.GroupNumber)
                    && (!sc.DistrictId.HasValue || tournament.ReadAInt("DistrictId") == sc.DistrictId)
                    && (!sc.TournamentId.HasValue || tournament.ReadAInt("Id") == sc.TournamentId)
                    && (!sc.GroupId.HasValue || group.ReadAInt("Id") == sc.GroupId)
                    && (!sc.RoundNumberFrom.HasValue || round >= sc.RoundNumberFrom)
                    && (!sc.RoundNumberTo.HasValue || round <= sc.RoundNumberTo);
            }).ToList();
        }

        #endregion
    }
}
