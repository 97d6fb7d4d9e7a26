/*
 * Reads a game file from XML and checks that it comes from a home or guest time-on-ice client. It
 * builds the domain game with its setup and both teams, then replays every GameEvent into it in
 * ascending Id order through AddEvent. AddEvent also accepts later single events, and it requires
 * each id to follow the last one applied without a gap. After each event the file records that
 * event's id, type, period and clock, plus the id of the last event that affects statistics. It
 * then clears the game's statistics, display and event lists.
 */
using RENTELIO.Statistics.SingleGame.Common;
using RENTELIO.Statistics.SingleGame.Common.Domain;
using System;
using System.IO;
using System.Xml.Linq;
using RENTELIO.Base.Extensions;
using RENTELIO.Statistics.SingleGame.ToI.Domain;
using RENTELIO.Statistics.SingleGame.ToI.Domain.Events;
using RENTELIO.Statistics.SingleGame.ToI.Domain.Setup;
using RENTELIO.Statistics.SingleGame.ToI.Parser;
using RENTELIO.Types.Infrastructure.Messages;
using System.Linq;
using static RENTELIO.Base.Enums.ClientEnums;
using Type = RENTELIO.Base.Enums.ClientEnums.Type;

namespace RENTELIO.Statistics.SingleGame.ToI {
    [Serializable]
    public class ToIFile : GameFileBase {
        /// <summary>
        /// Starts at 0, so the first event must have Id 1.
        /// </summary>
        int _LastEventId;
        int? _LastStatisticsAffectingEventId;

        public int? LastEventPeriod { get; private set; }
        public int? LastEventTimeInPeriod { get; private set; }

        public override int LastEventId {
            get { return _LastEventId; }
        }
        public override int? LastStatisticsAffectingEventId {
            get { return _LastStatisticsAffectingEventId; }
        }

        public ToIFileEvent? LastEventType { get; set; }
        public bool IsHomeClient {
            get { return Game.IsHomeClient; }
        }
        public bool IsGuestClient {
            get { return Game.IsGuestClient; }
        }

        public Domain.Game Game { get; private set; }

        /// <summary>
        /// Parses raw bytes as XML; a null ishome lets the client type in the file decide the side.
        /// </summary>
        public static ToIFile Create(byte[] gfbytes, bool? ishome = null) {
            return new ToIFile(XDocument.Load(new MemoryStream(gfbytes)), ishome);
        }

        public ToIFile(XDocument gamefile, bool? ishome = null) {
            //Handle GameData
            var gamedata = gamefile.Element("GameData");
            CreatedAt = gamedata.ReadADateTimeNull("CreatedAt");

            //Handle client
            var clienttype = gamedata.ReadAInt("ClientType");
            // Only the home and guest time-on-ice client types are accepted.
            if (clienttype != Type.ToIHome.ToId() && clienttype != Type.ToIGuest.ToId())
                throw new ValidationException("Wrong Client Type");

            if (!ishome.HasValue) {
                ishome = (clienttype == Type.ToIHome.ToId());
            }

            // An explicit side must agree with the file: a ToIGuest file with ishome true throws
            // here, and a ToIHome file with ishome false throws below.
            if ((clienttype != Type.ToIHome.ToId()) && (ishome == true))
                throw new ValidationException("Wrong Client Type");

            if ((clienttype != Type.ToIGuest.ToId()) && (ishome == false))
                throw new ValidationException("Wrong Client Type");
            //End handle client

            var gameinfo = gamedata.Element("GameInformation");
            Game = CreateGame(gameinfo, ishome.Value);
            //End handle GameData

            EditedUsers = this.parseGameLog(gamefile);

            _LastEventId = 0;
            // The first descendant is the root element, so every GameEvent in the document is
            // replayed. Sorting by Id lets events stored out of order pass, as long as the ids run
            // 1, 2, 3 with no gap or duplicate.
            foreach (var evt in gamefile.Descendants().First().Descendants("GameEvent").OrderBy(x => (int)x.Attribute("Id"))) {
                AddEvent(evt);
            }
        }

        private Domain.Game CreateGame(XElement gameinfo, bool ishome) {
            var game = new Domain.Game(gameinfo.ReadAInt("Id"), ishome);
            game.Information.Parse(gameinfo);

            game.Setup.Parse(gameinfo.Element("Setup"));

            //Handle Teams
            var teams = gameinfo.Element("Teams");
            if (teams == null)
                throw new ValidationException("Missing Teams node");

            // SingleOrDefault throws if two Team nodes share a Type, and Single throws on a Team
            // node without a Type attribute.
            var home = teams.Elements("Team").SingleOrDefault(x => x.Attributes("Type").Single().Value == "Home");
            var guest = teams.Elements("Team").SingleOrDefault(x => x.Attributes("Type").Single().Value == "Guest");

            if (home == null || guest == null)
                throw new ValidationException("Missing team(s)");

            game.HomeTeam.Parse(home);
            game.GuestTeam.Parse(guest);
            //End handle teams

            return game;
        }

        public override void AddEvent(XElement eventnode) {
            if (Game == null)
                throw new ValidationException("Game is null");

            EventParserBase evnt = new EventParserFactory().Create(eventnode);

            // Validate EventNo relative to LastEvent
            if (evnt.Id != LastEventId + 1)
                throw new ValidationException("Event Numbering error. Expected '{0}', Got '{1}'.", LastEventId + 1, evnt.Id);

            // "Run" the event - run a game statistics
            lock (Game)
                evnt.Run(Game);

            LastEventType = evnt.Type;
            _LastEventId = evnt.Id;
            LastEventPeriod = evnt.Period;
            // An event without a clock keeps the previous clock value.
            LastEventTimeInPeriod = evnt.TimeInPeriod ?? LastEventTimeInPeriod;
            // This check runs after the last-event fields are updated, so an unlisted event type
            // throws here with those fields already changed and the lists left uncleared.
            if (evnt.Type.IsAffectingStatistics())
                _LastStatisticsAffectingEventId = evnt.Id;

            // Clear display list - so that memory does not blow up
            Game.ClearStatistics();
            Game.ClearDisplayList();
            Game.ClearEventList();
        }
    }

    public static class ToIFileEventExtensions {
        /// <summary>
        /// Only Shift affects statistics; the listed non-statistics types return false and any
        /// other value throws ArgumentOutOfRangeException.
        /// </summary>
        public static bool IsAffectingStatistics(this ToIFileEvent e) {
            switch (e) {
                case ToIFileEvent.Period:
                case ToIFileEvent.DeletePeriod:
                case ToIFileEvent.Players:
                case ToIFileEvent.Group:
                case ToIFileEvent.GameClock:
                case ToIFileEvent.OutOfGame:
                case ToIFileEvent.PublishReport:
                case ToIFileEvent.PositionSwitch:
                    return false;
                case ToIFileEvent.Shift:
                    return true;
                default:
                    throw new ArgumentOutOfRangeException("e");
            }
        }
    }
}
