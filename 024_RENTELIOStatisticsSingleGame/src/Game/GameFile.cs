/*
 * Builds a game's state by parsing an XML game file and replaying its numbered events in order.
 * Create loads the bytes into an XDocument. The constructor reads the header flags and the edit
 * log, parses the single GameInformation node into Game, then feeds each GameEvent node, sorted by
 * its Id attribute, through AddEvent. AddEvent requires strictly consecutive ids and applies each
 * event to Game under a lock. It then records the last event and the last statistics-affecting
 * event, and clears Game's statistics and display list. Game must be set before any event is
 * added.
 */
namespace RENTELIO.Statistics.SingleGame.Game
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Xml.Linq;
    using System.Xml.Schema;

    using RENTELIO.Base.Extensions;
    using RENTELIO.Statistics.SingleGame.Common;
    using RENTELIO.Statistics.SingleGame.Game.Domain;
    using RENTELIO.Statistics.SingleGame.Game.GameFileParser;
    using RENTELIO.Statistics.SingleGame.Game.GameFileParser.Events;
    using RENTELIO.Types.Infrastructure.Messages;

    [Serializable()]
    public class GameFile : GameFileBase
    {
        /// <summary>
        /// Type of the most recently applied event; null until the first event is added.
        /// </summary>
        public GameFileEvent? LastEventType { get; set; }
        /// <summary>
        /// Starts at 0, so the first event AddEvent accepts must carry Id 1.
        /// </summary>
        private int _LastEventId;
        public override int LastEventId
        {
            get { return _LastEventId; }
        }
        /// <summary>
        /// Id of the latest event for which IsAffectingStatistics returns true; stays null if no
        /// such event has been applied.
        /// </summary>
        private int? _LastStatisticsAffectingEventId;
        public override int? LastStatisticsAffectingEventId
        {
            get { return _LastStatisticsAffectingEventId; }
        }
        public bool IsTest { get; set; }

        public bool IsGameEnded { get { return this.Game.IsEnded; } }
        public bool IsGameOfficial { get { return this.Game.IsOfficial; } }

        public Domain.Game Game { get; private set; }
        public bool IsFromA4 { get; private set; }

        public static GameFile Create(byte[] gfbytes)
        {
            return new GameFile(XDocument.Load(new MemoryStream(gfbytes)));
        }
        public GameFile(XDocument gamefile)
        {
            var gamedata = gamefile.Element("GameData");
            this.CreatedAt = gamedata.ReadADateTimeNull("CreatedAt");
            this.IsFromA4 = gamedata.ReadABoolNull("IsFromA4").GetValueOrDefault();
            this.IsTest = gamedata.ReadABoolNull("IsTest").GetValueOrDefault();
            this.EditedUsers = parseGameLog(gamefile);

            // The first descendant is the document's root element; Single throws unless exactly
            // one GameInformation node exists beneath it.
            var gameinfonode = gamefile.Descendants().First().Descendants("GameInformation").Single();
            this.Game = new GameInformationParser().Parse(gameinfonode);

            // Sorting by Id lets events appear in any order in the XML, but the ids must still run
            // 1, 2, 3… without gaps or AddEvent throws. The int cast throws if an event has no Id
            // attribute.
            var eventnodes = gamefile.Descendants().First().Descendants("GameEvent").OrderBy(x => (int)x.Attribute("Id"));
            foreach (var eventnode in eventnodes)
                this.AddEvent(eventnode);
        }

        public override void AddEvent(XElement eventnode)
        {
            if (this.Game == null) throw new ValidationException("Game is null");
            var eventparser = new EventParserFactory().Create(eventnode);

            // Ids must rise by exactly one. With LastEventId 4, an event with Id 5 passes, while 4
            // (a duplicate) or 6 (a gap) throws before Game is touched.
            if (eventparser.Id != this.LastEventId + 1) throw new ValidationException("Event Numbering error. Expected '{0}', Got '{1}'.", this.LastEventId + 1, eventparser.Id);
            // Holding Game's monitor while the parser runs serializes it with any other code that
            // locks the same Game instance.
            lock (this.Game)
            {
                eventparser.Run(this.Game);
            }
            // These are updated only after Run returns, so an event whose Run throws leaves
            // LastEventId unchanged.
            this.LastEventType = eventparser.Type;
            this._LastEventId = eventparser.Id;
            if (eventparser.Type.IsAffectingStatistics())
            {
                this._LastStatisticsAffectingEventId = eventparser.Id;
            }
            // Both are cleared after every event, including events that do not affect statistics.
            this.Game.ClearStatistics();
            this.Game.ClearDisplayList();
        }
    }

    public static class GameFileEventEnumExtensions
    {
        /// <summary>
        /// Returns false for PublishReport, Suspended and any value not listed below, and true for
        /// each listed event type.
        /// </summary>
        public static bool IsAffectingStatistics(this GameFileEvent e)
        {
            switch (e)
            {
                case GameFileEvent.PublishReport:
                case GameFileEvent.Suspended:
                    return false;
                case GameFileEvent.Player:
                case GameFileEvent.TeamOfficial:
                case GameFileEvent.Referee:
                case GameFileEvent.JerseyNumber:
                case GameFileEvent.TeamRoster:
                case GameFileEvent.GameReferees:
                case GameFileEvent.GameOfficials:
                case GameFileEvent.PlayerTag:
                case GameFileEvent.GameStatus:
                case GameFileEvent.Period:
                case GameFileEvent.DeletePeriod:
                case GameFileEvent.Goal:
                case GameFileEvent.Penalty:
                case GameFileEvent.PenaltyShot:
                case GameFileEvent.GKSubst:
                case GameFileEvent.Timeout:
                case GameFileEvent.GWS:
                case GameFileEvent.GKStat:
                case GameFileEvent.Notes:
                case GameFileEvent.BestPlayer:
                case GameFileEvent.PlayerStat:
                case GameFileEvent.GameInfo:
                case GameFileEvent.GameBreak:
                case GameFileEvent.PlayerSummary:
                case GameFileEvent.PeriodSetup:
                    return true;
                default:
                    break;
            }
            return false;
        }
    }
}
