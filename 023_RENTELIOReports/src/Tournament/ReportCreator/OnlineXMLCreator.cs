/*
 * Serialises tournament and game data held in nested model classes into UTF-8 XML in a
 * MemoryStream. An instance is built from either a TournamentsOnline snapshot or a single
 * Tournament, and the matching Create method writes the document. CreateTournamentsOnline emits a
 * TournamentsOnline root with ActiveTournaments and TournamentsToday lists of Tournament elements,
 * while CreateGamesOnline emits a GamesOnline root with the tournament's games as Game elements.
 * Each constructor sets only its own field, so the other stays null and the paths that depend on
 * it are skipped. Private helpers share the one writer and write elements in a fixed order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using RENTELIO.Base.Extensions;
using RENTELIO.Types.Extensions;

namespace RENTELIO.Reports.Tournament.ReportCreator
{
    public class OnlineXMLCreator
    {
        public const string GameTodayTitle = "Games Today";
        /// <summary>
        /// Set only by the first constructor; read by the tournaments path and by writeTournament
        /// for every GameDate attribute.
        /// </summary>
        private TournamentsOnline tournamentsonline;
        /// <summary>
        /// Set only by the second constructor; the games path writes nothing when it is null.
        /// </summary>
        private Tournament gamesonline;

        /// <summary>
        /// Pairs with CreateTournamentsOnline; CreateGamesOnline on such an instance writes no
        /// element.
        /// </summary>
        public OnlineXMLCreator(TournamentsOnline tournamentsonline)
        {
            this.tournamentsonline = tournamentsonline;
        }

        /// <summary>
        /// Pairs with CreateGamesOnline; the GamesOnline root then gets no GameDate because
        /// tournamentsonline stays null.
        /// </summary>
        public OnlineXMLCreator(Tournament gamesonline)
        {
            this.gamesonline = gamesonline;
        }

        public MemoryStream CreateTournamentsOnline()
        {
            MemoryStream ms = new MemoryStream();
            XmlTextWriter xtw = new XmlTextWriter(ms, System.Text.Encoding.UTF8);
            xtw.WriteStartDocument();
            createTournamentsOnlineXML(xtw);
            xtw.WriteEndDocument();
            // Close flushes the buffered XML into ms and closes ms as well, so the returned
            // stream's bytes are reachable through ToArray, while Read and Position would throw on
            // it.
            xtw.Close();
            return ms;
        }
        public MemoryStream CreateGamesOnline()
        {
            MemoryStream ms = new MemoryStream();
            XmlTextWriter xtw = new XmlTextWriter(ms, System.Text.Encoding.UTF8);
            xtw.WriteStartDocument();
            createGamesOnlineXML(xtw);
            xtw.WriteEndDocument();
            xtw.Close();
            return ms;
        }

        /// <summary>
        /// Writes a GamesOnline element holding one Game element per entry of gamesonline.Games;
        /// the element is left open here and WriteEndDocument in CreateGamesOnline closes it.
        /// </summary>
        private void createGamesOnlineXML(XmlTextWriter xtw)
        {
            if (gamesonline == null)
            {
                return;
            }
            xtw.WriteStartElement("GamesOnline");
            // LastUpdated is the local clock at writing time, not a value from the model.
            xtw.WriteAttribute("LastUpdated", DateTime.Now.ToRENTELIOLongDateTimeFormat());
            if(tournamentsonline != null)
            {
                xtw.WriteAttribute("GameDate",tournamentsonline.GameDate.ToRENTELIODateFormat());
            }
            // The Tournament constructor sets Games to an empty list, so a Games element is
            // written, empty when there are no games, unless Games was later set to null.
            if(gamesonline.Games != null)
            {
                xtw.WriteStartElement("Games");
                foreach (Game g in gamesonline.Games)
                {
                    // Null entries are skipped inside writeGame and add no Game element.
                    writeGame(xtw, g);
                }
                xtw.WriteEndElement();
            }
        }
        /// <summary>
        /// Writes the root with LastUpdated and GameDate, then an ActiveTournaments and a
        /// TournamentsToday section, each present only when its list is non-null.
        /// </summary>
        private void createTournamentsOnlineXML(XmlTextWriter xtw)
        {
            if(tournamentsonline == null)
            {
                return;
            }
            xtw.WriteStartElement("TournamentsOnline");
            xtw.WriteAttribute("LastUpdated", DateTime.Now.ToRENTELIOLongDateTimeFormat());
            xtw.WriteAttribute("GameDate",tournamentsonline.GameDate.ToRENTELIODateFormat());
            if(tournamentsonline.ActiveTournaments != null)
            {
                xtw.WriteStartElement("ActiveTournaments");
                foreach (Tournament g in tournamentsonline.ActiveTournaments)
                {
                    // Both lists pass false for creategames, so Tournament elements here carry
                    // attributes only and no Game children.
                    writeTournament(xtw, g,false);
                }
                xtw.WriteEndElement();
            }
            if(tournamentsonline.TournamentsToday != null)
            {
                xtw.WriteStartElement("TournamentsToday");
                foreach (Tournament t in tournamentsonline.TournamentsToday)
                {
                    writeTournament(xtw, t,false);
                }
                xtw.WriteEndElement();
            }
            xtw.WriteEndElement();

        }
        /// <summary>
        /// Writes one Game element per entry of t.Games with no wrapper element; reached only when
        /// writeTournament gets creategames true.
        /// </summary>
        private void writeTournamentGames(XmlTextWriter xtw, Tournament t)
        {
            if(t.Games == null)
            {
                return;
            }
            foreach (Game g in t.Games)
            {
                writeGame(xtw, g);
            }
        }
        private void writeTournament(XmlTextWriter xtw, Tournament t,bool creategames)
        {
            if(t == null)
            {
                return;
            }

            xtw.WriteStartElement("Tournament");
            xtw.WriteAttribute("Id", t.StatEntityId);
            xtw.WriteAttribute("Sort", t.Sort);
            xtw.WriteAttribute("DisplayName", t.DisplayName);
            // GameDate comes from tournamentsonline rather than from t, so every Tournament shares
            // the snapshot's date and this method needs tournamentsonline to be non-null.
            xtw.WriteAttribute("GameDate", tournamentsonline.GameDate.ToRENTELIODateFormat());
            // Example: a tournament built with PageType.TournamentToday and gamestodaycount 3 gets
            // GameTodayCount="3"; one with ActiveTournament gets no such attribute.
            if(t.PageType == PageType.TournamentToday)
            {
                xtw.WriteAttribute("GameTodayCount", t.GamesTodayCount);
            }
            if(creategames == true)
            {
                writeTournamentGames(xtw, t);
            }
            xtw.WriteEndElement();

        }
        /// <summary>
        /// Writes one self-contained Game element whose attributes mirror the Game properties; a
        /// null game writes nothing.
        /// </summary>
        private void writeGame(XmlTextWriter xtw, Game g)
        {
            if(g == null)
            {
                return;
            }
            xtw.WriteStartElement("Game");
            xtw.WriteAttribute("Id", g.GameId);
            xtw.WriteAttribute("Display", g.Display);
            xtw.WriteAttribute("DisplayGroupName", g.DisplayGroupName);
            xtw.WriteAttribute("GroupName", g.GroupName);
            xtw.WriteAttribute("VenueName", g.VenueName);
            // GameDate and GameTime are both taken from g.GameDate, formatted once as a date and
            // once as a time.
            xtw.WriteAttribute("GameDate", g.GameDate.ToRENTELIODateFormat());
            xtw.WriteAttribute("GameTime", g.GameDate.ToRENTELIOTimeFormat());
            xtw.WriteAttribute("GameStatus", g.GameStatus);
            xtw.WriteAttribute("ResultDisplay", g.ResultDisplay);
            xtw.WriteAttribute("CurrentGameSituation", g.CurrentGameSituation);
            xtw.WriteAttribute("CurrentGameClock", g.CurrentGameClock);
            xtw.WriteAttribute("DisplayOnlineLink", g.DisplayOnlineLink);
            xtw.WriteAttribute("DisplayPreviewLink", g.DisplayPreviewLink);
            xtw.WriteEndElement();
        }

        public class Game
        {
            public int GameId { get; set; }
            public string Display { get; set; }
            public bool DisplayGroupName { get; set; }
            public string GroupName { get; set; }
            public string VenueName { get; set; }
            public DateTime GameDate { get; set; }
            public DateTime GameTime { get; set; }
            public bool DisplayOnlineLink { get; set; }
            public bool DisplayPreviewLink { get; set; }
            public string ResultDisplay { get; set; }
            public string GameStatus { get; set; }
            public string CurrentGameClock { get; set; }
            public string CurrentGameSituation { get; set; }
        }

        public class GameList : List<Game>
        {
            public GameList()
            {

            }
        }
        public class Tournament
        {
            public PageType PageType { get; set; }
            public string DisplayName { get; set; }
            public int Sort { get; set; }
            public int TournamentId { get; set; }
            public int StatEntityId { get; set; }
            public int GamesTodayCount { get; set; }
            public GameList Games { get; set; }
            public bool DisplayPreview { get; set; }
            public Tournament(PageType pagetype,string displayname, int sort, int tournamentid,int statentityid, int gamestodaycount, bool displaypreview)
            {
                PageType = pagetype;
                DisplayName = displayname;
                Sort = sort;
                TournamentId = tournamentid;
                StatEntityId = statentityid;
                GamesTodayCount = gamestodaycount;
                // Games starts as an empty GameList, so a freshly built tournament yields an empty
                // Games element in the games path rather than none.
                Games = new GameList();
                DisplayPreview = displaypreview;
            }
        }

        /// <summary>
        /// Explicit values start at 1; only TournamentToday changes the output, adding
        /// GameTodayCount in writeTournament.
        /// </summary>
        public enum PageType
        {
            ActiveTournament = 1,
            TournamentToday = 2,
        }
        public class TournamentList : List<Tournament>
        {
            public TournamentList()
            {

            }
        }
        public class TournamentsToday
        {
            public TournamentList Tournaments { get; set; }
            public DateTime GameDate { get; set; }
        }
        /// <summary>
        /// Snapshot read by CreateTournamentsOnline: two independent lists, either of which may be
        /// null to omit its section, plus one GameDate applied to the root and to every Tournament
        /// element.
        /// </summary>
        public class TournamentsOnline
        {
            public TournamentList ActiveTournaments { get; set; }
            public TournamentList TournamentsToday { get; set; }
            public DateTime GameDate { get; set; }
        }
    }
}
