using System.Linq;
using System.IO;
using System.Xml.Linq;
using System.Xml.XPath;
using RENTELIO.Statistics.SingleGame.Common;
using RENTELIO.Statistics.SingleGame.FOLight.Domain;
using System;
using System.Linq.Expressions;
using RENTELIO.Base.Extensions;
using RENTELIO.Statistics.SingleGame.Common.Domain;
using RENTELIO.Statistics.SingleGame.FOLight.Domain.Setup;
using RENTELIO.Types.Infrastructure.Messages;
using RENTELIO.Statistics.SingleGame.FOLight.Parser.Events;

namespace RENTELIO.Statistics.SingleGame.FOLight
{
    /// <summary>
    /// Defines the <see cref="FOLightFile" />
    /// </summary>
    [Serializable]
    public class FOLightFile : GameFileBase
    {
        /// <summary>
        /// Defines the _LastEventId
        /// </summary>
        private int _LastEventId;

        /// <summary>
        /// Defines the _LastStatisticsAffectingEventId
        /// </summary>
        private int? _LastStatisticsAffectingEventId;

        /// <summary>
        /// Gets the LastEventId
        /// </summary>
        public override int LastEventId => _LastEventId;

        /// <summary>
        /// Gets the LastStatisticsAffectingEventId
        /// </summary>
        public override int? LastStatisticsAffectingEventId => _LastStatisticsAffectingEventId;

        /// <summary>
        /// Gets or sets the LastEventType
        /// </summary>
        public FOLightEvent? LastEventType { get; set; }

        /// <summary>
        /// Gets the Game
        /// </summary>
        public Domain.Game Game { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="FOLightFile"/> class.
        /// </summary>
        /// <param name="gamefile">The gamefile<see cref="XDocument"/></param>
        public FOLightFile(XDocument gamefile)
        {
            // get gamedata element
            var gamedata = gamefile.Element("GameData");

            // Assigned before the game and events are parsed.
            CreatedAt = gamedata.ReadADateTimeNull("CreatedAt");

            var gameinfo = gamedata.Element("GameInformation");
            Game = createGame(gameinfo);

            // The edit log comes from the whole document, not only from GameData.
            base.EditedUsers = base.parseGameLog(gamefile);

            _LastEventId = 0;
            // Events are run in ascending Id order, whatever their order in the file, because
            // AddEvent needs ids 1, 2, 3... with no gaps.
            foreach (var item in gamefile.Descendants().First().Descendants("GameEvent").OrderBy(x => (int)x.Attribute("Id")))
            {
                AddEvent(item);
            }
        }

        /// <summary>
        /// The Create
        /// </summary>
        /// <param name="gfbytes">The gfbytes<see cref="byte[]"/></param>
        /// <returns>The <see cref="FOLightFile"/></returns>
        public static FOLightFile Create(byte[] gfbytes)
        {
            // Parse errors from XDocument.Load reach the caller unchanged.
            return new FOLightFile(XDocument.Load(new MemoryStream(gfbytes)));
        }

        /// <summary>
        /// The createGame
        /// </summary>
        /// <param name="gameinfo">The gameinfo<see cref="XElement"/></param>
        /// <returns>The <see cref="Domain.Game"/></returns>
        Domain.Game createGame(XElement gameinfo)
        {
            var game = new Domain.Game(gameinfo.ReadAInt("Id"));
            game.Information.Parse(gameinfo);
            game.Setup.Parse(gameinfo.Element("Setup"));

            var teams = gameinfo.Element("Teams");
            if (teams == null) throw new ValidationException("Missing Teams node");
            // More than one team of the same type makes SingleOrDefault throw, and a Team element
            // without exactly one Type attribute makes Single throw.
            var ht = teams.Elements("Team").SingleOrDefault(x => x.Attributes("Type").Single().Value == "Home");
            var gt = teams.Elements("Team").SingleOrDefault(x => x.Attributes("Type").Single().Value == "Guest");
            // Both a home and a guest team are required before any event can be applied.
            if (ht == null || gt == null) throw new ValidationException("Missing team(s)");

            game.HomeTeam.Parse(ht);
            game.GuestTeam.Parse(gt);

            return game;
        }

        /// <summary>
        /// The AddEvent
        /// </summary>
        /// <param name="eventnode">The eventnode<see cref="XElement"/></param>
        public override void AddEvent(XElement eventnode)
        {
            if (Game == null)
                throw new ValidationException("Game is null");

            EventParserBase evp = new EventParserFactory().Create(eventnode);
            // Events must arrive strictly in sequence: the first must be 1 and each next one must
            // be the last id plus one; a gap or a repeat is rejected before the game changes.
            if (evp.Id != LastEventId + 1)
                throw new ValidationException("Event Numbering error. Expected '{0}', Got '{1}'.", LastEventId + 1, evp.Id);

            // The game is locked while the event changes it, so readers of the same Game do not
            // see a half-applied event.
            lock (Game)
            {
                evp.Run(Game);
            }

            LastEventType = evp.Type;
            _LastEventId = evp.Id;
            // Non-statistical events move LastEventId but leave this id where it was.
            if (evp.Type.IsAffectingStatistics()) { _LastStatisticsAffectingEventId = evp.Id; }
            _LastEventId = evp.Id;
            // Cached statistics and display list are dropped after every event so they are rebuilt
            // from the new state.
            Game.ClearStatistics();
            Game.ClearDisplayList();
        }
    }
}
