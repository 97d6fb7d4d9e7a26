/*
 * Builds one XML document describing a single game from an IGameStatistics instance and returns it
 * in a MemoryStream. Run opens the writer, and writeXML emits its parts in a fixed order. First
 * comes a Codes block with players, officials, teams, zones, venue and event types. Then comes a
 * Game element with scalar attributes, team summaries, referees, periods, a newest-first event
 * feed, per-player statistics and an optional game preview. writePlayers, reached through
 * writeCodes, stores each side's player statistics list in fields that writePlayerStatistics reads
 * later, so Codes must be written before PlayerStatistics. Every Event element takes its Id from
 * the shared sort counter, so Ids run 1, 2, 3 in the order the events appear in the output.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using RENTELIO.Base.Enums;
using RENTELIO.Base.Extensions;
using RENTELIO.Statistics.SingleGame.Common.Domain;
using RENTELIO.Statistics.SingleGame.Game.Display;
using RENTELIO.Statistics.SingleGame.Game.Domain;
using RENTELIO.Statistics.SingleGame.Game.Domain.Events;
using RENTELIO.Statistics.SingleGame.Game.Domain.GamePreview;
using RENTELIO.Statistics.SingleGame.Shots.Display;
using RENTELIO.Statistics.SingleGame.Statistics.StatisticsSummary;
using RENTELIO.Types.Enums;
using RENTELIO.Types.Extensions;

namespace RENTELIO.Statistics
{
    /// <summary>
    /// One instance serves one game: the constructor only captures references, and Run produces all
    /// the XML. The sort counter lives on the instance and is never reset, so a second Run on the
    /// same object numbers its events from where the first one stopped.
    /// </summary>
    public class XMLStatisticsCreator
    {
        /// <summary>
        /// Fixed value written as the root's CreatedBy attribute; it does not depend on the game
        /// being written.
        /// </summary>
        private const int CreatedByUserId = 150000;
        /// <summary>
        /// Description text of the marker event that both GWS writers place before the deciding
        /// goal.
        /// </summary>
        private const string DecidingGWSPeriod = "Game Winning Shot";
        private const string NA = "N/A";
        /// <summary>
        /// Source of nearly every value written; set once in the constructor and only read
        /// afterwards.
        /// </summary>
        private IGameStatistics _GameStat;
        /// <summary>
        /// Home side's tournament summary. It may be null, in which case that side's tournament
        /// totals, GIT and assist counts are left out.
        /// </summary>
        private ITeamStatisticsSummaryHome _SummaryHome;
        private ITeamStatisticsSummaryGuest _SummaryGuest;
        /// <summary>
        /// Filled by writePlayers while Codes is written and read by writePlayerStatistics; it
        /// stays null until writeCodes has run.
        /// </summary>
        private List<RENTELIO.Statistics.SingleGame.Game.Statistics.Player> _HomePlayerStats;
        private List<RENTELIO.Statistics.SingleGame.Game.Statistics.Player> _GuestPlayerStats;
        /// <summary>
        /// Running Event Id counter shared by writePeriodEvent, the three writeEvent overloads,
        /// writeGWS and writeGWSA4. Because it is post-incremented, the first Event written gets Id
        /// 1.
        /// </summary>
        private int sort = 1;

        /// <summary>
        /// Caches the home and guest summaries so the writers below need not reach through the
        /// statistics object each time. stat must not be null, because its members are read at
        /// once.
        /// </summary>
        public XMLStatisticsCreator(IGameStatistics stat)
        {
            _GameStat = stat;
            _SummaryHome = stat.HomeSummaryStat;
            _SummaryGuest = stat.GuestSummaryStat;
        }

        /// <summary>
        /// Produces the whole document: the XML declaration, the GameEvents tree from writeXML,
        /// then the end of the document. Closing the XmlTextWriter flushes its buffer into the
        /// stream and, as XmlTextWriter does, also closes the MemoryStream, so the caller receives
        /// a closed stream whose bytes are still reachable through ToArray. An exception from any
        /// writer, such as an unsupported best-player type, escapes Run, and no stream is returned.
        /// </summary>
        public MemoryStream Run()
        {
            MemoryStream memoryStream = new MemoryStream();
            XmlTextWriter xmlTextWriter = new XmlTextWriter((Stream)memoryStream, Encoding.UTF8);
            xmlTextWriter.WriteStartDocument();
            writeXML(xmlTextWriter);
            xmlTextWriter.WriteEndDocument();
            xmlTextWriter.Close();
            return memoryStream;
        }

        /// <summary>
        /// The order of these calls is the order of the elements in the output. writeCodes must
        /// come before writePlayerStatistics because it fills the per-side player lists.
        /// writeGameInformation must follow the Game start tag directly because it only writes
        /// attributes, and XML attributes must be written before any child element of the same
        /// element.
        /// </summary>
        private void writeXML(XmlTextWriter xtw)
        {
            xtw.WriteStartElement("GameEvents");
            // The root timestamp is the moment of generation, not the time of the game.
            xtw.WriteAttribute("CreatedAt", DateTime.Now.ToRENTELIOXmlDateTimeFormat());
            xtw.WriteAttribute("CreatedBy", new int?(CreatedByUserId));
            writeCodes(xtw);
            xtw.WriteStartElement("Game");
            writeGameInformation(xtw);
            xtw.WriteMessageElement("CurrentGameSituationMessage", _GameStat.CurrentGameSituationOnlineMessage);
            xtw.WriteMessageElement("GameStatusOnlineMessage", _GameStat.GameStatusOnlineMessage);
            writeBestPlayers(xtw);
            writePenalties(xtw);
            writePossession(xtw);
            writeFaceOffs(xtw);
            writeReports(xtw);
            writeReferees(xtw);
            writePeriods(xtw);
            writeEvents(xtw);
            writePlayerStatistics(xtw);
            WriteGamePreview(xtw);
            xtw.WriteEndElement();
            xtw.WriteEndElement();
        }

        /// <summary>
        /// Writes nothing when no best player is set. Only the Single type is handled; any other
        /// type throws NotImplementedException, which aborts the whole Run instead of skipping the
        /// block.
        /// </summary>
        private void writeBestPlayers(XmlTextWriter xtw)
        {
            if (_GameStat.BestPlayer == null)
                return;
            xtw.WriteStartElement("BestPlayers");
            if (_GameStat.BestPlayer.Type == GameEnums.BestPlayerType.Single)
            {
                BestPlayerSingle bestPlayer = (BestPlayerSingle)_GameStat.BestPlayer;
                xtw.WriteStartElement("ByTeam");
                // A side without a chosen player is passed an int? with no value instead of an Id.
                xtw.WriteAttribute("Home", bestPlayer.HomePlayer != null ? new int?(bestPlayer.HomePlayer.Id) : new int?());
                xtw.WriteAttribute("Guest", bestPlayer.GuestPlayer != null ? new int?(bestPlayer.GuestPlayer.Id) : new int?());
                xtw.WriteEndElement();
            }
            else
                throw new NotImplementedException(string.Format("Bestplayertype {0}", _GameStat.BestPlayer.Type));
            xtw.WriteEndElement();
        }

        /// <summary>
        /// Five child elements each pair a home count with a guest count. The element names map to
        /// the stat properties as P2 to PMinor, P5 to PMajor, P10 to P10, GM to PGM and Match to
        /// PMatch.
        /// </summary>
        private void writePenalties(XmlTextWriter xtw)
        {
            xtw.WriteStartElement("Penalties");
            xtw.WriteStartElement("P2");
            xtw.WriteAttribute("Home", new int?(_GameStat.HomeStat.PMinor));
            xtw.WriteAttribute("Guest", new int?(_GameStat.GuestStat.PMinor));
            xtw.WriteEndElement();
            xtw.WriteStartElement("P5");
            xtw.WriteAttribute("Home", new int?(_GameStat.HomeStat.PMajor));
            xtw.WriteAttribute("Guest", new int?(_GameStat.GuestStat.PMajor));
            xtw.WriteEndElement();
            xtw.WriteStartElement("P10");
            xtw.WriteAttribute("Home", new int?(_GameStat.HomeStat.P10));
            xtw.WriteAttribute("Guest", new int?(_GameStat.GuestStat.P10));
            xtw.WriteEndElement();
            xtw.WriteStartElement("GM");
            xtw.WriteAttribute("Home", new int?(_GameStat.HomeStat.PGM));
            xtw.WriteAttribute("Guest", new int?(_GameStat.GuestStat.PGM));
            xtw.WriteEndElement();
            xtw.WriteStartElement("Match");
            xtw.WriteAttribute("Home", new int?(_GameStat.HomeStat.PMatch));
            xtw.WriteAttribute("Guest", new int?(_GameStat.GuestStat.PMatch));
            xtw.WriteEndElement();
            xtw.WriteEndElement();
        }

        /// <summary>
        /// Skipped entirely when the game has no possession tracking; the HasPossession attribute
        /// on Game carries the same flag.
        /// </summary>
        private void writePossession(XmlTextWriter xtw)
        {
            if (!_GameStat.HasPossession)
                return;
            xtw.WriteStartElement("Possession");
            xtw.WriteStartElement("Total");
            xtw.WriteAttribute("TimeHome", _GameStat.HomeStat.PossessionDisplay);
            int homePercent;
            int? guestPercent = new int?();
            // Only the home percentage is parsed, and the guest value is derived as its
            // complement, so the two integer shares always add up to 100. Example: "62" yields
            // PrcIntHome 62 and PrcIntGuest 38. If parsing fails, both integer attributes are
            // written as empty strings, while the display strings PrcHome and PrcGuest are still
            // written as given.
            bool parsed = int.TryParse(_GameStat.HomeStat.PossessionPercentDisplayInt, out homePercent);
            if (parsed)
                guestPercent = new int?(100 - homePercent);
            xtw.WriteAttribute("PrcHome", _GameStat.HomeStat.PossessionPercentDisplay);
            xtw.WriteAttribute("PrcIntHome", parsed ? homePercent.ToString() : string.Empty);
            xtw.WriteAttribute("TimeGuest", _GameStat.GuestStat.PossessionDisplay);
            xtw.WriteAttribute("PrcGuest", _GameStat.GuestStat.PossessionPercentDisplay);
            xtw.WriteAttribute("PrcIntGuest", guestPercent.HasValue ? guestPercent.Value.ToString() : string.Empty);
            xtw.WriteEndElement();
            xtw.WriteStartElement("Offensive");
            xtw.WriteAttribute("TimeHome", _GameStat.HomeStat.OffensivePossessionDisplay);
            xtw.WriteAttribute("TimeGuest", _GameStat.GuestStat.OffensivePossessionDisplay);
            xtw.WriteEndElement();
            xtw.WriteStartElement("Neutral");
            xtw.WriteAttribute("TimeHome", _GameStat.HomeStat.NeutralPossessionDisplay);
            xtw.WriteAttribute("TimeGuest", _GameStat.GuestStat.NeutralPossessionDisplay);
            xtw.WriteEndElement();
            xtw.WriteStartElement("Defensive");
            xtw.WriteAttribute("TimeHome", _GameStat.HomeStat.DefensivePossessionDisplay);
            xtw.WriteAttribute("TimeGuest", _GameStat.GuestStat.DefensivePossessionDisplay);
            xtw.WriteEndElement();
            xtw.WriteEndElement();
        }

        /// <summary>
        /// Same layout as possession: a Total element with won counts and percentages, then
        /// offensive, neutral and defensive won counts, each as home and guest display strings.
        /// Unlike possession, this block is always written.
        /// </summary>
        private void writeFaceOffs(XmlTextWriter xtw)
        {
            xtw.WriteStartElement("FaceOffs");
            xtw.WriteStartElement("Total");
            xtw.WriteAttribute("WonHome", _GameStat.HomeStat.FaceOffWonDisplay);
            xtw.WriteAttribute("PrcHome", _GameStat.HomeStat.FaceOffPercentDisplay);
            xtw.WriteAttribute("WonGuest", _GameStat.GuestStat.FaceOffWonDisplay);
            xtw.WriteAttribute("PrcGuest", _GameStat.GuestStat.FaceOffPercentDisplay);
            xtw.WriteEndElement();
            xtw.WriteStartElement("Offensive");
            xtw.WriteAttribute("WonHome", _GameStat.HomeStat.OffensiveFaceOffWonDisplay);
            xtw.WriteAttribute("WonGuest", _GameStat.GuestStat.OffensiveFaceOffWonDisplay);
            xtw.WriteEndElement();
            xtw.WriteStartElement("Neutral");
            xtw.WriteAttribute("WonHome", _GameStat.HomeStat.NeutralFaceOffWonDisplay);
            xtw.WriteAttribute("WonGuest", _GameStat.GuestStat.NeutralFaceOffWonDisplay);
            xtw.WriteEndElement();
            xtw.WriteStartElement("Defensive");
            xtw.WriteAttribute("WonHome", _GameStat.HomeStat.DefensiveFaceOffWonDisplay);
            xtw.WriteAttribute("WonGuest", _GameStat.GuestStat.DefensiveFaceOffWonDisplay);
            xtw.WriteEndElement();
            xtw.WriteEndElement();
        }

        /// <summary>
        /// Writes only attributes, so it must run while the Game element has no content yet. Ids,
        /// scores and flags come straight from the statistics; dates and times go through the
        /// RENTELIO format extensions.
        /// </summary>
        private void writeGameInformation(XmlTextWriter xtw)
        {
            xtw.WriteAttribute("Id", new int?(_GameStat.GameId));
            xtw.WriteAttribute("TournamentGroupId", new int?(_GameStat.Group.Id));
            xtw.WriteAttribute("GroupNumber", new int?(_GameStat.Group.Number));
            xtw.WriteAttribute("GroupDisplayName", _GameStat.Group.DisplayName);
            xtw.WriteAttribute("GameNumber", new int?(_GameStat.GameNumber));
            xtw.WriteAttribute("GameDate", _GameStat.GameDateTime.ToRENTELIODateFormat());
            xtw.WriteAttribute("GameTime", _GameStat.GameDateTime.ToRENTELIOTimeFormat());
            xtw.WriteAttribute("HomeTeamId", new int?(_GameStat.HomeStat.Team.Id));
            xtw.WriteAttribute("HomeTournamentTeamId", new int?(_GameStat.HomeStat.Team.TournamentTeamId));
            xtw.WriteAttribute("GuestTeamId", new int?(_GameStat.GuestStat.Team.Id));
            xtw.WriteAttribute("GuestTournamentTeamId", new int?(_GameStat.GuestStat.Team.TournamentTeamId));
            xtw.WriteAttribute("VenueId", new int?(_GameStat.Venue.Id));
            xtw.WriteAttribute("Spectators", _GameStat.Spectators);
            xtw.WriteAttribute("OnlineStatus", _GameStat.GameStatusOnlineDisplay);
            xtw.WriteAttribute("CurrentGameClock", _GameStat.CurrentTimeInPeriodDisplay);
            xtw.WriteAttribute("CurrentTimeInPeriod", _GameStat.CurrentTimeInPeriod);
            // Intermission is written as the string "0" or "1" rather than through the bool?
            // overload used for the other flags.
            xtw.WriteAttribute("Intermission", !_GameStat.IsIntermission ? "0" : "1");
            xtw.WriteAttribute("CurrentGameSituation", _GameStat.CurrentGameSituationOnlineDisplay);
            xtw.WriteAttribute("IsInterrupted", new bool?(_GameStat.IsInterrupted));
            // Postponed is tested only for presence: any non-null value makes the game count as
            // postponed.
            xtw.WriteAttribute("IsPosponed", new bool?(_GameStat.Postponed != null));
            xtw.WriteAttribute("HasStartingPlayers", new bool?(_GameStat.HasStartingPlayers));
            xtw.WriteAttribute("IsStarted", new bool?(_GameStat.IsStarted));
            xtw.WriteAttribute("IsEnded", new bool?(_GameStat.IsEnded));
            xtw.WriteAttribute("IsOfficial", new bool?(_GameStat.IsOfficial));
            xtw.WriteAttribute("HasLiveSOG", new bool?(_GameStat.HasLiveSOG));
            xtw.WriteAttribute("HasLiveFO", new bool?(_GameStat.HasLiveFO));
            xtw.WriteAttribute("HasPossession", new bool?(_GameStat.HasPossession));
            xtw.WriteAttribute("HasFO", new bool?(_GameStat.HasFO));
            xtw.WriteAttribute("HasPlusMinus", new bool?(_GameStat.HasPlusMinus));
            xtw.WriteAttribute("HasGKSIP", new bool?(_GameStat.HasGKSIP));
            xtw.WriteAttribute("HasCompletePenaltyTime", new bool?(_GameStat.HasCompletePenaltyTime));
            // The flag needs both sides: each summary must exist and hold at least one player
            // statistic. A game where only one side has summary data reports "0".
            bool hasSummary =
                _SummaryGuest != null && _SummaryGuest.PlayerStats != null && _SummaryGuest.PlayerStats.Any() &&
                _SummaryHome != null && _SummaryHome.PlayerStats != null && _SummaryHome.PlayerStats.Any();
            xtw.WriteAttribute("HasPlayerStatisticsSummary", !hasSummary ? "0" : "1");
            // Goal totals come from each side's GoalFor, the same source writePeriod reads per
            // period through GetGoalFor.
            xtw.WriteAttribute("GoalsHome", new int?(_GameStat.HomeStat.GoalFor));
            xtw.WriteAttribute("GoalsGuest", new int?(_GameStat.GuestStat.GoalFor));
            xtw.WriteAttribute("SCGZoneAHome", _GameStat.HomeStat.SCGZoneADisplayFor);
            xtw.WriteAttribute("SCGZoneAGuest", _GameStat.GuestStat.SCGZoneADisplayFor);
            xtw.WriteAttribute("SCSPGZoneAHome", _GameStat.HomeStat.SCSPGZoneADisplayFor);
            xtw.WriteAttribute("SCSPGZoneAGuest", _GameStat.GuestStat.SCSPGZoneADisplayFor);
            xtw.WriteAttribute("SCSOGZoneAHome", _GameStat.HomeStat.SCSOGZoneADisplayFor);
            xtw.WriteAttribute("SCSOGZoneAGuest", _GameStat.GuestStat.SCSOGZoneADisplayFor);
            xtw.WriteAttribute("SCSBLZoneAHome", _GameStat.HomeStat.SCSBLZoneADisplayFor);
            xtw.WriteAttribute("SCSBLZoneAGuest", _GameStat.GuestStat.SCSBLZoneADisplayFor);
            xtw.WriteAttribute("ShotsHome", _GameStat.HomeStat.SOGDisplay);
            xtw.WriteAttribute("ShotsGuest", _GameStat.GuestStat.SOGDisplay);
            xtw.WriteAttribute("ShotsPrcHome", _GameStat.HomeStat.SOGPercentDisplay);
            xtw.WriteAttribute("ShotsPrcGuest", _GameStat.GuestStat.SOGPercentDisplay);
            xtw.WriteAttribute("SavesHome", _GameStat.HomeStat.SavesDisplay);
            xtw.WriteAttribute("SavesGuest", _GameStat.GuestStat.SavesDisplay);
            xtw.WriteAttribute("SavesPrcHome", _GameStat.HomeStat.SavesPercentDisplay);
            xtw.WriteAttribute("SavesPrcGuest", _GameStat.GuestStat.SavesPercentDisplay);
            xtw.WriteAttribute("PimHome", _GameStat.HomeStat.PIMDisplay);
            xtw.WriteAttribute("PimGuest", _GameStat.GuestStat.PIMDisplay);
            xtw.WriteAttribute("PPPrcHome", _GameStat.HomeStat.PPPercentDisplay);
            xtw.WriteAttribute("PPPrcGuest", _GameStat.GuestStat.PPPercentDisplay);
            xtw.WriteAttribute("TPPHome", _GameStat.HomeStat.TPPDisplay);
            xtw.WriteAttribute("TPPGuest", _GameStat.GuestStat.TPPDisplay);
            xtw.WriteAttribute("PPOppHome", new int?(_GameStat.HomeStat.PPOpp));
            xtw.WriteAttribute("PPOppGuest", new int?(_GameStat.GuestStat.PPOpp));
        }

        /// <summary>
        /// Codes holds the reference data that events and statistics point to by Id. It contains
        /// players for home then guest, their officials, both teams, every TeamZone value, the
        /// venue and every ticker event type. The writePlayers calls here also cache the per-side
        /// player statistic lists that writePlayerStatistics uses later.
        /// </summary>
        private void writeCodes(XmlTextWriter xtw)
        {
            xtw.WriteStartElement("Codes");
            xtw.WriteStartElement("Players");
            writePlayers(xtw, _GameStat.HomeStat.Team, _SummaryHome);
            writePlayers(xtw, _GameStat.GuestStat.Team, _SummaryGuest);
            xtw.WriteEndElement();
            xtw.WriteStartElement("TeamOfficials");
            writeTeamOfficials(xtw, _GameStat.HomeStat.Team);
            writeTeamOfficials(xtw, _GameStat.GuestStat.Team);
            xtw.WriteEndElement();
            xtw.WriteStartElement("Teams");
            writeTeam(xtw, _GameStat.HomeStat.Team);
            writeTeam(xtw, _GameStat.GuestStat.Team);
            xtw.WriteEndElement();
            xtw.WriteStartElement("TeamZones");
            // Lists every TeamZone member with the same ToId value that writeFaceOffEvent writes
            // as HomeZone and GuestZone, so those Ids can be resolved against this list.
            foreach (GameEnums.TeamZone enumValue in Enum.GetValues(typeof(GameEnums.TeamZone)).Cast<GameEnums.TeamZone>())
            {
                xtw.WriteStartElement("Zone");
                xtw.WriteAttribute("Id", new int?(enumValue.ToId<GameEnums.TeamZone>()));
                xtw.WriteAttribute("Name", enumValue.ToString());
                xtw.WriteAttribute("Description", enumValue.ToEnumDescription<GameEnums.TeamZone>());
                xtw.WriteEndElement();
            }
            xtw.WriteEndElement();
            writeVenue(xtw);
            writeEventTypes(xtw);
            xtw.WriteEndElement();
        }

        /// <summary>
        /// Officials without a TypeInGame are left out, which is what lets writeTeamOfficial read
        /// TypeInGame.Value without a check.
        /// </summary>
        private void writeTeamOfficials(XmlTextWriter xtw, RENTELIO.Statistics.SingleGame.Game.Domain.Team team)
        {
            foreach (RENTELIO.Statistics.SingleGame.Game.Domain.TeamOfficial teamOfficial in team.Officials.Where(x => x.TypeInGame.HasValue))
                writeTeamOfficial(xtw, teamOfficial);
        }

        private void writeTeamOfficial(XmlTextWriter xtw, RENTELIO.Statistics.SingleGame.Game.Domain.TeamOfficial to)
        {
            xtw.WriteStartElement("TeamOfficial");
            xtw.WriteAttribute("Id", new int?(to.Id));
            xtw.WriteAttribute("TeamId", new int?(to.Team.Id));
            // The numeric Id and the readable description come from the same enum value, so the
            // two always agree.
            xtw.WriteAttribute("TypeId", new int?(to.TypeInGame.Value.ToId<RENTELIO.Base.Enums.TeamEnums.OfficialType>()));
            xtw.WriteAttribute("Type", to.TypeInGame.Value.ToEnumDescription<RENTELIO.Base.Enums.TeamEnums.OfficialType>());
            xtw.WriteAttribute("Firstname", to.Firstname);
            xtw.WriteAttribute("Lastname", to.Lastname);
            xtw.WriteAttribute("Country", to.Nationality);
            xtw.WriteEndElement();
        }

        /// <summary>
        /// Team data goes out as child elements, not as attributes like most other blocks in this
        /// document.
        /// </summary>
        private void writeTeam(XmlTextWriter xtw, RENTELIO.Statistics.SingleGame.Game.Domain.Team team)
        {
            xtw.WriteStartElement("Team");
            xtw.WriteElementString("Id", new int?(team.Id));
            xtw.WriteElementString("Type", team.TeamType.ToString());
            xtw.WriteElementString("Name", team.Name);
            xtw.WriteElementString("ClubId", team.ClubId);
            xtw.WriteElementString("Shortname", team.Shortname);
            // JerseyColor holds the display text, while JerseyColorCode holds the raw JerseyColor
            // value.
            xtw.WriteElementString("JerseyColor", team.JerseyColorDisplay);
            xtw.WriteElementString("JerseyColorCode", team.JerseyColor);
            xtw.WriteEndElement();
        }

        /// <summary>
        /// Position.Value relies on writePlayers having kept only players whose Position has a
        /// value.
        /// </summary>
        private void writePlayer(XmlTextWriter xtw, RENTELIO.Statistics.SingleGame.Game.Domain.Player p, RENTELIO.Statistics.SingleGame.Game.Statistics.Player pstat, IPlayerStatisticsSummary summary)
        {
            xtw.WriteStartElement("Player");
            xtw.WriteAttribute("Id", new int?(p.Id));
            xtw.WriteAttribute("TeamId", new int?(p.Team.Id));
            xtw.WriteAttribute("JerseyNumber", new int?(p.Jerseynumber));
            xtw.WriteAttribute("Position", p.Position.Value.ToString());
            xtw.WriteAttribute("Line", p.LineDisplay);
            xtw.WriteAttribute("Starts", new bool?(p.Starting));
            // PreferredName replaces Firstname whenever one is set; Lastname is always the stored
            // one.
            xtw.WriteAttribute("Firstname", p.PreferredName ?? p.Firstname);
            xtw.WriteAttribute("Lastname", p.Lastname);
            // Tournament summary statistics are nested inside the Player element only when the
            // side has a summary entry for this player. HasGKStat decides between the goalie and
            // skater shapes, and passing false selects the GoalieStatistic or SkaterStatistic
            // element name.
            if (summary != null)
            {
                if (summary.SummaryPlayer.HasGKStat)
                    writeGoalieSummaryStats(xtw, summary, false);
                else
                    writePlayerSummaryStats(xtw, summary, false);
            }
            xtw.WriteEndElement();
        }

        /// <summary>
        /// Used both by Codes (total false, GoalieStatistic) and by PlayerStatistics (total true,
        /// GoalieTotal), with the same attribute set in both. GPI is read from the summary player's
        /// GKStat, not from pstat.GKStat like the other values.
        /// </summary>
        private void writeGoalieSummaryStats(XmlTextWriter xtw, IPlayerStatisticsSummary pstat, bool total)
        {
            xtw.WriteStartElement(total ? "GoalieTotal" : "GoalieStatistic");
            xtw.WriteAttribute("GA", new int?(pstat.GKStat.GoalAgainst));
            xtw.WriteAttribute("SVS", new int?(pstat.GKStat.SavesUnofficialDisplay));
            xtw.WriteAttribute("SOGA", new int?(pstat.GKStat.SOGAUnofficalDisplay));
            xtw.WriteAttribute("SVSPct", pstat.GKStat.SavePercentUnofficialDisplay);
            xtw.WriteAttribute("GKD", new int?(pstat.GKStat.DressedIn));
            xtw.WriteAttribute("GPI", pstat.SummaryPlayer.GKStat.TotalGamePlayedInDisplay);
            xtw.WriteAttribute("MIP", pstat.GKStat.MIPDisplay);
            xtw.WriteAttribute("SO", new int?(pstat.GKStat.SO));
            xtw.WriteAttribute("W", new int?(pstat.GKStat.Win));
            xtw.WriteAttribute("L", new int?(pstat.GKStat.Loss));
            xtw.WriteAttribute("GAA", pstat.GKStat.GAADisplay);
            xtw.WriteEndElement();
        }

        /// <summary>
        /// Has the same dual use as the goalie writer: SkaterStatistic inside Codes and SkaterTotal
        /// inside PlayerStatistics.
        /// </summary>
        private void writePlayerSummaryStats(XmlTextWriter xtw, IPlayerStatisticsSummary pstat, bool total)
        {
            xtw.WriteStartElement(total ? "SkaterTotal" : "SkaterStatistic");
            xtw.WriteAttribute("G", new int?(pstat.Goals));
            xtw.WriteAttribute("GP", new int?(pstat.GP));
            xtw.WriteAttribute("A", new int?(pstat.Assists));
            xtw.WriteAttribute("TP", new int?(pstat.TotalPoints));
            xtw.WriteAttribute("PIM", pstat.PIMDisplay);
            xtw.WriteAttribute("Plus", new int?(pstat.Plus));
            xtw.WriteAttribute("Minus", new int?(pstat.Minus));
            xtw.WriteAttribute("PlusMinus", new int?(pstat.PlusMinus));
            xtw.WriteAttribute("SOG", new int?(pstat.SOGDisplay));
            xtw.WriteAttribute("FOWon", new int?(pstat.FOWonUnofficialDisplay));
            xtw.WriteAttribute("FOLost", new int?(pstat.FOLostUnofficialDisplay));
            xtw.WriteAttribute("FOTotal", new int?(pstat.FOTotalUnofficial));
            xtw.WriteAttribute("FOPlusMinus", new int?(pstat.FOPlusMinusUnofficial));
            xtw.WriteAttribute("FOPct", pstat.FOPercentUnofficialDisplay);
            xtw.WriteAttribute("TWY", new int?(pstat.TWY));
            xtw.WriteAttribute("GWY", new int?(pstat.GWY));
            xtw.WriteAttribute("SCGZoneA", new int?(pstat.SCGZoneA));
            xtw.WriteAttribute("SCSOGZoneA", new int?(pstat.SCSOGZoneA));
            xtw.WriteAttribute("SCSPGZoneA", new int?(pstat.SCSPGZoneA));
            xtw.WriteAttribute("SCSBLZoneA", new int?(pstat.SCSBLZoneA));
            xtw.WriteAttribute("PPG", new int?(pstat.PPGF));
            xtw.WriteAttribute("PPA", new int?(pstat.PPAssist));
            xtw.WriteAttribute("PPTP", new int?(pstat.PPTotalPoints));
            xtw.WriteAttribute("SHG", new int?(pstat.SHGF));
            xtw.WriteAttribute("SHA", new int?(pstat.SHAssist));
            xtw.WriteAttribute("SHTP", new int?(pstat.SHTotalPoints));
            xtw.WriteAttribute("HitsFor", new int?(pstat.HitsFor));
            xtw.WriteAttribute("HitsAgainst", new int?(pstat.HitsAgainst));
            xtw.WriteAttribute("MIP", pstat.MIPDisplay);
            // MIPAvg is SIP per game played and is written only when GP is non-zero, which keeps
            // the division from dividing by zero. Example: SIP 2700 over GP 3 gives 900 before
            // time formatting.
            if (pstat.GP != 0)
                xtw.WriteAttribute("MIPAvg", (pstat.SIP / pstat.GP).ToRENTELIOGameTimeFormat(true));
            xtw.WriteAttribute("ShiftTotal", new int?(pstat.Shifts));
            // ShiftAvg is SIP per shift and needs both Shifts and GP to be non-zero; the divisor
            // is Shifts. Example: SIP 900 over 20 shifts gives 45 before formatting.
            if (pstat.Shifts != 0 && pstat.GP != 0)
                xtw.WriteAttribute("ShiftAvg", (pstat.SIP / pstat.Shifts).ToRENTELIOGameTimeFormat(true));
            xtw.WriteEndElement();
        }

        /// <summary>
        /// Besides writing Player elements, this assigns _HomePlayerStats or _GuestPlayerStats,
        /// chosen by team.IsHome, so it must run once for each side before writePlayerStatistics.
        /// Only players with both a Position and a Line are written.
        /// </summary>
        private void writePlayers(XmlTextWriter xtw, RENTELIO.Statistics.SingleGame.Game.Domain.Team team, ITeamStatisticsSummary summary)
        {
            List<RENTELIO.Statistics.SingleGame.Game.Statistics.Player> playerStats = null;
            if (team.IsHome)
            {
                _HomePlayerStats = _GameStat.HomeStat.PlayerStats;
                playerStats = _HomePlayerStats;
            }
            else
            {
                _GuestPlayerStats = _GameStat.GuestStat.PlayerStats;
                playerStats = _GuestPlayerStats;
            }
            foreach (RENTELIO.Statistics.SingleGame.Game.Domain.Player player in team.Players.Where(x => x.Position.HasValue && x.Line.HasValue))
            {
                // SingleOrDefault finds the player's summary entry by Id. It yields null when the
                // player has none and throws InvalidOperationException when two entries share that
                // Id.
                IPlayerStatisticsSummary playerSummary = summary != null ? summary.PlayerStats.SingleOrDefault(x => x.SummaryPlayer.Player.Id == player.Id) : null;
                // The game statistics entry is looked up the same way, by player Id, and handed on
                // to writePlayer.
                RENTELIO.Statistics.SingleGame.Game.Statistics.Player pstat = playerStats.SingleOrDefault(x => x.Player.Id == player.Id);
                writePlayer(xtw, player, pstat, playerSummary);
            }
        }

        /// <summary>
        /// Only the game's own venue is written, though it is still wrapped in a Venues list.
        /// </summary>
        private void writeVenue(XmlTextWriter xtw)
        {
            xtw.WriteStartElement("Venues");
            xtw.WriteStartElement("Venue");
            xtw.WriteElementString("Id", new int?(_GameStat.Venue.Id));
            xtw.WriteElementString("Name", _GameStat.Venue.Name);
            xtw.WriteElementString("City", _GameStat.Venue.City);
            xtw.WriteElementString("CountryCode", _GameStat.Venue.CountryCode);
            xtw.WriteEndElement();
            xtw.WriteEndElement();
        }

        /// <summary>
        /// Writes one EventType per member of EventTypeTicker, with the enum's int value as Id.
        /// That is the same cast used for the EventType attribute on each Event, so those
        /// attributes resolve against this list.
        /// </summary>
        private void writeEventTypes(XmlTextWriter xtw)
        {
            xtw.WriteStartElement("EventTypes");
            foreach (GameEnums.EventTypeTicker current in EnumExtensions.GetEnumList<GameEnums.EventTypeTicker>())
            {
                xtw.WriteStartElement("EventType");
                xtw.WriteElementString("Id", new int?((int)current));
                xtw.WriteElementString("Name", current.ToEnumDescription<GameEnums.EventTypeTicker>());
                xtw.WriteEndElement();
            }
            xtw.WriteEndElement();
        }

        /// <summary>
        /// Returns whether an element was written, which lets writeReferees detect that nothing was
        /// published. A missing referee and a game with PublishReferees off both give false. The
        /// sort argument is written as passed, so linesmen number from 1 again.
        /// </summary>
        private bool writeReferee(XmlTextWriter xtw, Referee referee, int sort)
        {
            if (referee == null || !_GameStat.PublishReferees)
                return false;
            xtw.WriteStartElement("Referee");
            xtw.WriteAttribute("Sort", new int?(sort));
            xtw.WriteAttribute("Id", new int?(referee.Id));
            xtw.WriteAttribute("Lastname", referee.Lastname);
            xtw.WriteAttribute("Firstname", referee.Firstname);
            xtw.WriteAttribute("City", referee.City);
            xtw.WriteAttribute("Country", referee.Nationality);
            xtw.WriteAttribute("RefereeType", referee.TypeInGame.ToString());
            xtw.WriteEndElement();
            return true;
        }

        /// <summary>
        /// Looks up four fixed slots (referee 1 and 2, linesman 1 and 2) and writes each one that
        /// exists. If none was written, whether because the list is null, the slots are empty or
        /// referees are not published, a single Referee placeholder is written instead. It has Sort
        /// 1, Id 1, empty names and type Referee, so the element is never empty.
        /// </summary>
        private void writeReferees(XmlTextWriter xtw)
        {
            xtw.WriteStartElement("Referees");
            bool written = false;
            RefereeList displayReferees = _GameStat.Referees;
            if (displayReferees != null)
            {
                // The non-short-circuit |= runs every call even after one has returned true.
                // SingleOrDefault throws if two referees share both type and sort.
                written |= writeReferee(xtw, displayReferees.SingleOrDefault(r => r.TypeInGame == RENTELIO.Base.Enums.RefereeEnums.Type.Referee && r.SortInGame == 1), 1);
                written |= writeReferee(xtw, displayReferees.SingleOrDefault(r => r.TypeInGame == RENTELIO.Base.Enums.RefereeEnums.Type.Referee && r.SortInGame == 2), 2);
                written |= writeReferee(xtw, displayReferees.SingleOrDefault(r => r.TypeInGame == RENTELIO.Base.Enums.RefereeEnums.Type.Linesman && r.SortInGame == 1), 1);
                written |= writeReferee(xtw, displayReferees.SingleOrDefault(r => r.TypeInGame == RENTELIO.Base.Enums.RefereeEnums.Type.Linesman && r.SortInGame == 2), 2);
            }
            if (!written)
            {
                xtw.WriteStartElement("Referee");
                xtw.WriteAttribute("Sort", new int?(1));
                xtw.WriteAttribute("Id", new int?(1));
                xtw.WriteAttribute("Lastname", string.Empty);
                xtw.WriteAttribute("Firstname", string.Empty);
                xtw.WriteAttribute("City", string.Empty);
                xtw.WriteAttribute("Country", string.Empty);
                xtw.WriteAttribute("RefereeType", RENTELIO.Base.Enums.RefereeEnums.Type.Referee.ToString());
                xtw.WriteEndElement();
            }
            xtw.WriteEndElement();
        }

        /// <summary>
        /// Null periods are skipped without output. Period attributes come first, then child
        /// elements for goals, shots, saves, PIM and scoring chances, each pairing the home and
        /// guest value for this period number.
        /// </summary>
        private void writePeriod(XmlTextWriter xtw, Period p)
        {
            if (p == null)
                return;
            xtw.WriteStartElement("Period");
            xtw.WriteAttribute("Id", new int?(p.Number));
            xtw.WriteAttribute("Name", p.Name);
            xtw.WriteAttribute("PeriodType", p.TypeShortName);
            // Starttime is a TimeSpan? (writePeriodEvent adds it to a date). Its ticks build a
            // DateTime on the first calendar day so that the time formatter can print it. Example:
            // a span of 19 hours 35 minutes prints as that clock time.
            xtw.WriteAttribute("Starttime", !p.Starttime.HasValue ? string.Empty : new DateTime(p.Starttime.Value.Ticks).ToRENTELIOTimeFormat());
            xtw.WriteAttribute("Endtime", !p.Endtime.HasValue ? string.Empty : new DateTime(p.Endtime.Value.Ticks).ToRENTELIOTimeFormat());
            xtw.WriteAttribute("Status", new int?(p.Status.ToId<GameEnums.PeriodStatus>()));
            xtw.WriteAttribute("Length", new int?(p.ActualLength));
            xtw.WriteStartElement("Goals");
            xtw.WriteAttribute("Home", new int?(_GameStat.HomeStat.GetGoalFor(p.Number)));
            xtw.WriteAttribute("Guest", new int?(_GameStat.GuestStat.GetGoalFor(p.Number)));
            xtw.WriteEndElement();
            xtw.WriteStartElement("Shots");
            xtw.WriteAttribute("Home", _GameStat.HomeStat.GetSOGDisplay(p.Number));
            xtw.WriteAttribute("Guest", _GameStat.GuestStat.GetSOGDisplay(p.Number));
            xtw.WriteEndElement();
            xtw.WriteStartElement("Saves");
            xtw.WriteAttribute("Home", _GameStat.HomeStat.GetSavesDisplay(p.Number));
            xtw.WriteAttribute("Guest", _GameStat.GuestStat.GetSavesDisplay(p.Number));
            xtw.WriteEndElement();
            xtw.WriteStartElement("PIM");
            xtw.WriteAttribute("Home", _GameStat.HomeStat.GetPIMDisplay(p.Number));
            xtw.WriteAttribute("Guest", _GameStat.GuestStat.GetPIMDisplay(p.Number));
            xtw.WriteEndElement();
            xtw.WriteStartElement("ScoringChances");
            writeScoringChanceTeamPeriod(xtw, _GameStat.HomeStat, p.Number, true);
            writeScoringChanceTeamPeriod(xtw, _GameStat.GuestStat, p.Number, false);
            xtw.WriteEndElement();
            // A GWS period gets no face-off or possession elements; every other period type gets
            // FaceOff, Possession and PossessionOff.
            if (p.Type != GameEnums.PeriodType.GWS)
            {
                xtw.WriteStartElement("FaceOff");
                xtw.WriteAttribute("Home", _GameStat.HomeStat.GetFaceOffWonDisplay(p.Number));
                xtw.WriteAttribute("Guest", _GameStat.GuestStat.GetFaceOffWonDisplay(p.Number));
                xtw.WriteEndElement();
                int homePercent;
                int? guestPercent = new int?();
                // Uses the same complement rule as the game-level possession: the home percent is
                // parsed, the guest value is 100 minus it, and both are empty when parsing fails.
                bool parsed = int.TryParse(_GameStat.HomeStat.GetPossessionDisplayInt(p.Number), out homePercent);
                if (parsed)
                    guestPercent = new int?(100 - homePercent);
                xtw.WriteStartElement("Possession");
                xtw.WriteAttribute("Home", _GameStat.HomeStat.GetPossessionDisplay(p.Number));
                xtw.WriteAttribute("PrcIntHome", parsed ? homePercent.ToString() : string.Empty);
                xtw.WriteAttribute("Guest", _GameStat.GuestStat.GetPossessionDisplay(p.Number));
                xtw.WriteAttribute("PrcIntGuest", guestPercent.HasValue ? guestPercent.Value.ToString() : string.Empty);
                xtw.WriteEndElement();
                xtw.WriteStartElement("PossessionOff");
                xtw.WriteAttribute("Home", _GameStat.HomeStat.GetOffensivePossessionDisplay(p.Number));
                xtw.WriteAttribute("Guest", _GameStat.GuestStat.GetOffensivePossessionDisplay(p.Number));
                xtw.WriteEndElement();
            }
            xtw.WriteEndElement();
        }

        /// <summary>
        /// Each attribute reads one field of the period's ScoringChanceFor through a selector
        /// passed to GetSCTypeByPeriod, so one method serves all five counts. The element is named
        /// Home or Guest from ishome.
        /// </summary>
        private void writeScoringChanceTeamPeriod(XmlTextWriter xtw, ITeamStatistics stat, int period, bool ishome)
        {
            xtw.WriteStartElement(ishome ? "Home" : "Guest");
            xtw.WriteAttribute("GZoneA", stat.GetSCTypeByPeriod(new Func<RENTELIO.Statistics.SingleGame.Shots.Statistics.TeamPeriod, int>(x => x.ScoringChanceFor.GZoneA), period));
            xtw.WriteAttribute("SOGGZoneA", stat.GetSCTypeByPeriod(new Func<RENTELIO.Statistics.SingleGame.Shots.Statistics.TeamPeriod, int>(x => x.ScoringChanceFor.SOGZoneA), period));
            xtw.WriteAttribute("SPGZoneA", stat.GetSCTypeByPeriod(new Func<RENTELIO.Statistics.SingleGame.Shots.Statistics.TeamPeriod, int>(x => x.ScoringChanceFor.SPGZoneA), period));
            xtw.WriteAttribute("SBLZoneA", stat.GetSCTypeByPeriod(new Func<RENTELIO.Statistics.SingleGame.Shots.Statistics.TeamPeriod, int>(x => x.ScoringChanceFor.SBLZoneA), period));
            xtw.WriteAttribute("TotalZoneA", stat.GetSCTypeByPeriod(new Func<RENTELIO.Statistics.SingleGame.Shots.Statistics.TeamPeriod, int>(x => x.ScoringChanceFor.TotalZoneA), period));
            xtw.WriteEndElement();
        }

        /// <summary>
        /// Periods are written in the order the statistics object holds them, with no sorting here.
        /// </summary>
        private void writePeriods(XmlTextWriter xtw)
        {
            xtw.WriteStartElement("Periods");
            foreach (Period period in _GameStat.Periods)
                writePeriod(xtw, period);
            xtw.WriteEndElement();
        }

        /// <summary>
        /// Builds the event feed newest first. A GWS, if there is one, is written before everything
        /// else, and its period's rows, shots and face-offs are then dropped. Game rows, shot
        /// events and face-off events are merged, sorted descending, and interleaved with
        /// period-start markers as the period number falls. Example: with the first game row in
        /// period 3 and events in periods 3, 2 and 1, the feed is marker 3, period 3 events, marker
        /// 2, period 2 events, marker 1, period 1 events.
        /// </summary>
        private void writeEvents(XmlTextWriter xtw)
        {
            xtw.WriteStartElement("Events");
            List<DisplayEventBase> rows = _GameStat.GameEvents.ToList<DisplayEventBase>();
            if (_GameStat.GameEvents != null && rows.Count > 0)
            {
                // The starting period is taken from the first game row, so the top marker depends
                // on the order in which GameEvents arrives.
                int periodNumber = rows.First<DisplayEventBase>().PeriodNumber;
                int gwsperiodnumber = 0;
                // With a GWS, the starting period becomes the one just before it; for example, a
                // GWS in period 5 leads to a first marker for period 4.
                if (_GameStat.HasGWS)
                {
                    gwsperiodnumber = _GameStat.GWS.PeriodNumber;
                    // Penalties of the GWS period are collected before that period is filtered out
                    // of rows; writeGWS writes them after the GWS attempts.
                    List<DisplayEventBase> gwsPenalties = rows.Where(x => x.PeriodNumber == gwsperiodnumber && x.Type == DisplayEventType.Penalty).ToList();
                    if (_GameStat.IsFromA4)
                        writeGWSA4(xtw, gwsperiodnumber);
                    else
                        writeGWS(xtw, gwsperiodnumber, gwsPenalties);
                    periodNumber = gwsperiodnumber - 1;
                }
                // Writes the top marker and lowers periodNumber, so the loop below only emits
                // markers for lower periods.
                writePeriodEvent(xtw, periodNumber--);
                // Removing the GWS period here keeps its events from appearing a second time in
                // the sorted feed. Without a GWS, gwsperiodnumber stays 0 and the filter drops
                // events whose period number is 0.
                rows = rows.Where(x => x.PeriodNumber != gwsperiodnumber).ToList();
                IEnumerable<DisplayEvent> shotEvents = _GameStat.ShotEvents != null ? _GameStat.ShotEvents.Where(x => x.PeriodNumber != gwsperiodnumber) : null;
                IEnumerable<RENTELIO.Statistics.SingleGame.FaceOff.Display.DisplayEventBase> faceOffEvents = _GameStat.FaceOffEvents != null ? _GameStat.FaceOffEvents.Where(x => x.PeriodNumber != gwsperiodnumber) : null;
                List<SortableObject> allEvents = rows.Select(x => (SortableObject)x).ToList();
                if (shotEvents != null)
                    allEvents.AddRange(shotEvents.Select(x => (SortableObject)x));
                if (faceOffEvents != null)
                    allEvents.AddRange(faceOffEvents.Select(x => (SortableObject)x));
                // Sorting descending on FirstSort, SecondSort, ThirdSort and LastSort puts the
                // newest event first across all three sources.
                List<SortableObject> sortedEvents = allEvents.OrderByDescending(x => x.FirstSort).ThenByDescending(x => x.SecondSort).ThenByDescending(x => x.ThirdSort).ThenByDescending(x => x.LastSort).ToList();
                DisplayEventBase gameEvent = null;
                DisplayEvent shotEvent = null;
                RENTELIO.Statistics.SingleGame.FaceOff.Display.DisplayEventBase faceOffEvent = null;
                // currentperiod tracks the period whose section is open. When an event comes from a
                // period below periodNumber, the marker for periodNumber is overdue and gets written
                // before the next event.
                int currentperiod = periodNumber + 1;
                foreach (SortableObject sortableObject in sortedEvents)
                {
                    gameEvent = sortableObject as DisplayEventBase;
                    shotEvent = sortableObject as DisplayEvent;
                    faceOffEvent = sortableObject as RENTELIO.Statistics.SingleGame.FaceOff.Display.DisplayEventBase;
                    // Whichever cast succeeds decides where the period number comes from. An
                    // object of none of the three types gets periodNumber + 1, which triggers no
                    // marker.
                    int eventPeriod = gameEvent != null ? gameEvent.PeriodNumber : (shotEvent != null ? shotEvent.PeriodNumber : (faceOffEvent != null ? faceOffEvent.PeriodNumber : periodNumber + 1));
                    // Periods without events of their own still get a marker. Example: an event in
                    // period 1 while periodNumber is 3 writes markers 3 and 2 here, then the check
                    // below writes marker 1.
                    while (eventPeriod < periodNumber && periodNumber > 0)
                        writePeriodEvent(xtw, periodNumber--);
                    // A period's marker is written just before that period's newest event, so in
                    // the newest-first feed each marker sits above its period's events.
                    if (eventPeriod == periodNumber && periodNumber > 0)
                    {
                        currentperiod = periodNumber;
                        writePeriodEvent(xtw, periodNumber--);
                    }
                    if (gameEvent != null && gameEvent.Type.IsOnlineEvent())
                    {
                        // A goal row is paired with the shot event of action type G at the same
                        // period and time, and that shot supplies the Extended element in
                        // writeGoal.
                        if (gameEvent.Type == DisplayEventType.Goal)
                            shotEvent = GetGoalShot(sortedEvents, gameEvent);
                        writeEvent(xtw, gameEvent, shotEvent);
                    }
                    // Shots of action type G are not written on their own, because the goal event
                    // already includes them; every other online shot action gets its own Event.
                    if (shotEvent != null && shotEvent.ActionType.HasValue && shotEvent.ActionType.Value.IsOnlineEvent() && shotEvent.ActionType.Value != GameEnums.ActionType.G)
                        writeEvent(xtw, shotEvent);
                    if (faceOffEvent != null && faceOffEvent.Type.IsOnlineEvent())
                        writeEvent(xtw, faceOffEvent);
                    gameEvent = null;
                    shotEvent = null;
                    faceOffEvent = null;
                }
            }
            xtw.WriteEndElement();
        }

        /// <summary>
        /// Searches the whole merged list and returns the first G shot with a matching PeriodNumber
        /// and TimeInPeriod. When nothing matches it returns null, which leaves Extended out of the
        /// goal.
        /// </summary>
        private DisplayEvent GetGoalShot(List<SortableObject> list, DisplayEventBase goal)
        {
            return list.OfType<DisplayEvent>()
                .Where(x => x.ActionType.HasValue && x.ActionType.Value == GameEnums.ActionType.G)
                .FirstOrDefault(x => x.PeriodNumber == goal.PeriodNumber && x.TimeInPeriod == goal.TimeInPeriod);
        }

        private void handleShotEvent(XmlTextWriter xtw, DisplayEvent ev, int currentperiod)
        {
            if (currentperiod == ev.PeriodNumber && currentperiod > 0)
                writePeriodEvent(xtw, currentperiod--);
            if (!ev.ActionType.HasValue)
                return;
            if (ev.ActionType.Value.IsOnlineEvent())
                writeEvent(xtw, ev);
        }

        private void handleFaceOffEvent(XmlTextWriter xtw, RENTELIO.Statistics.SingleGame.FaceOff.Display.DisplayEventBase ev, int currentperiod)
        {
            if (currentperiod == ev.PeriodNumber && currentperiod > 0)
                writePeriodEvent(xtw, currentperiod--);
            if (!ev.Type.IsOnlineEvent())
                return;
            writeEvent(xtw, ev);
        }

        /// <summary>
        /// Writes a PeriodStart marker for the numbered period, or nothing when no period has that
        /// number; in that case sort is not advanced.
        /// </summary>
        private void writePeriodEvent(XmlTextWriter xtw, int periodnumber)
        {
            Period period = _GameStat.Periods.SingleOrDefault(x => x.Number == periodnumber);
            if (period == null)
                return;
            DateTime gameDateTime = _GameStat.GameDateTime;
            xtw.WriteStartElement("Event");
            xtw.WriteAttribute("Id", new int?(sort++));
            DateTime createdAt;
            // Without a recorded start, the marker is stamped with the current time. Otherwise it
            // uses midnight of the game's calendar day plus the period's start. Example: a start
            // of 18 hours 5 minutes gives 18:05 on the game day, whatever time GameDateTime itself
            // holds.
            if (!period.Starttime.HasValue)
            {
                createdAt = DateTime.Now;
            }
            else
            {
                DateTime gameDay = new DateTime(gameDateTime.Year, gameDateTime.Month, gameDateTime.Day);
                createdAt = gameDay.Add(period.Starttime.Value);
            }
            xtw.WriteAttribute("CreatedAt", createdAt.ToRENTELIOLongTimeFormat());
            xtw.WriteAttribute("PeriodId", new int?(period.Number));
            xtw.WriteAttribute("TimeInPeriod", string.Empty);
            xtw.WriteAttribute("EventTime", string.Empty);
            xtw.WriteAttribute("EventType", new int?((int)GameEnums.EventTypeTicker.PeriodStart));
            xtw.WriteAttribute("Description", period.OnlineStatusDisplay);
            // IsUnlimited is true only for OT periods of a game whose setup marks OT as Unlimited.
            bool isUnlimited = _GameStat.GameFileGame.Game.Setup.Periods.OT.Unlimited && period.Type == GameEnums.PeriodType.OT;
            xtw.WriteAttribute("IsUnlimited", new bool?(isUnlimited));
            xtw.WriteEndElement();
        }

        /// <summary>
        /// Only online event types are written. The common attributes come first; the switch then
        /// adds EventType plus type-specific attributes and children, and any type outside its
        /// seven cases gets no EventType attribute. goalShot is used only for goals.
        /// </summary>
        private void writeEvent(XmlTextWriter xtw, DisplayEventBase ge, DisplayEvent goalShot = null)
        {
            if (!ge.Type.IsOnlineEvent())
                return;
            xtw.WriteStartElement("Event");
            xtw.WriteAttribute("Id", new int?(sort++));
            xtw.WriteAttribute("ClientTypeId", new int?(ClientEnums.Type.Ticker.ToId<ClientEnums.Type>()));
            xtw.WriteAttribute("EventId", new int?(ge.EventId));
            xtw.WriteAttribute("CreatedAt", ge.CreatedAt.HasValue ? ge.CreatedAt.ToRENTELIOLongTimeFormat() : string.Empty);
            xtw.WriteAttribute("PeriodId", new int?(ge.PeriodNumber));
            xtw.WriteAttribute("TimeInPeriod", ge.TimeInPeriodDisplay);
            xtw.WriteAttribute("TimeInPeriodSeconds", new int?(ge.TimeInPeriod));
            xtw.WriteAttribute("EventTime", ge.TimeDisplay);
            // Game breaks skip TeamId here, because writeGameBreaks adds it only when the break
            // has a team.
            if (ge.Type != DisplayEventType.GameBreak)
                xtw.WriteAttribute("TeamId", new int?(ge.Team.Id));

            switch (ge.Type)
            {
                // Each case writes EventType before calling its helper. The helpers write
                // attributes such as Description and then open child elements, after which no more
                // Event attributes can be added.
                case DisplayEventType.Goal:
                    DisplayEventGoal goal = (DisplayEventGoal)ge;
                    xtw.WriteAttribute("EventType", new int?((int)GameEnums.EventTypeTicker.Goal));
                    writeGoal(xtw, goal, goalShot);
                    break;
                case DisplayEventType.Penalty:
                    DisplayEventPenalty penalty = (DisplayEventPenalty)ge;
                    xtw.WriteAttribute("EventType", new int?((int)GameEnums.EventTypeTicker.Penalty));
                    writePenaltyEvent(xtw, penalty);
                    break;
                case DisplayEventType.Timeout:
                    DisplayEventTimeout timeout = (DisplayEventTimeout)ge;
                    xtw.WriteAttribute("EventType", new int?((int)GameEnums.EventTypeTicker.Timeout));
                    writeTimeoutEvent(xtw, timeout);
                    break;
                case DisplayEventType.GKIn:
                    xtw.WriteAttribute("EventType", new int?((int)GameEnums.EventTypeTicker.GKIn));
                    writeGoalkeeperChange(xtw, ge);
                    break;
                case DisplayEventType.GKOut:
                    xtw.WriteAttribute("EventType", new int?((int)GameEnums.EventTypeTicker.GKOut));
                    writeGoalkeeperChange(xtw, ge);
                    break;
                case DisplayEventType.MissedPS:
                    xtw.WriteAttribute("EventType", new int?((int)GameEnums.EventTypeTicker.MissedPS));
                    writeMissedPS(xtw, (DisplayEventMissedPS)ge);
                    break;
                case DisplayEventType.GameBreak:
                    xtw.WriteAttribute("EventType", new int?((int)GameEnums.EventTypeTicker.GameBreak));
                    writeGameBreaks(xtw, (DisplayEventGameBreak)ge);
                    break;
            }
            xtw.WriteEndElement();
        }

        /// <summary>
        /// The shot overload needs an online action type, a jersey display and a period number the
        /// game knows; if any check fails, nothing is written. EventTime is the total game time
        /// rebuilt from the period number and the parsed GameTimeDisplay, falling back to 0 when
        /// parsing gives no value.
        /// </summary>
        private void writeEvent(XmlTextWriter xtw, DisplayEvent ge)
        {
            if (!ge.ActionType.HasValue || !ge.ActionType.Value.IsOnlineEvent())
                return;
            if (!ge.JerseyDisplay.HasValue())
                return;
            // The first period serves only as a path to the Game object and its time helper; the
            // event's own period need not be that one.
            Period period = _GameStat.Periods.FirstOrDefault<Period>();
            if (period == null || !period.Game.Periods.Any(pe => pe.Number == ge.PeriodNumber))
                return;
            int totalTime = period.Game.Helper.Time.GetTotalTime(ge.PeriodNumber, ge.GameTimeDisplay.ParseRENTELIOGameTime().GetValueOrDefault());
            xtw.WriteStartElement("Event");
            xtw.WriteAttribute("Id", new int?(sort++));
            // The client type records which side's shots client produced the event, based on the
            // game's IsHomeClient flag.
            xtw.WriteAttribute("ClientTypeId", new int?(!ge.Game.IsHomeClient ? ClientEnums.Type.ShotsGuest.ToId<ClientEnums.Type>() : ClientEnums.Type.ShotsHome.ToId<ClientEnums.Type>()));
            xtw.WriteAttribute("EventId", new int?(ge.EventId));
            xtw.WriteAttribute("CreatedAt", ge.CreatedAtDisplay);
            xtw.WriteAttribute("PeriodId", new int?(ge.PeriodNumber));
            xtw.WriteAttribute("TimeInPeriod", ge.TimeInPeriod.ToRENTELIOGameTimeFormat(true));
            xtw.WriteAttribute("EventTime", totalTime.ToRENTELIOGameTimeFormat(true));
            xtw.WriteAttribute("EventType", new int?((int)GameEnums.EventTypeTicker.Shot));
            xtw.WriteAttribute("TeamId", new int?(ge.Team.Id));
            writeShotEvent(xtw, ge as DisplayEventAction);
            xtw.WriteEndElement();
        }

        /// <summary>
        /// The face-off overload uses the same period check and total-time calculation as the shot
        /// overload, but TimeInPeriod is the raw GameTimeDisplay string. Only events of type
        /// FaceOff get WonBy, the zones, LostBy and Description.
        /// </summary>
        private void writeEvent(XmlTextWriter xtw, RENTELIO.Statistics.SingleGame.FaceOff.Display.DisplayEventBase ge)
        {
            if (!ge.Type.IsOnlineEvent())
                return;
            Period period = _GameStat.Periods.FirstOrDefault<Period>();
            if (period == null || !period.Game.Periods.Any(pe => pe.Number == ge.PeriodNumber))
                return;
            int totalTime = period.Game.Helper.Time.GetTotalTime(ge.PeriodNumber, ge.GameTimeDisplay.ParseRENTELIOGameTime().GetValueOrDefault());
            xtw.WriteStartElement("Event");
            xtw.WriteAttribute("Id", new int?(sort++));
            xtw.WriteAttribute("ClientTypeId", new int?(ClientEnums.Type.FaceOff.ToId<ClientEnums.Type>()));
            xtw.WriteAttribute("EventId", new int?(ge.EventId));
            xtw.WriteAttribute("CreatedAt", ge.CreatedAtDisplay);
            xtw.WriteAttribute("PeriodId", new int?(ge.PeriodNumber));
            xtw.WriteAttribute("TimeInPeriod", ge.GameTimeDisplay);
            xtw.WriteAttribute("EventTime", totalTime.ToRENTELIOGameTimeFormat(true));
            xtw.WriteAttribute("EventType", new int?((int)GameEnums.EventTypeTicker.Faceoff));
            xtw.WriteAttribute("TeamId", new int?(ge.Team.Id));
            if (ge.Type == GameEnums.EventTypeFO.FaceOff)
                writeFaceOffEvent(xtw, ge as RENTELIO.Statistics.SingleGame.FaceOff.Display.DisplayEventFaceOff);
            xtw.WriteEndElement();
        }

        /// <summary>
        /// The winner is looked up by jersey in the event's team and the loser in that team's
        /// Opponent, so Team is treated as the winning side. A missing jersey or no match gives an
        /// empty Id.
        /// </summary>
        private void writeFaceOffEvent(XmlTextWriter xtw, RENTELIO.Statistics.SingleGame.FaceOff.Display.DisplayEventFaceOff displayEventFaceOff)
        {
            RENTELIO.Statistics.SingleGame.FaceOff.Domain.Player wonBy = displayEventFaceOff.WonByJersey.HasValue ? displayEventFaceOff.Team.Players.SingleOrDefault(x => x.Jerseynumber == displayEventFaceOff.WonByJersey) : null;
            RENTELIO.Statistics.SingleGame.FaceOff.Domain.Player lostBy = displayEventFaceOff.LostByJersey.HasValue ? displayEventFaceOff.Team.Opponent.Players.SingleOrDefault(x => x.Jerseynumber == displayEventFaceOff.LostByJersey) : null;
            xtw.WriteAttribute("WonBy", wonBy != null ? wonBy.Id.ToString() : string.Empty);
            // Zones are given per team. A neutral face-off is Neutral for both. Otherwise, if the
            // face-off zone equals the home team's offensive zone in that period, home gets
            // Offensive and guest Defensive, and the reverse applies when it does not.
            GameEnums.Zone offensiveZone = displayEventFaceOff.Game.HomeTeam.Helper.GetOffensiveZone(displayEventFaceOff.Period);
            if (displayEventFaceOff.ZoneEnum == GameEnums.Zone.Neutral)
            {
                xtw.WriteAttribute("GuestZone", new int?(GameEnums.TeamZone.Neutral.ToId<GameEnums.TeamZone>()));
                xtw.WriteAttribute("HomeZone", new int?(GameEnums.TeamZone.Neutral.ToId<GameEnums.TeamZone>()));
            }
            else
            {
                xtw.WriteAttribute("HomeZone", new int?(offensiveZone == displayEventFaceOff.ZoneEnum ? GameEnums.TeamZone.Offensive.ToId<GameEnums.TeamZone>() : GameEnums.TeamZone.Defensive.ToId<GameEnums.TeamZone>()));
                xtw.WriteAttribute("GuestZone", new int?(offensiveZone == displayEventFaceOff.ZoneEnum ? GameEnums.TeamZone.Defensive.ToId<GameEnums.TeamZone>() : GameEnums.TeamZone.Offensive.ToId<GameEnums.TeamZone>()));
            }
            xtw.WriteAttribute("LostBy", lostBy != null ? lostBy.Id.ToString() : string.Empty);
            xtw.WriteAttribute("Description", displayEventFaceOff.EventName);
        }

        /// <summary>
        /// A jersey display that does not parse leaves 0, which then matches only a player wearing
        /// number 0; no match writes an empty Shooter. SingleOrDefault throws if two players share
        /// the jersey number.
        /// </summary>
        private void writeShotEvent(XmlTextWriter xtw, DisplayEventAction displayEventaction)
        {
            int shooterJersey = 0;
            int.TryParse(displayEventaction.JerseyDisplay, out shooterJersey);
            RENTELIO.Statistics.SingleGame.Shots.Domain.Player player = displayEventaction.Team.Players.SingleOrDefault(x => x.Jerseynumber == shooterJersey);
            xtw.WriteAttribute("Shooter", player != null ? player.Id.ToString() : string.Empty);
            xtw.WriteAttribute("Description", displayEventaction.EventDisplay);
        }

        /// <summary>
        /// Adds attributes only. BreakResumed shows just the time when the resume moment falls on
        /// today, and date plus time otherwise.
        /// </summary>
        private void writeGameBreaks(XmlTextWriter xtw, DisplayEventGameBreak ge)
        {
            if (ge == null)
                return;
            xtw.WriteAttribute("Description", ge.EventName);
            if (ge.Team != null)
                xtw.WriteAttribute("TeamId", new int?(ge.Team.Id));
            if (ge.ResumeAt.HasValue)
            {
                string resumed = ge.ResumeAt.Value.Date == DateTime.Today ? ge.ResumeAt.ToRENTELIOTimeFormat() : ge.ResumeAt.ToRENTELIODateTimeFormat();
                xtw.WriteAttribute("BreakResumed", resumed);
            }
        }

        /// <summary>
        /// Writes exactly six attributes, P1 to P6, each holding a player Id or an empty string.
        /// Example: four participants fill P1 to P4 and leave P5 and P6 empty, and any entries
        /// beyond the sixth are not written. A null list writes no attributes at all.
        /// </summary>
        private void writeGoalParticipation(XmlWriter xw, List<RENTELIO.Statistics.SingleGame.Game.Domain.Player> participation, bool isPositive)
        {
            if (participation == null)
                return;
            int count = 6;
            for (int index = 0; index < count; ++index)
            {
                RENTELIO.Statistics.SingleGame.Game.Domain.Player player = participation != null ? participation.ElementAtOrDefault(index) : null;
                xw.WriteAttribute(string.Format("P{0}", index + 1), player != null ? player.Id.ToString() : string.Empty);
            }
        }

        /// <summary>
        /// Gives a player's tournament total before this goal: the goals earlier in this game
        /// (TotalTime strictly less) whose typefunc value matches, plus the summary value. Example:
        /// 4 summary goals and one earlier goal in this game give 5. When the side has no summary
        /// the result is null. A player missing from the summary counts 0 from it, and a null from
        /// summaryFunc makes the sum null.
        /// </summary>
        private int? getPointsBefore(DisplayEventGoal goal, bool ishome, Func<DisplayEventGoal, int?> typefunc, Func<IPlayerStatisticsSummary, int?> summaryFunc)
        {
            if (ishome && _SummaryHome == null)
                return new int?();
            if (!ishome && _SummaryGuest == null)
                return new int?();
            IPlayerStatisticsSummary statisticsSummary;
            int count;
            int? summaryPoints;
            if (ishome)
            {
                statisticsSummary = _SummaryHome.PlayerStats.SingleOrDefault(x => x.SummaryPlayer.Player.Id == typefunc(goal));
                // The count runs over every goal in the game, from either team; matching on
                // typefunc keeps it to the same player.
                count = _GameStat.GameEvents.OfType<DisplayEventGoal>().Count(x => x.TotalTime < goal.TotalTime && typefunc(x) == typefunc(goal));
                summaryPoints = statisticsSummary != null ? summaryFunc(statisticsSummary) : new int?(0);
                return count + summaryPoints;
            }
            statisticsSummary = _SummaryGuest.PlayerStats.SingleOrDefault(x => x.SummaryPlayer.Player.Id == typefunc(goal));
            count = _GameStat.GameEvents.OfType<DisplayEventGoal>().Count(x => x.TotalTime < goal.TotalTime && typefunc(x) == typefunc(goal));
            summaryPoints = statisticsSummary != null ? summaryFunc(statisticsSummary) : new int?(0);
            return count + summaryPoints;
        }

        /// <summary>
        /// Uses the same scheme for assists: earlier goals in this game where the player is Assist1
        /// or Assist2, plus the summary's Assists. Example: 7 summary assists and one earlier
        /// assist in this game give 8. The result is null when the side has no summary.
        /// </summary>
        private int? getAssistsBefore(DisplayEventGoal goal, bool ishome, int playerId)
        {
            if (ishome && _SummaryHome == null)
                return new int?();
            if (!ishome && _SummaryGuest == null)
                return new int?();
            IPlayerStatisticsSummary statisticsSummary;
            if (ishome)
            {
                statisticsSummary = _SummaryHome.PlayerStats.SingleOrDefault(x => x.SummaryPlayer.Player.Id == playerId);
                return new int?(_GameStat.GameEvents.OfType<DisplayEventGoal>().Count(x =>
                    x.TotalTime < goal.TotalTime &&
                    (x.Assist1 != null && x.Assist1.Id == playerId || x.Assist2 != null && x.Assist2.Id == playerId))
                    + (statisticsSummary != null ? statisticsSummary.Assists : 0));
            }
            statisticsSummary = _SummaryGuest.PlayerStats.SingleOrDefault(x => x.SummaryPlayer.Player.Id == playerId);
            return new int?(_GameStat.GameEvents.OfType<DisplayEventGoal>().Count(x =>
                x.TotalTime < goal.TotalTime &&
                (x.Assist1 != null && x.Assist1.Id == playerId || x.Assist2 != null && x.Assist2.Id == playerId))
                + (statisticsSummary != null ? statisticsSummary.Assists : 0));
        }

        /// <summary>
        /// Description and GS are written first as attributes of the enclosing Event, then the Goal
        /// child is opened. Example: home 3 and guest 2 give a Description of "3-2 (" followed by
        /// the GameSituation and ")".
        /// </summary>
        private void writeGoal(XmlTextWriter xtw, DisplayEventGoal goal, DisplayEvent goalShot = null)
        {
            if (goal == null)
                return;
            // GIT is the goal's number in the tournament, goals before plus one. When the side has
            // no summary, goalsBefore is null, the sum stays null and GIT is omitted.
            int? goalsBefore = getPointsBefore(goal, goal.TeamIsHome == true, x => new int?(x.Scorer.Id), x => new int?(x.Goals));
            int? goalInTournament = goalsBefore + 1;
            // A missing assist is given 1 instead of null, so A1AIT or A2AIT is written as 1 even
            // without such an assistant. With an assistant but no summary, the value is null and
            // the attribute is left out.
            int? assist1InTournament = goal.Assist1 == null ? new int?(1) : getAssistsBefore(goal, goal.TeamIsHome == true, goal.Assist1.Id) + 1;
            int? assist2InTournament = goal.Assist2 == null ? new int?(1) : getAssistsBefore(goal, goal.TeamIsHome == true, goal.Assist2.Id) + 1;
            // The participation children are written as a pair whenever either list has entries,
            // so an empty side still gets its element.
            bool participationExists = goal.PositivePart.Count > 0 || goal.NegativePart.Count > 0;
            xtw.WriteAttribute("Description", string.Format("{0}-{1} ({2})", goal.GoalsHome, goal.GoalsGuest, goal.GameSituation));
            xtw.WriteAttribute("GS", goal.GameSituation.ToEnumDescription<GameEnums.GameSituation>());
            xtw.WriteStartElement("Goal");
            xtw.WriteAttribute("Scorer", new int?(goal.Scorer.Id));
            if (goalInTournament.HasValue)
                xtw.WriteAttribute("GIT", new int?(goalInTournament.Value));
            if (assist1InTournament.HasValue)
                xtw.WriteAttribute("A1AIT", new int?(assist1InTournament.Value));
            if (assist2InTournament.HasValue)
                xtw.WriteAttribute("A2AIT", new int?(assist2InTournament.Value));
            xtw.WriteAttribute("OpponentGoalieId", goal.Goalkeeper != null ? goal.Goalkeeper.Id.ToString() : string.Empty);
            xtw.WriteAttribute("Assist1", goal.Assist1 != null ? goal.Assist1.Id.ToString() : string.Empty);
            xtw.WriteAttribute("Assist2", goal.Assist2 != null ? goal.Assist2.Id.ToString() : string.Empty);
            xtw.WriteAttribute("ENG", new bool?(goal.IsENG));
            xtw.WriteAttribute("AWD", new bool?(goal.IsAwarded));
            xtw.WriteAttribute("PlayersCount", goal.SkatersOnIceDisplay);
            xtw.WriteAttribute("ParticipationExists", new bool?(participationExists));
            if (participationExists)
            {
                xtw.WriteStartElement("PositiveParticipation");
                writeGoalParticipation(xtw, goal.PositivePart, true);
                xtw.WriteEndElement();
                xtw.WriteStartElement("NegativeParticipation");
                writeGoalParticipation(xtw, goal.NegativePart, false);
                xtw.WriteEndElement();
            }
            if (goalShot != null && goalShot.Team != null)
            {
                // The shot's EventId identifies the goal action in the shots game. Extended
                // carries that action's shot type and causing situation descriptions, each only
                // when set.
                RENTELIO.Statistics.SingleGame.Shots.Domain.Actions.ActionGoalFor actionById = goalShot.Team.Game.GetActionById(goalShot.EventId) as RENTELIO.Statistics.SingleGame.Shots.Domain.Actions.ActionGoalFor;
                xtw.WriteStartElement("Extended");
                if (actionById.ShotType != null)
                    xtw.WriteAttribute("GoalShotType", actionById.ShotType.Description);
                if (actionById.CausingSituation != null)
                    xtw.WriteAttribute("CausingSituation", actionById.CausingSituation.Description);
                xtw.WriteEndElement();
            }
            xtw.WriteEndElement();
        }

        /// <summary>
        /// GKIn reads the goalkeeper from the GKIn subtype and any other type from the GKOut
        /// subtype; writeEvent calls this only for those two types. IsGameGkOut is written only
        /// when true, never as false.
        /// </summary>
        private void writeGoalkeeperChange(XmlTextWriter xtw, DisplayEventBase ge)
        {
            if (ge == null)
                return;
            DisplayEventGKIn displayEventGkIn = ge as DisplayEventGKIn;
            DisplayEventGKOut displayEventGkOut = ge as DisplayEventGKOut;
            string localName = string.Empty;
            int goalkeeperId;
            if (ge.Type == DisplayEventType.GKIn)
            {
                localName = "GK In";
                goalkeeperId = displayEventGkIn.Goalkeeper.Id;
            }
            else
            {
                localName = "GK Out";
                goalkeeperId = displayEventGkOut.Goalkeeper.Id;
                if (displayEventGkOut.IsGameGKOut)
                    xtw.WriteAttribute("IsGameGkOut", new bool?(true));
            }
            xtw.WriteAttribute("Description", localName);
            xtw.WriteAttribute("PlayerId", new int?(goalkeeperId));
        }

        /// <summary>
        /// Writes nothing when the penalty has no known side, which leaves the Event with only its
        /// common attributes. Penalties flagged IsAwarded or IsPShot get an empty Description; all
        /// others read like "2 min", built from MinutesDisplay.
        /// </summary>
        private void writePenaltyEvent(XmlTextWriter xw, DisplayEventPenalty penalty)
        {
            if (penalty == null)
                return;
            bool? teamIsHome = penalty.TeamIsHome;
            if (!teamIsHome.HasValue)
                return;
            if (penalty.IsAwarded || penalty.IsPShot)
                xw.WriteAttribute("Description", string.Empty);
            else
                xw.WriteAttribute("Description", string.Format("{0} min", penalty.MinutesDisplay));
            xw.WriteStartElement("Penalty");
            xw.WriteAttribute("PlayerId", penalty.PenalizedPlayer != null ? penalty.PenalizedPlayer.Id.ToString() : string.Empty);
            xw.WriteAttribute("LengthInMinutes", penalty.MinutesDisplay);
            xw.WriteAttribute("Offence", penalty.SeverityDisplay);
            xw.WriteAttribute("OffenceName", penalty.Offence.OffenceName);
            xw.WriteAttribute("StartTime", penalty.StartTimeDisplay);
            xw.WriteAttribute("EndTime", penalty.EndTimeDisplay);
            // Coincidental is "1" only when a Min entry exists and carries the Coincidential flag;
            // in every other case it is "0".
            xw.WriteAttribute("Coincidental", penalty.Min != null ? (penalty.Min.Coincidential ? "1" : "0") : "0");
            xw.WriteAttribute("IsTeamPenalty", new bool?(penalty.IsTeamPenalty));
            xw.WriteEndElement();
        }

        /// <summary>
        /// Uses fixed texts: "TO" on the Event and the Timeout enum description on the TimeOut
        /// child.
        /// </summary>
        private void writeTimeoutEvent(XmlTextWriter xtw, DisplayEventTimeout timeout)
        {
            if (timeout == null)
                return;
            xtw.WriteAttribute("Description", "TO");
            xtw.WriteStartElement("TimeOut");
            xtw.WriteAttribute("Description", GameEnums.EventTypeTicker.Timeout.ToEnumDescription<GameEnums.EventTypeTicker>());
            xtw.WriteEndElement();
        }

        /// <summary>
        /// Uses fixed descriptions on the Event and on the child; the Shooter and Goalkeeper Ids go
        /// into the MissedPS child.
        /// </summary>
        private void writeMissedPS(XmlTextWriter xtw, DisplayEventMissedPS missedps)
        {
            if (missedps == null)
                return;
            xtw.WriteAttribute("Description", "PS");
            xtw.WriteStartElement("MissedPS");
            xtw.WriteAttribute("PlayerId", new int?(missedps.Shooter.Id));
            xtw.WriteAttribute("OpponentGoalieId", new int?(missedps.Goalkeeper.Id));
            xtw.WriteAttribute("Description", "Missed Penalty Shot");
            xtw.WriteEndElement();
        }

        /// <summary>
        /// Used when IsFromA4 is set. It takes the first goal of the GWS period from the game rows
        /// and writes a marker followed by that goal. If the period has no goal, nothing is
        /// written, not even the marker. Both events are stamped with the current time.
        /// </summary>
        private void writeGWSA4(XmlTextWriter xtw, int gwsperiodnumber)
        {
            DisplayEventGoal displayEvent = (DisplayEventGoal)_GameStat.GameEvents.FirstOrDefault(x => x.PeriodNumber == gwsperiodnumber && x.Type == DisplayEventType.Goal);
            if (displayEvent == null)
                return;
            xtw.WriteStartElement("Event");
            xtw.WriteAttribute("Id", new int?(sort++));
            xtw.WriteAttribute("CreatedAt", DateTime.Now.ToRENTELIOXmlDateTimeFormat());
            xtw.WriteAttribute("ClientTypeId", new int?(ClientEnums.Type.Ticker.ToId<ClientEnums.Type>()));
            xtw.WriteAttribute("PeriodId", new int?(gwsperiodnumber));
            xtw.WriteAttribute("TimeInPeriod", string.Empty);
            xtw.WriteAttribute("EventTime", string.Empty);
            xtw.WriteAttribute("Description", DecidingGWSPeriod);
            xtw.WriteAttribute("EventType", new int?((int)GameEnums.EventTypeTicker.PeriodStart));
            xtw.WriteEndElement();
            xtw.WriteStartElement("Event");
            xtw.WriteAttribute("ClientTypeId", new int?(ClientEnums.Type.Ticker.ToId<ClientEnums.Type>()));
            xtw.WriteAttribute("Id", new int?(sort++));
            xtw.WriteAttribute("CreatedAt", DateTime.Now.ToRENTELIOXmlDateTimeFormat());
            xtw.WriteAttribute("PeriodId", new int?(gwsperiodnumber));
            xtw.WriteAttribute("TimeInPeriod", displayEvent.TimeInPeriodDisplay);
            xtw.WriteAttribute("EventType", new int?((int)GameEnums.EventTypeTicker.Goal));
            xtw.WriteAttribute("EventTime", displayEvent.TimeDisplay);
            xtw.WriteAttribute("TeamId", new int?(displayEvent.Team.Id));
            writeGoal(xtw, displayEvent, null);
            xtw.WriteEndElement();
        }

        /// <summary>
        /// Has two parts. When the GWS is decided, a marker and the deciding goal come first. Then,
        /// if there are shots, a regular period marker, one GWS event per attempt from
        /// GetGWSDisplay and the period's penalties follow. With no shots, only the decided part is
        /// written.
        /// </summary>
        private int writeGWS(XmlTextWriter xtw, int gwsperiodnumber, List<DisplayEventBase> penalties)
        {
            GWS gws = _GameStat.GWS;
            if (gws.IsDecided)
            {
                xtw.WriteStartElement("Event");
                xtw.WriteAttribute("ClientTypeId", new int?(ClientEnums.Type.Ticker.ToId<ClientEnums.Type>()));
                xtw.WriteAttribute("CreatedAt", DateTime.Now.ToRENTELIOXmlDateTimeFormat());
                xtw.WriteAttribute("Id", new int?(sort++));
                xtw.WriteAttribute("PeriodId", new int?(gwsperiodnumber));
                xtw.WriteAttribute("TimeInPeriod", string.Empty);
                xtw.WriteAttribute("EventTime", string.Empty);
                xtw.WriteAttribute("Description", DecidingGWSPeriod);
                xtw.WriteAttribute("EventType", new int?((int)GameEnums.EventTypeTicker.PeriodStart));
                xtw.WriteEndElement();
                // The deciding goal is looked up among the game rows by the GWS EventId.
                DisplayEventGoal displayEvent = (DisplayEventGoal)_GameStat.GameEvents.SingleOrDefault(x => x.EventId == gws.EventId);
                xtw.WriteStartElement("Event");
                xtw.WriteAttribute("ClientTypeId", new int?(ClientEnums.Type.Ticker.ToId<ClientEnums.Type>()));
                xtw.WriteAttribute("Id", new int?(sort++));
                xtw.WriteAttribute("EventId", new int?(gws.EventId));
                xtw.WriteAttribute("CreatedAt", DateTime.Now.ToRENTELIOXmlDateTimeFormat());
                xtw.WriteAttribute("PeriodId", new int?(gwsperiodnumber));
                xtw.WriteAttribute("TimeInPeriod", displayEvent.TimeInPeriodDisplay);
                xtw.WriteAttribute("EventType", new int?((int)GameEnums.EventTypeTicker.Goal));
                xtw.WriteAttribute("EventTime", displayEvent.TimeDisplay);
                xtw.WriteAttribute("TeamId", new int?(displayEvent.Team.Id));
                writeGoal(xtw, displayEvent, null);
                xtw.WriteEndElement();
            }
            if (gws.Shots == null || gws.Shots.Count() <= 0)
                return sort;
            writePeriodEvent(xtw, gwsperiodnumber);
            foreach (RENTELIO.Statistics.SingleGame.Game.Domain.Events.GWS.GWSDisplay gwsDisplay in gws.GetGWSDisplay())
            {
                xtw.WriteStartElement("Event");
                xtw.WriteAttribute("ClientTypeId", new int?(ClientEnums.Type.Ticker.ToId<ClientEnums.Type>()));
                xtw.WriteAttribute("CreatedAt", DateTime.Now.ToRENTELIOXmlDateTimeFormat());
                xtw.WriteAttribute("Id", new int?(sort++));
                xtw.WriteAttribute("PeriodId", new int?(gwsperiodnumber));
                xtw.WriteAttribute("TimeInPeriod", string.Empty);
                xtw.WriteAttribute("EventTime", string.Empty);
                xtw.WriteAttribute("TeamId", new int?(gwsDisplay.Team.Id));
                xtw.WriteAttribute("Description", gwsDisplay.Score);
                xtw.WriteAttribute("EventType", new int?((int)GameEnums.EventTypeTicker.GWS));
                // EventId carries the attempt's Sort value here, not a stored event Id.
                xtw.WriteAttribute("EventId", new int?(gwsDisplay.Sort));
                xtw.WriteStartElement("GWS");
                xtw.WriteAttribute("PlayerId", new int?(gwsDisplay.Shooter.Id));
                xtw.WriteAttribute("OpponentGoalieId", new int?(gwsDisplay.Goalie.Id));
                // Scored is true exactly when the attempt's Scored display string equals "x".
                xtw.WriteAttribute("Scored", new bool?(gwsDisplay.Scored == "x"));
                xtw.WriteEndElement();
                xtw.WriteEndElement();
            }
            // These penalties were gathered by writeEvents before the GWS period was filtered out;
            // writeEvent still drops any that are not online.
            foreach (DisplayEventBase displayEvent in penalties)
                writeEvent(xtw, displayEvent, null);
            return sort;
        }

        /// <summary>
        /// Writes a Report element only when that report type is published and returns the next
        /// sort value. The number advances only for written reports, so the numbering has no gaps.
        /// </summary>
        private int writeReport(XmlTextWriter xtw, int sort, ReportEnums.Game type, string name, string url)
        {
            if (!_GameStat.IsReportPublished(type))
                return sort;
            DateTime time = _GameStat.ReportPublishedAt(type);
            xtw.WriteStartElement("Report");
            xtw.WriteAttribute("Sort", new int?(sort));
            xtw.WriteAttribute("Name", name);
            xtw.WriteAttribute("CreatedAt", time.ToRENTELIOLongDateTimeFormat());
            xtw.WriteAttribute("Url", url);
            xtw.WriteEndElement();
            return sort + 1;
        }

        /// <summary>
        /// The local sort shadows the event counter field, so report numbers start at 1 and leave
        /// event Ids untouched. Example: if Official Line Up is unpublished, Official Team Roster
        /// gets Sort 1. Media reports are considered only when ShowMediaReports is set.
        /// </summary>
        private void writeReports(XmlTextWriter xtw)
        {
            xtw.WriteStartElement("Reports");
            int sort = 1;
            sort = writeReport(xtw, sort, ReportEnums.Game.OfficialRoster, "Official Line Up", "OfficialLineup");
            sort = writeReport(xtw, sort, ReportEnums.Game.OfficialUniform, "Official Team Roster", "OfficialTeamRoster");
            if (_GameStat.ShowMediaReports)
                sort = writeReport(xtw, sort, ReportEnums.Game.MediaRoster, "Media Line Up", "MediaLineup");
            sort = writeReport(xtw, sort, ReportEnums.Game.OfficialGameReport, "Official Game Report", "OfficialGameReport");
            if (_GameStat.ShowMediaReports)
                sort = writeReport(xtw, sort, ReportEnums.Game.MediaGameSummary, "Media Game Summary", "MediaGameSummary");
            sort = writeReport(xtw, sort, ReportEnums.Game.PlayerSummary, "Player Summary", "PlayerSummary");
            sort = writeReport(xtw, sort, ReportEnums.Game.ShotChart, "Shot Chart", "ShotChart");
            sort = writeReport(xtw, sort, ReportEnums.Game.FaceOffChart, "FaceOff Chart", "FaceoffChart");
            sort = writeReport(xtw, sort, ReportEnums.Game.PossessionReport, "Possession Report", "PossessionReport");
            sort = writeReport(xtw, sort, ReportEnums.Game.ToI, "Time On Ice Summary", "ToISummary");
            xtw.WriteEndElement();
        }

        /// <summary>
        /// Relies on the lists cached by writePlayers during writeCodes; if this ran before
        /// writeCodes, they would still be null.
        /// </summary>
        private void writePlayerStatistics(XmlTextWriter xtw)
        {
            xtw.WriteStartElement("PlayerStatistics");
            writePlayerStatsForTeam(_HomePlayerStats, _SummaryHome, xtw);
            writePlayerStatsForTeam(_GuestPlayerStats, _SummaryGuest, xtw);
            xtw.WriteEndElement();
        }

        /// <summary>
        /// Skaters come first, then goalies. Each gets its own PlayerStatistic element holding the
        /// game line and, when a summary entry exists, the tournament total.
        /// </summary>
        private void writePlayerStatsForTeam(List<RENTELIO.Statistics.SingleGame.Game.Statistics.Player> playerlist, ITeamStatisticsSummary summary, XmlTextWriter xtw)
        {
            foreach (RENTELIO.Statistics.SingleGame.Game.Statistics.Player pstat in playerlist.Where(x => x.Player.IsPlayingInGame && !x.HasGKStat))
            {
                IPlayerStatisticsSummary statisticsSummary = summary != null ? summary.PlayerStats.SingleOrDefault(x => x.SummaryPlayer.Player.Id == pstat.Player.Id) : null;
                xtw.WriteStartElement("PlayerStatistic");
                xtw.WriteAttribute("PlayerId", new int?(pstat.Player.Id));
                xtw.WriteStartElement("SkaterGame");
                xtw.WriteAttribute("G", new int?(pstat.Goals));
                xtw.WriteAttribute("A", new int?(pstat.Assists));
                xtw.WriteAttribute("TP", new int?(pstat.TotalPoints));
                xtw.WriteAttribute("PIM", pstat.PIMDisplay);
                xtw.WriteAttribute("Plus", new int?(pstat.Plus));
                xtw.WriteAttribute("Minus", new int?(pstat.Minus));
                xtw.WriteAttribute("PlusMinus", new int?(pstat.PlusMinus));
                xtw.WriteAttribute("SOG", new int?(pstat.SOGUnofficialDisplay));
                xtw.WriteAttribute("FOWon", new int?(pstat.FOWonUnofficialDisplay));
                xtw.WriteAttribute("FOLost", new int?(pstat.FOLostUnofficialDisplay));
                xtw.WriteAttribute("FOTotal", new int?(pstat.FOTotalUnofficial));
                xtw.WriteAttribute("FOPlusMinus", new int?(pstat.FOPlusMinusUnofficial));
                xtw.WriteAttribute("FOPct", pstat.FOPercentUnofficialDisplay);
                // TWY and GWY are nullable here and are left out when they have no value.
                if (pstat.TWY.HasValue)
                    xtw.WriteAttribute("TWY", pstat.TWY);
                if (pstat.GWY.HasValue)
                    xtw.WriteAttribute("GWY", pstat.GWY);
                xtw.WriteAttribute("SCGZoneA", new int?(pstat.SCGZoneA));
                xtw.WriteAttribute("SCSOGZoneA", new int?(pstat.SCSOGZoneA));
                xtw.WriteAttribute("SCSPGZoneA", new int?(pstat.SCSPGZoneA));
                xtw.WriteAttribute("SCSBLZoneA", new int?(pstat.SCSBLZoneA));
                xtw.WriteAttribute("PPG", new int?(pstat.PPGF));
                xtw.WriteAttribute("PPA", new int?(pstat.PPAssist));
                xtw.WriteAttribute("PPTP", new int?(pstat.PPTotalPoints));
                xtw.WriteAttribute("SHG", new int?(pstat.SHGF));
                xtw.WriteAttribute("SHA", new int?(pstat.SHAssist));
                xtw.WriteAttribute("SHTP", new int?(pstat.SHTotalPoints));
                xtw.WriteAttribute("HitsFor", new int?(pstat.HitsFor));
                xtw.WriteAttribute("HitsAgainst", new int?(pstat.HitsAgainst));
                xtw.WriteAttribute("MIP", pstat.MIPDisplay);
                // ShiftTotal is written only when the shift count is known.
                if (pstat.Shifts.HasValue)
                    xtw.WriteAttribute("ShiftTotal", pstat.Shifts);
                // ShiftAVG, upper case unlike ShiftAvg in the total, needs both values and a
                // non-zero shift count. Example: SIP 1200 over 24 shifts gives 50 before
                // formatting.
                if (pstat.Shifts.HasValue && pstat.SIP.HasValue && pstat.Shifts != 0)
                    xtw.WriteAttribute("ShiftAVG", (pstat.SIP / pstat.Shifts).ToRENTELIOGameTimeFormat(true));
                xtw.WriteEndElement();
                if (statisticsSummary != null)
                {
                    // ApplyPlayerStats is called with this game's line before the total is
                    // written. The Player elements in Codes are already written by then, so
                    // nothing it does can reach them.
                    statisticsSummary.ApplyPlayerStats(pstat);
                    writePlayerSummaryStats(xtw, statisticsSummary, true);
                }
                xtw.WriteEndElement();
            }
            // Goalies are listed only if they played in the game or made at least one unofficial
            // save, so a dressed but unused goalie is left out.
            foreach (RENTELIO.Statistics.SingleGame.Game.Statistics.Player pstat in playerlist.Where(x =>
                x.Player.IsPlayingInGame && x.HasGKStat && (x.GKStat.PlayedIn || x.GKStat.SavesUnofficial > 0)))
            {
                xtw.WriteStartElement("PlayerStatistic");
                xtw.WriteAttribute("PlayerId", new int?(pstat.Player.Id));
                IPlayerStatisticsSummary statisticsSummary = summary != null ? summary.PlayerStats.SingleOrDefault(x => x.SummaryPlayer.Player.Id == pstat.Player.Id) : null;
                xtw.WriteStartElement("GoalieGame");
                xtw.WriteAttribute("GA", new int?(pstat.GKStat.GoalAgainst));
                xtw.WriteAttribute("SVS", new int?(pstat.GKStat.SavesUnofficialDisplay));
                xtw.WriteAttribute("SOGA", new int?(pstat.GKStat.SOGAUnofficalDisplay));
                xtw.WriteAttribute("SVSPct", pstat.GKStat.SavePercentUnofficialDisplay);
                xtw.WriteAttribute("GKD", new int?(pstat.GKStat.DressedIn));
                // GPI here is a bool for this game, unlike the TotalGamePlayedInDisplay value used
                // in the total.
                xtw.WriteAttribute("GPI", new bool?(pstat.GKStat.PlayedIn));
                xtw.WriteAttribute("MIP", pstat.GKStat.MIPDisplay);
                xtw.WriteAttribute("SO", new int?(pstat.GKStat.SO));
                xtw.WriteAttribute("W", new int?(pstat.GKStat.Win));
                xtw.WriteAttribute("L", new int?(pstat.GKStat.Loss));
                xtw.WriteAttribute("GAA", pstat.GKStat.GAADisplay);
                xtw.WriteEndElement();
                if (statisticsSummary != null)
                {
                    statisticsSummary.ApplyPlayerStats(pstat);
                    writeGoalieSummaryStats(xtw, statisticsSummary, true);
                }
                xtw.WriteEndElement();
            }
        }

        /// <summary>
        /// Show is always written; the other preview attributes and children only when it is true.
        /// Matchups, keys and top scorers are skipped when null or empty, and head-to-heads when
        /// null.
        /// </summary>
        private void WriteGamePreview(XmlTextWriter xtw)
        {
            xtw.WriteStartElement("GamePreview");
            xtw.WriteAttribute("Show", new bool?(_GameStat.GamePreview.Show));
            if (_GameStat.GamePreview.Show)
            {
                xtw.WriteAttribute("GameId", _GameStat.GamePreview.GameId);
                xtw.WriteAttribute("GroupId", _GameStat.GamePreview.GroupId);
                xtw.WriteAttribute("StatEntityId", _GameStat.GamePreview.StatEntityId);
                xtw.WriteAttribute("CreatedAt", _GameStat.GamePreview.CreatedAt);
                xtw.WriteAttribute("Home", _GameStat.GamePreview.Home.Name);
                xtw.WriteAttribute("HomeShort", _GameStat.GamePreview.Home.ShortName);
                xtw.WriteAttribute("Guest", _GameStat.GamePreview.Guest.Name);
                xtw.WriteAttribute("GuestShort", _GameStat.GamePreview.Guest.ShortName);
                xtw.WriteAttribute("VenueName", _GameStat.GamePreview.VenueName);
                xtw.WriteAttribute("GameDate", _GameStat.GamePreview.GameDate.ToRENTELIODateFormat());
                xtw.WriteAttribute("GameTime", _GameStat.GamePreview.GameTime.ToRENTELIOTimeFormat());
                xtw.WriteAttribute("GroupDisplayName", _GameStat.GamePreview.GroupDisplayName);
                WriteMatchups(xtw, _GameStat.GamePreview.Matchups);
                WriteHeadToHeads(xtw, _GameStat.GamePreview.HeadToHead);
                WriteKeysToTheGame(xtw, _GameStat.GamePreview.KeysToTheGame);
                WriteGoalScoringPlayers(xtw, _GameStat.GamePreview.TopScoringPlayers);
                WriteComparisons(xtw, _GameStat.GamePreview.Comparisons);
            }
            xtw.WriteEndElement();
        }

        /// <summary>
        /// Comparisons are written in list order, each with its Sort value, with no sorting here.
        /// </summary>
        private void WriteComparisons(XmlTextWriter xtw,
            List<RENTELIO.Statistics.SingleGame.Game.Domain.GamePreview.TeamComparison> comparisons)
        {
            xtw.WriteStartElement("Comparisons");
            foreach (RENTELIO.Statistics.SingleGame.Game.Domain.GamePreview.TeamComparison comparison in comparisons)
            {
                xtw.WriteStartElement("Comparison");
                xtw.WriteAttribute("Sort", new int?(comparison.Sort));
                xtw.WriteAttribute("Name", comparison.Name);
                xtw.WriteAttribute("Code", comparison.Code);
                xtw.WriteAttribute("Home", comparison.Home);
                xtw.WriteAttribute("Guest", comparison.Guest);
                xtw.WriteEndElement();
            }

            xtw.WriteEndElement();
        }

        private void WriteGoalScoringPlayers(XmlTextWriter xtw,
            List<RENTELIO.Statistics.SingleGame.Game.Domain.GamePreview.TopScoringPlayer> players)
        {
            // Players are split by matching PlayerTeamId against each side's TournamentTeamId and
            // are ordered by TeamRank. A player matching neither side is not written.
            if (players == null || !players.Any())
                return;
            xtw.WriteStartElement("TopScoringPlayers");
            xtw.WriteStartElement("Home");
            foreach (RENTELIO.Statistics.SingleGame.Game.Domain.GamePreview.TopScoringPlayer player in players
                .Where(x => x.PlayerTeamId == _GameStat.HomeStat.Team.TournamentTeamId).OrderBy(x => x.TeamRank)
                .ToList())
                WriteScoringPlayer(xtw, player);
            xtw.WriteEndElement();
            xtw.WriteStartElement("Guest");
            foreach (RENTELIO.Statistics.SingleGame.Game.Domain.GamePreview.TopScoringPlayer player in players
                .Where(x => x.PlayerTeamId == _GameStat.GuestStat.Team.TournamentTeamId).OrderBy(x => x.TeamRank)
                .ToList())
                WriteScoringPlayer(xtw, player);
            xtw.WriteEndElement();
            xtw.WriteEndElement();
        }

        /// <summary>
        /// The Plus attribute takes its value from PositiveParticipation.
        /// </summary>
        private void WriteScoringPlayer(XmlTextWriter xtw,
            RENTELIO.Statistics.SingleGame.Game.Domain.GamePreview.TopScoringPlayer sp)
        {
            xtw.WriteStartElement("TopScoringPlayer");
            xtw.WriteAttribute("PlayerId", new int?(sp.PlayerId));
            xtw.WriteAttribute("TeamId", new int?(sp.PlayerTeamId));
            xtw.WriteAttribute("Rank", new int?(sp.TeamRank));
            xtw.WriteAttribute("GP", new int?(sp.GP));
            xtw.WriteAttribute("TotalPoints", new int?(sp.TotalPoints));
            xtw.WriteAttribute("G", new int?(sp.Goals));
            xtw.WriteAttribute("Assists", new int?(sp.Assists));
            xtw.WriteAttribute("PIM", new int?(sp.PIM));
            xtw.WriteAttribute("PlayerName", sp.PlayerName);
            xtw.WriteAttribute("TeamName", sp.TeamName);
            xtw.WriteAttribute("Plus", new int?(sp.PositiveParticipation));
            xtw.WriteEndElement();
        }

        /// <summary>
        /// Matchups are ordered by Sort before writing, and that Sort value is also written on each
        /// element.
        /// </summary>
        private void WriteMatchups(XmlTextWriter xtw, List<RENTELIO.Statistics.SingleGame.Game.Domain.GamePreview.Matchup> ups)
        {
            if (ups == null || !ups.Any())
                return;
            xtw.WriteStartElement("Matchups");
            foreach (RENTELIO.Statistics.SingleGame.Game.Domain.GamePreview.Matchup matchup in ups.OrderBy(x => x.Sort))
                WriteMatchup(xtw, matchup);
            xtw.WriteEndElement();
        }

        private void WriteMatchup(XmlTextWriter xtw, RENTELIO.Statistics.SingleGame.Game.Domain.GamePreview.Matchup m)
        {
            xtw.WriteStartElement("Matchup");
            xtw.WriteAttribute("Sort", new int?(m.Sort));
            xtw.WriteAttribute("Description", m.Description);
            xtw.WriteEndElement();
        }

        /// <summary>
        /// The win and tie totals sit on the container, and each listed game follows in the order
        /// of HeadToHeads.
        /// </summary>
        private void WriteHeadToHeads(XmlTextWriter xtw,
            RENTELIO.Statistics.SingleGame.Game.Domain.GamePreview.HeadToHead dto)
        {
            if (dto == null)
                return;
            xtw.WriteStartElement("HeadToHeads");
            xtw.WriteAttribute("Home", new int?(dto.HomeWins));
            xtw.WriteAttribute("Tied", new int?(dto.TiedGames));
            xtw.WriteAttribute("Guest", new int?(dto.GuestWins));
            foreach (RENTELIO.Statistics.SingleGame.Game.Domain.GamePreview.TeamHeadToHead headToHead in dto.HeadToHeads)
                WriteHeadToHead(xtw, headToHead);
            xtw.WriteEndElement();
        }

        private void WriteHeadToHead(XmlTextWriter xtw,
            RENTELIO.Statistics.SingleGame.Game.Domain.GamePreview.TeamHeadToHead h2h)
        {
            xtw.WriteStartElement("HeadToHead");
            xtw.WriteAttribute("Id", new int?(h2h.GameId));
            xtw.WriteAttribute("Season", h2h.Season);
            xtw.WriteAttribute("GroupDisplayName", h2h.GroupDisplayName);
            xtw.WriteAttribute("GameDate", h2h.GameDate.ToRENTELIODateFormat());
            xtw.WriteAttribute("Venue", h2h.Venue);
            xtw.WriteAttribute("Home", h2h.Home);
            xtw.WriteAttribute("Guest", h2h.Guest);
            xtw.WriteAttribute("Result", h2h.ResultDisplay);
            xtw.WriteAttribute("PeriodResultDisplay", h2h.PeriodResult);
            xtw.WriteAttribute("ResultType", h2h.ResultType);
            xtw.WriteEndElement();
        }

        /// <summary>
        /// Keys are written in Sort order, each with its Description and KeyType.
        /// </summary>
        private void WriteKeysToTheGame(XmlTextWriter xtw,
            List<RENTELIO.Statistics.SingleGame.Game.Domain.GamePreview.KeyToTheGame> keys)
        {
            if (keys == null || !keys.Any())
                return;
            xtw.WriteStartElement("KeysToTheGame");
            foreach (RENTELIO.Statistics.SingleGame.Game.Domain.GamePreview.KeyToTheGame keyToTheGame in keys
                .OrderBy(x => x.Sort)
                .ToList())
                WriteKeyToGame(xtw, keyToTheGame);
            xtw.WriteEndElement();
        }

        private void WriteKeyToGame(XmlTextWriter xtw,
            RENTELIO.Statistics.SingleGame.Game.Domain.GamePreview.KeyToTheGame key)
        {
            xtw.WriteStartElement("KeyToTheGame");
            xtw.WriteAttribute("Sort", new int?(key.Sort));
            xtw.WriteAttribute("Description", key.Description);
            xtw.WriteAttribute("KeyType", key.KeyType);
            xtw.WriteEndElement();
        }

        internal class DisplayEventSortInfo
        {
            public int Id { get; set; }

            public int PeriodNo { get; set; }

            public int TimeInPeriod { get; set; }

            public DateTime CreatedAt { get; set; }

            public ClientEnums.Type EventFromClient { get; set; }

            public int TeamId { get; set; }

            public DisplayEventType? EventType { get; set; }

            public GameEnums.ActionType? ActionType { get; set; }

            public GameEnums.EventTypeFO? FaceOffType { get; set; }
        }
    }
}
