/*
 * Loads a light shots game file from XML and replays its events onto a domain game. The
 * constructor accepts only the two light client types and settles the home or guest perspective.
 * It builds the game from GameInformation (information, setup, and exactly one home and one guest
 * team), reads the edit log, and feeds the GameEvent nodes through AddEvent in ascending Id order.
 * AddEvent demands ids that follow on without gaps from 1. It runs each event under a lock on the
 * game, records the last id and type, and clears the game's statistics and display list after each
 * event.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using RENTELIO.Base.Enums;
using RENTELIO.Statistics.SingleGame.Common;
using RENTELIO.Statistics.SingleGame.Common.Domain;
using RENTELIO.Statistics.SingleGame.ShotsLight.Domain;
using RENTELIO.Statistics.SingleGame.ShotsLight.Domain.Setup;
using RENTELIO.Statistics.SingleGame.ShotsLight.Parser.Events;
using RENTELIO.Types.Infrastructure.Messages;
using RENTELIO.Base.Extensions;

namespace RENTELIO.Statistics.SingleGame.ShotsLight
{

    public class ShotLightFile : GameFileBase
    {
        /// <summary>
        /// 0 means no event applied yet, so the first event must carry Id 1.
        /// </summary>
        private int _LastEventId = 0;
        /// <summary>
        /// Stays null until an event of type Action has been applied.
        /// </summary>
        private int? _LastStatisticsAffectingEventId;


        #region GameFileBase
        public override int LastEventId { get { return _LastEventId; } }
        public override int? LastStatisticsAffectingEventId { get { return _LastStatisticsAffectingEventId; } }
        #endregion


        #region Properties
        public ShotLightFileEvent? LastEventType { get; set; }
        public bool IsHomeClient { get { return this.Game.IsHomeClient; } }
        public bool IsGuestClient { get { return this.Game.IsGuestClient; } }
        public Domain.Game Game { get; private set; }
        #endregion



        /// <summary>
        /// </summary>
        /// <param name="gfbytes">bytes of the xml game file</param>
        /// <param name="ishome">null for auto detection</param>
        /// <exception cref="ValidationException"></exception>
        public static ShotLightFile Create(byte[] gfbytes, bool? ishome = null)
        {
            // XDocument.Load throws on bytes that are not well-formed XML, before any validation
            // here.
            return new ShotLightFile(XDocument.Load(new MemoryStream(gfbytes)), ishome);
        }

        /// <summary>
        /// </summary>
        /// <param name="gamefile">xml <see cref="XDocument"/> of the game file</param>
        /// <param name="ishome">null for auto detection</param>
        /// <exception cref="ValidationException"></exception>
        public ShotLightFile(XDocument gamefile, bool? ishome)
        {
            var gamedata = gamefile.Element("GameData");
            this.CreatedAt = gamedata.ReadADateTimeNull("CreatedAt");
            var clienttype = gamedata.ReadAInt("ClientType");

            // Files from any other client type are rejected before the ishome argument is looked
            // at.
            if (!(clienttype == ClientEnums.Type.ShotsHomeLight.ToId()
                || clienttype == ClientEnums.Type.ShotsGuestLight.ToId()))
            {
                throw new ValidationException("Wrong Client Type");
            }

            if (!ishome.HasValue)
            {
                // Auto detection: a home light file reads as home, a guest light file as guest.
                ishome = clienttype == ClientEnums.Type.ShotsHomeLight.ToId();
            }

            // Together with the next check, an explicit ishome must match the file: true needs a
            // home light file, false a guest light file; a mismatch throws.
            if ((clienttype != ClientEnums.Type.ShotsHomeLight.ToId() && ishome == true))
            {
                throw new ValidationException("Wrong Client Type");
            }
            if ((clienttype != ClientEnums.Type.ShotsGuestLight.ToId() && ishome == false))
            {
                throw new ValidationException("Wrong Client Type");
            }


            var gameinfo = gamedata.Element("GameInformation");
            this.Game = this.createGame(gameinfo, ishome.Value);

            this.EditedUsers = parseGameLog(gamefile);



            // Resetting to 0 makes the replay below start its id check at 1.
            this._LastEventId = 0;
            // Descendants().First() is the root element, and GameEvent nodes at any depth below it
            // are replayed in Id order; sorting does not close gaps, so a missing id makes
            // AddEvent throw.
            foreach (var eventnode in (from nd in gamefile.Descendants().First().Descendants("GameEvent")
                                       orderby (int)nd.Attribute("Id")
                                       select nd))
            {
                this.AddEvent(eventnode);

            }


        }
        private Domain.Game createGame(XElement gameinfo, bool ishome)
        {
            var game = new Domain.Game(gameinfo.ReadAInt("Id"), ishome);
            game.Information.Parse(gameinfo);

            game.Setup.Parse(gameinfo.Element("Setup"));


            var teamsnode = gameinfo.Element("Teams");
            if (teamsnode == null)
                throw new ValidationException("Missing Teams node");

            // SingleOrDefault throws when two Team nodes share a Type, and
            // Attributes("Type").Single() throws for a Team node without a Type attribute.
            var homeelement = teamsnode.Elements("Team").SingleOrDefault(x => x.Attributes("Type").Single().Value == "Home");
            var guestelement = teamsnode.Elements("Team").SingleOrDefault(x => x.Attributes("Type").Single().Value == "Guest");

            if (homeelement == null || guestelement == null)
                throw new ValidationException("Missing team(s)");

            game.HomeTeam.Parse(homeelement);
            game.GuestTeam.Parse(guestelement);

            return game;
        }

        public override void AddEvent(XElement eventnode)
        {
            if (Game == null) throw new ValidationException("Game is null");

            var evt = new EventParserFactory().Create(eventnode);

            // Example: with LastEventId 4 only Id 5 is accepted; 6 or a repeated 4 throws.
            if (evt.Id != (LastEventId + 1))
                throw new ValidationException("Event Numbering error. Expected '{0}', Got '{1}'.", LastEventId + 1, evt.Id);

            // The lock serializes Run with any other code that locks the same Game instance.
            lock (Game)
            {
                evt.Run(Game);
            }

            // The bookkeeping runs only after Run returns, so when Run throws the last ids and
            // type stay unchanged.
            LastEventType = evt.Type;
            _LastEventId = evt.Id;

            if (evt.Type.IsAffectingStatistics())
                _LastStatisticsAffectingEventId = evt.Id;


            // Cleared after every event, including events that do not affect statistics.
            Game.ClearStatistics();
            Game.ClearDisplayList();
        }
    }

    public static class ShotFileLightExtensions
    {
        /// <summary>
        /// Only Action counts. Any other value outside the listed cases throws, and because
        /// AddEvent calls this after Run and after storing the id, a new event type must be added
        /// here.
        /// </summary>
        public static bool IsAffectingStatistics(this ShotLightFileEvent e)
        {
            switch (e)
            {
                case ShotLightFileEvent.Action:
                    return true;
                case ShotLightFileEvent.Players:
                case ShotLightFileEvent.Period:
                case ShotLightFileEvent.DeletePeriod:
                    return false;
                default:
                    throw new ArgumentOutOfRangeException("e");
            }
        }


    }
}
