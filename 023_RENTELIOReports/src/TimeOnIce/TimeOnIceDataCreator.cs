/*
 * Serializes one game's time-on-ice data to an XML document in memory. Run opens a GameData root
 * and a GameInformation element, then calls the private writers in a fixed order: game attributes
 * first, then Teams with players and per-period shift and ice-time figures, then Referees, then a
 * GameStatistics element. All writers share the Writer field that Run creates, so none of them can
 * work before Run sets it. The game file and the two ToI files may each be null, and missing data
 * yields empty attributes or omitted elements. The exception is writeGameInformation, which needs
 * at least one ToI file.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml;
using RENTELIO.Base.Extensions;
using RENTELIO.Statistics.SingleGame.Common.Domain;
using RENTELIO.Statistics.SingleGame.Game.Domain;
using RENTELIO.Statistics.SingleGame.ToI.Domain;
using RENTELIO.Statistics.SingleGame.ToI.Statistics;
using RENTELIO.Types.Extensions;

namespace RENTELIO.Reports.TimeOnIce
{
    public class TimeOnIceDataCreator
    {
        /// <summary>
        /// Each Run call sets this anew, and every write method writes through it.
        /// </summary>
        private XmlTextWriter Writer { get; set; }
        private RENTELIO.Statistics.SingleGame.Game.Domain.Game GameFile;
        /// <summary>
        /// In writeTeams, HomeFile supplies the home team and GuestFile the guest team. Either may
        /// be null.
        /// </summary>
        private RENTELIO.Statistics.SingleGame.ToI.Domain.Game HomeFile;
        private RENTELIO.Statistics.SingleGame.ToI.Domain.Game GuestFile;
        #region "Constructor"

        /// <summary>
        /// Only stores the references; nothing is read or checked until Run.
        /// </summary>
        public TimeOnIceDataCreator(RENTELIO.Statistics.SingleGame.Game.Domain.Game game, RENTELIO.Statistics.SingleGame.ToI.Domain.Game home, RENTELIO.Statistics.SingleGame.ToI.Domain.Game guest)
        {
            GameFile = game;
            HomeFile = home;
            GuestFile = guest;
        }

        #endregion

        #region "Public methods"

        public MemoryStream Run()
        {
            var ms = new MemoryStream();
            Writer = new XmlTextWriter(ms, System.Text.Encoding.UTF8);
            Writer.WriteStartDocument();

            Writer.WriteStartElement("GameData");

            // GameInformation stays open while writeGameInformation writes its attributes. That
            // call must come before writeTeams, because an XmlWriter cannot add attributes to an
            // element once child content has started.
            Writer.WriteStartElement("GameInformation");
            writeGameInformation();
            writeTeams();
            writeReferees();

            Writer.WriteStartElement("GameStatistics");
            writeGameStatistics();
            // These two calls close GameStatistics and then GameInformation, so Teams, Referees
            // and GameStatistics all end up as children of GameInformation. The next call closes
            // GameData.
            Writer.WriteEndElement();
            Writer.WriteEndElement();

            Writer.WriteEndElement();

            Writer.WriteEndDocument();
            Writer.Flush();


            var doc = new XmlDocument();
            var written = new MemoryStream(ms.ToArray());
            doc.Load(written);

            // Writing left the position at the end. Rewinding lets the caller read the whole
            // document from the start, and the stream is returned open.
            ms.Position = 0;
            return ms;
        }
        #endregion

        private void writeTimeOnIceByPlayer()
        {
        }

        private void writePeriodStatistics()
        {

        }

        private void writeGameStatistics()
        {
            // With no game file, the same six attributes are still written, empty, so the element
            // has the same attribute set either way.
            if (GameFile != null)
            {
                Writer.WriteAttribute("Starttime", GameFile.StartTimeDisplay);
                Writer.WriteAttribute("Endtime", GameFile.EndTimeDisplay);
                Writer.WriteAttribute("GameStatus", GameFile.StatusDisplay);
                Writer.WriteAttribute("GoalsHome", GameFile.Statistics.HomeStat.GoalFor);
                Writer.WriteAttribute("GoalsGuest", GameFile.Statistics.GuestStat.GoalFor);
                Writer.WriteAttribute("PeriodResults", GameFile.Statistics.PeriodResultDisplay);
            }
            else
            {
                Writer.WriteAttribute("Starttime", string.Empty);
                Writer.WriteAttribute("Endtime", string.Empty);
                Writer.WriteAttribute("GameStatus", string.Empty);
                Writer.WriteAttribute("GoalsHome", string.Empty);
                Writer.WriteAttribute("GoalsGuest", string.Empty);
                Writer.WriteAttribute("PeriodResults", string.Empty);
            }
        }

        private void writeReferees()
        {
            Writer.WriteStartElement("Referees");
            var isRefAvalibbe = false;
            if (GameFile != null && GameFile.Referees != null && GameFile.Referees.Count() > 0)
            {
                // Looks up five fixed slots: referees 1 and 2, linesmen 1 and 2, and supervisor 1.
                // SingleOrDefault returns null for an empty slot but throws if two referees share
                // the same type and sort. The |= operator evaluates its right side every time, so
                // each slot is written even after an earlier one succeeded, and the flag ends true
                // if any slot was written.
                isRefAvalibbe |= writeReferee(GameFile.Referees.SingleOrDefault(r => r.TypeInGame == Base.Enums.RefereeEnums.Type.Referee && r.SortInGame == 1), 1);
                isRefAvalibbe |= writeReferee(GameFile.Referees.SingleOrDefault(r => r.TypeInGame == Base.Enums.RefereeEnums.Type.Referee && r.SortInGame == 2), 2);
                isRefAvalibbe |= writeReferee(GameFile.Referees.SingleOrDefault(r => r.TypeInGame == Base.Enums.RefereeEnums.Type.Linesman && r.SortInGame == 1), 1);
                isRefAvalibbe |= writeReferee(GameFile.Referees.SingleOrDefault(r => r.TypeInGame == Base.Enums.RefereeEnums.Type.Linesman && r.SortInGame == 2), 2);
                isRefAvalibbe |= writeReferee(GameFile.Referees.SingleOrDefault(r => r.TypeInGame == Base.Enums.RefereeEnums.Type.Supervisor && r.SortInGame == 1), 1);
            }
            // When nothing was written, this emits one placeholder Referee with Sort 1, Id 1,
            // empty names and type Referee, so the Referees element always has at least one child.
            if (!isRefAvalibbe)
            {
                Writer.WriteStartElement("Referee");
                Writer.WriteAttribute("Sort", 1);
                Writer.WriteAttribute("Id", 1);
                Writer.WriteAttribute("Lastname", string.Empty);
                Writer.WriteAttribute("Firstname", string.Empty);
                Writer.WriteAttribute("City", string.Empty);
                Writer.WriteAttribute("Country", string.Empty);
                Writer.WriteAttribute("RefereeType", Base.Enums.RefereeEnums.Type.Referee.ToString());
                Writer.WriteEndElement();
            }
            Writer.WriteEndElement();
        }

        /// <summary>
        /// Writes one Referee element and returns true, or returns false without writing anything
        /// for a null referee. Sort comes from the caller, which passes the same number it filtered
        /// SortInGame on.
        /// </summary>
        private bool writeReferee(RENTELIO.Statistics.SingleGame.Game.Domain.Referee referee, int sort)
        {

            if (referee == null)
            {
                return false;
            }

            Writer.WriteStartElement("Referee");
            Writer.WriteAttribute("Sort", sort);
            Writer.WriteAttribute("Id", referee.Id);
            Writer.WriteAttribute("Lastname", referee.Lastname);
            Writer.WriteAttribute("Firstname", referee.Firstname);
            Writer.WriteAttribute("City", referee.City);
            Writer.WriteAttribute("Country", referee.Nationality);
            Writer.WriteAttribute("RefereeType", referee.TypeInGame.ToString());
            Writer.WriteEndElement();
            return true;
        }
        /// <summary>
        /// The home team comes from the home ToI file and the guest team from the guest ToI file,
        /// so each side's players and stats come from its own file. A null file leaves its team
        /// out, giving zero to two Team elements.
        /// </summary>
        private void writeTeams()
        {
            Writer.WriteStartElement("Teams");
            if (HomeFile != null)
            {
                writeTeam(HomeFile.HomeTeam);
            }
            if (GuestFile != null)
            {
                writeTeam(GuestFile.GuestTeam);
            }

            Writer.WriteEndElement();
        }

        private void writeTeam(RENTELIO.Statistics.SingleGame.ToI.Domain.Team team)
        {
            Writer.WriteStartElement("Team");
            Writer.WriteAttribute("Id", team.Id);
            Writer.WriteAttribute("Name", team.Name);
            Writer.WriteAttribute("Type", team.TeamType.ToString());
            Writer.WriteAttribute("Shortname", team.Shortname);

            Writer.WriteStartElement("Players");

            // Writes players in ascending jersey number order.
            foreach (var p in team.Players.OrderBy(x => x.Jerseynumber))
            {
                writePlayer(p, team);
            }

            Writer.WriteEndElement();

            Writer.WriteEndElement();
        }


        private void writePlayer(RENTELIO.Statistics.SingleGame.ToI.Domain.Player p, RENTELIO.Statistics.SingleGame.ToI.Domain.Team team)
        {
            Writer.WriteStartElement("Player");
            Writer.WriteAttribute("Id", p.Id);
            Writer.WriteAttribute("JerseyNumber", p.Jerseynumber.ToString());
            Writer.WriteAttribute("Lastname", p.Lastname);
            Writer.WriteAttribute("Firstname", p.Firstname);
            Writer.WriteAttribute("Position", p.Position.ToString());
            Writer.WriteAttribute("PositionSort", p.Position.ToId());
            Writer.WriteAttribute("LineSort", p.Line.ToId());

            // A player without a stat entry passes null, and writePlayerToIStats writes empty
            // period attributes for it.
            writePlayerToIStats(team.Statistics.PlayerStat.SingleOrDefault(x => x.Player.Id == p.Id));

            Writer.WriteEndElement();
        }

        private void writePlayerToIStats(RENTELIO.Statistics.SingleGame.ToI.Statistics.Player pstat)
        {
            Writer.WriteStartElement("TimeOnIce");
            var totalToi = 0;
            var totalShifts = 0;
            // Periods 1 to 3 get attribute names P1 to P3, and period 4 is named OT. For example,
            // periodNo 2 gives P2Shifts and P2Duration, and periodNo 4 gives OTShifts and
            // OTDuration. Periods beyond 4 are not read.
            for (int i = 0; i < 4; i++)
            {

                var periodNo = i + 1;
                // SingleOrDefault throws if two entries share a period number.
                var period = pstat?.PeriodStat.SingleOrDefault(x => x.Period == periodNo);
                var shifts = 0;
                var toi = 0;
                if (period != null)
                {
                    shifts = period.Shifts;
                    toi = period.ToI;
                    Writer.WriteAttribute((periodNo < 4 ? $"P{periodNo}Shifts" : "OTShifts"), shifts);
                    Writer.WriteAttribute((periodNo < 4 ? $"P{periodNo}Duration" : "OTDuration"), toi.ToRENTELIOGameTimeFormat(true));
                }
                else
                {
                    // A missing period writes empty strings rather than 0 and adds nothing to the
                    // totals.
                    Writer.WriteAttribute((periodNo < 4 ? $"P{periodNo}Shifts" : "OTShifts"), string.Empty);
                    Writer.WriteAttribute((periodNo < 4 ? $"P{periodNo}Duration" : "OTDuration"), string.Empty);
                }
                // Example: shifts of 8, 7 and 9 with ToI of 400, 380 and 420 in periods 1 to 3,
                // and no overtime, give TotalShifts 24 and a total ToI of 1200.
                totalToi += toi;
                totalShifts += shifts;
            }
            Writer.WriteAttribute("TotalShifts", totalShifts);
            Writer.WriteAttribute("TotalDuration", totalToi.ToRENTELIOGameTimeFormat(true));
            // With the example above, 1200 divided by 24 gives an average of 50 before formatting.
            // The zero-shift case is left to TryDivide.
            Writer.WriteAttribute("AverageShiftTime", totalToi.TryDivide(totalShifts).ToRENTELIOGameTimeFormat(true));
            // The remaining attributes have no source in the ToI data and always hold the literal
            // N/A.
            Writer.WriteAttribute("TotalDistance", "N/A");
            Writer.WriteAttribute("EQShifts", "N/A");
            Writer.WriteAttribute("EQDuration", "N/A");
            Writer.WriteAttribute("EQGFA", "N/A");
            Writer.WriteAttribute("EQGAA", "N/A");
            Writer.WriteAttribute("PPShifts", "N/A");
            Writer.WriteAttribute("PPDuration", "N/A");
            Writer.WriteAttribute("PPGFA", "N/A");
            Writer.WriteAttribute("PPGAA", "N/A");
            Writer.WriteAttribute("PKShifts", "N/A");
            Writer.WriteAttribute("PKDuration", "N/A");
            Writer.WriteAttribute("PKGAA", "N/A");
            Writer.WriteAttribute("AverageSpeed", "N/A");
            Writer.WriteEndElement();
        }

        private void writeGameInformation()
        {
            // Precondition: at least one ToI file must be non-null; otherwise game is null and the
            // first attribute access throws. Home data is used when both exist.
            var game = HomeFile ?? GuestFile;



            // These attributes go onto the GameInformation element that Run left open. Both team
            // names come from this one file's HomeTeam and GuestTeam, unlike writeTeams, which
            // takes each team from its own file.
            Writer.WriteAttribute("Id", game.Id);
            Writer.WriteAttribute("TournamentGroupId", game.Information.Group.Id);
            Writer.WriteAttribute("GroupNumber", game.Information.Group.Number);
            Writer.WriteAttribute("GroupDisplayName", game.Information.Group.DisplayName);
            Writer.WriteAttribute("GameNumber", game.Information.GameNumber);
            Writer.WriteAttribute("GameDate", game.Information.GameDateTime.ToRENTELIODateFormat());
            Writer.WriteAttribute("GameTime", game.Information.GameDateTime.ToRENTELIOTimeFormat());
            Writer.WriteAttribute("HomeTeamName", game.HomeTeam.Name);
            Writer.WriteAttribute("HomeTeamShortname", game.HomeTeam.Shortname);
            Writer.WriteAttribute("GuestTeamName", game.GuestTeam.Name);
            Writer.WriteAttribute("GuestTeamShortname", game.GuestTeam.Shortname);
            Writer.WriteAttribute("VenueName", game.Information.Venue.Name);
            Writer.WriteAttribute("VenueNumber", game.Information.Venue.Number);
        }
    }
}
