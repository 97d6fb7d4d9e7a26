/*
 * Loads a face-off game file. The GameData root supplies the creation time, game information,
 * setup and both teams, and then every GameEvent element is replayed through AddEvent in Id order.
 * AddEvent requires consecutive ids starting at 1 and runs each event's parser against the game
 * under a lock. It records the last id, type and last statistics-affecting id, then clears the
 * game's statistics and display list.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using RENTELIO.Statistics.SingleGame.Common;
using RENTELIO.Statistics.SingleGame.FaceOff.Display;
using RENTELIO.Base.Enums;
using RENTELIO.Statistics.SingleGame.FaceOff.Domain;
using RENTELIO.Statistics.SingleGame.FaceOff.Parser.Events;
using RENTELIO.Base.Extensions;
using RENTELIO.Statistics.SingleGame.FaceOff.Domain.Setup;
using RENTELIO.Statistics.SingleGame.Common.Domain;
using RENTELIO.Types.Infrastructure.Messages;


namespace RENTELIO.Statistics.SingleGame.FaceOff
{
    [Serializable]
    public class FaceOffFile : GameFileBase
    {
        private int _LastEventId;
        /// <summary>
        /// Null until an event whose type affects statistics arrives; after that, the id of the
        /// latest such event.
        /// </summary>
        private int? _LastStatisticsAffectingEventId;

        public static FaceOffFile Create(byte[] gfbytes)
        {
            MemoryStream memstream = new MemoryStream(gfbytes);
            return new FaceOffFile(XDocument.Load(memstream));
        }

        public override int LastEventId => _LastEventId;
        public override int? LastStatisticsAffectingEventId => _LastStatisticsAffectingEventId;

        public Domain.Game Game { get; private set; }
        public FaceOffEvent? LastEventType { get; set; }

        public FaceOffFile(XDocument gamefile)
        {
            var gamedata = gamefile.Element("GameData");
            CreatedAt = gamedata.ReadADateTimeNull("CreatedAt");

            var gameinfo = gamedata.Element("GameInformation");
            this.Game = createGame(gameinfo);

            EditedUsers = parseGameLog(gamefile);

            _LastEventId = 0;
            // The first descendant is the root element; a GameEvent without an Id attribute makes
            // the int cast throw.
            foreach (var node in gamefile.Descendants().First().Descendants("GameEvent").OrderBy(x => (int)x.Attribute("Id")))
            {
                AddEvent(node);
            }
        }

        private Domain.Game createGame(XElement gameinfo)
        {
            var game = new Domain.Game(gameinfo.ReadAInt("Id"));
            game.Information.Parse(gameinfo);

            game.Setup.Parse(gameinfo.Element("Setup"));

            var teams = gameinfo.Element("Teams");
            if (teams == null) throw new ValidationException("Missing Teams node");

            // Each Team needs exactly one Type attribute; two Home or two Guest teams make
            // SingleOrDefault throw.
            var home = teams.Elements("Team").SingleOrDefault(x => x.Attributes("Type").Single().Value == "Home");
            var guest = teams.Elements("Team").SingleOrDefault(x => x.Attributes("Type").Single().Value == "Guest");

            if (home == null || guest == null) throw new ValidationException("Missing team(s)");

            game.HomeTeam.Parse(home);
            game.GuestTeam.Parse(guest);
            
            return game;
        }

        public override void AddEvent(XElement eventnode)
        {
            if (this.Game == null) throw new ValidationException("Game is null");
            var parser = new EventParserFactory().Create(eventnode);

            // Because _LastEventId starts at 0, the first event must be 1; after 1, 2 and 3, an
            // event with id 5 throws, expecting 4.
            if (parser.Id != this.LastEventId + 1)
            {
                throw new ValidationException("Event Numbering error. Expected '{0}', Got '{1}'.", this.LastEventId + 1, parser.Id);
            }

            // Run calls for this game do not interleave with other code that locks the same Game
            // instance.
            lock (Game)
            {
                parser.Run(Game);
            }

            this.LastEventType = parser.Type;

            _LastEventId = parser.Id;

            if (parser.Type.IsAffectingStatistics())
            {
                _LastStatisticsAffectingEventId = parser.Id;
            }

            _LastEventId = parser.Id;

            // Cleared after every event, including ones that do not affect statistics.
            this.Game.ClearStatistics();
            this.Game.ClearDisplayList();
        }

    }
}
