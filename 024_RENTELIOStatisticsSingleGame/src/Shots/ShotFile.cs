/*
 * Turns a shots game file (XML with a GameData root) into a Domain.Game by replaying its GameEvent
 * elements in order. The constructor first checks that the file's ClientType is a shots home or
 * shots guest type and agrees with the requested side. It then builds the game and both teams from
 * GameInformation and reads the game log into EditedUsers. Finally it feeds each event to
 * AddEvent. AddEvent requires ids to run 1, 2, 3 with no gaps, runs each event's parser against
 * the game, and records the last event id, last event type and last statistics-affecting id.
 */
namespace RENTELIO.Statistics.SingleGame.Shots
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Xml.Linq;
    using Base.Extensions;
    using Common;
    using Common.Domain;
    using Domain;
    using Domain.Setup;
    using Parser.Events;
    using Types.Infrastructure.Messages;
    using Type = Base.Enums.ClientEnums.Type;

    [Serializable()]
    public class ShotFile : GameFileBase
    {
        private int _LastEventId = 0;
        public override int LastEventId
        {
            get { return _LastEventId; }
        }
        private int? _LastStatisticsAffectingEventId = null;
        public override int? LastStatisticsAffectingEventId
        {
            get { return _LastStatisticsAffectingEventId; }
        }
        public ShotFileEvent? LastEventType { get; set; }
        public bool IsHomeClient { get { return Game.IsHomeClient; } }
        public bool IsGuestClient { get { return Game.IsGuestClient; } }
        public Domain.Game Game { get; private set; }

        public static ShotFile Create(byte[] gfbytes, bool? ishome = null)
        {
            // The bytes are read as XML from a MemoryStream, and ishome is passed on unchanged.
            return new ShotFile(XDocument.Load(new MemoryStream(gfbytes)), ishome);
        }

        public ShotFile(XDocument gamefile, bool? ishome = null)
        {
            var gamexml = gamefile.Element("GameData");
            CreatedAt = gamexml.ReadADateTimeNull("CreatedAt");
            var clientType = gamexml.ReadAInt("ClientType");

            // Only the two shots client types are accepted; any other ClientType stops loading
            // here.
            if (clientType != Type.ShotsHome.ToId()
                && clientType != Type.ShotsGuest.ToId())
            {
                throw new ValidationException("Wrong Client Type");
            }

            // With no side given, the side follows the file, so the two checks below cannot fail.
            // An explicit mismatch, such as a ShotsGuest file loaded with ishome true, throws at
            // the first check.
            if (!ishome.HasValue)
            {
                ishome = clientType == Type.ShotsHome.ToId();
            }

            if ((clientType != Type.ShotsHome.ToId()) && (ishome == true))
            {
                throw new ValidationException("Wrong Client Type");
            }

            if ((clientType != Type.ShotsGuest.ToId()) && (ishome == false))
            {
                throw new ValidationException("Wrong Client Type");
            }

            var gameinfo = gamexml.Element("GameInformation");
            Game = createGame(gameinfo, ishome.Value);
            EditedUsers = parseGameLog(gamefile);
            // Reset before the replay, so the first event in the file must have Id 1.
            _LastEventId = 0;
            // Events are taken from under the document's first descendant and sorted by the
            // integer value of their Id attribute. File order therefore does not matter, but the
            // numbering must still be complete.
            var events = gamefile.Descendants()
                .First().Descendants("GameEvent")
                .OrderBy(x => (int) x.Attribute("Id"));
            foreach (var e in events)
            {
                AddEvent(e);
            }
        }

        private Domain.Game createGame(XElement gameinfo, bool ishome)
        {
            var game = new Domain.Game(gameinfo.ReadAInt("Id"), ishome);
            game.Information.Parse(gameinfo);
            game.Setup.Parse(gameinfo.Element("Setup"));

            var teams = gameinfo.Element("Teams");
            if (teams == null)
            {
                throw new ValidationException("Missing Teams node");
            }

            // SingleOrDefault throws if two teams share a Type, and Single throws if a Team
            // element has no Type attribute.
            var HomeTeamNode = teams.Elements("Team").SingleOrDefault(x => x.Attributes("Type").Single().Value == "Home");
            var GuestTeamNode = teams.Elements("Team").SingleOrDefault(x => x.Attributes("Type").Single().Value == "Guest");
            if ((HomeTeamNode == null) || (GuestTeamNode == null))
            {
                throw new ValidationException("Missing team(s)");
            }

            game.HomeTeam.Parse(HomeTeamNode);
            game.GuestTeam.Parse(GuestTeamNode);

            return game;

        }

        public override void AddEvent(XElement eventnode)
        {
            if (Game == null)
            {
                throw new ValidationException("Game is null");
            }

            var parser = new EventParserFactory().Create(eventnode);
            // The id is checked before the parser runs, so a gap or a duplicate leaves the game
            // and the counters as they were. For example, after event 3 only 4 is accepted.
            if (parser.Id != LastEventId + 1)
            {
                throw new ValidationException("Event Numbering error. Expected '{0}', Got '{1}'.", new object[] { LastEventId + 1, parser.Id });
            }

            // Parser runs are serialised with any other code that locks this same Game instance.
            lock (Game)
            {
                parser.Run(Game);
            }

            LastEventType = parser.Type;
            _LastEventId = parser.Id;
            // Per IsAffectingStatistics, only Action events move this id. An event type that
            // method does not handle throws here, after the game has already been changed.
            if (parser.Type.IsAffectingStatistics())
            {
                _LastStatisticsAffectingEventId = parser.Id;
            }

            // The game's statistics, display list and draw list are cleared after every event.
            Game.ClearStatistics();
            Game.ClearDisplayList();
            Game.ClearDrawList();
        }
    }
}
