/*
 * Serializes both teams of a game into report XML: team attributes, one row per player with that
 * game's statistics and a season summary, and the attribute sets for A4 event rows (goals, missed
 * penalty shots, timeouts, penalties). writeTeams drives the team part: it writes home then guest,
 * and each team passes through the player, game sheet, official and lineup writers. Player figures
 * come from the game statistics and from the shots and time-on-ice sources in _HomeShots,
 * _GuestShots, _HomeTOI and _GuestTOI. Any of those four may be null, and then the attributes
 * drawn from it are left out. _ReportType decides which players are listed and whether the Players
 * element appears at all.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

using DevExpress.XtraPrinting;

using RENTELIO.Base.Extensions;
using RENTELIO.Base.Enums;
using RENTELIO.Types.Enums;
using RENTELIO.Types.Extensions;
using RENTELIO.Statistics.SingleGame.Common.Domain;
using RENTELIO.Statistics.SingleGame.Game.Statistics;
using RENTELIO.Statistics.SingleGame.Game.Domain;
using RENTELIO.Statistics.SingleGame.Game.Display;

using Player = RENTELIO.Statistics.SingleGame.Game.Domain.Player;

namespace RENTELIO.Reports.ReportCreator
{
    public partial class ReportXMLCreator
    {
        #region Private Methods

        /// <summary>
        /// Writes attributes onto the Team element that the caller has just opened, so it has to
        /// run before any child element of that Team is written.
        /// </summary>
        private void writeTeamInfo(XmlWriter xw, RENTELIO.Statistics.SingleGame.Game.Domain.Team team)
        {
            xw.WriteAttribute("Id", team.Id);
            xw.WriteAttribute("Name", team.Name);
            xw.WriteAttribute("Type", team.TeamType.ToString());
            xw.WriteAttribute("JerseyColor", team.JerseyColorDisplay);
            xw.WriteAttribute("Shortname", team.Shortname);
        }

        /// <summary>
        /// Always emits exactly two Team elements, home first, each holding players, game sheet
        /// players, officials and lineup in that order. Both teams get the same birthdate setting
        /// from the game's roster setup.
        /// </summary>
        private void writeTeams(XmlWriter xw)
        {
            xw.WriteStartElement("Teams");

            xw.WriteStartElement("Team");
            writeTeamInfo(xw, _Game.HomeTeam);
            writeTeamPlayers(xw, _Game.HomeTeam, _Game.Setup.Roster.ShowBirthdate);
            writeGameSheetPlayers(xw, _Game.HomeTeam);
            writeOfficials(xw, _Game.HomeTeam);
            writeLineup(xw, _Game.HomeTeam);
            xw.WriteEndElement();

            xw.WriteStartElement("Team");
            writeTeamInfo(xw, _Game.GuestTeam);
            writeTeamPlayers(xw, _Game.GuestTeam, _Game.Setup.Roster.ShowBirthdate);
            writeGameSheetPlayers(xw, _Game.GuestTeam);
            writeOfficials(xw, _Game.GuestTeam);
            writeLineup(xw, _Game.GuestTeam);
            xw.WriteEndElement();

            xw.WriteEndElement();
        }

        /// <summary>
        /// gkstat supplies the core goalie counts. The shots-based power play and even strength
        /// figures are added only when shotsGK is present, so consumers must allow for those
        /// attributes being missing.
        /// </summary>
        private void writeGoalieStatistics(XmlWriter xw, RENTELIO.Statistics.SingleGame.Game.Statistics.Goalkeeper gkstat, RENTELIO.Statistics.SingleGame.Shots.Statistics.Goalkeeper shotsGK)
        {
            xw.WriteAttribute("SOG", gkstat.ShotsOnGoalAgainst);
            xw.WriteAttribute("GA", gkstat.GoalAgainst);
            xw.WriteAttribute("Saves", gkstat.Saves);
            xw.WriteAttribute("SavesPercent", gkstat.SavePercentDisplay);
            xw.WriteAttribute("MIP", gkstat.MIPDisplay);
            xw.WriteAttribute("GAA", gkstat.GAADisplay);
            xw.WriteAttribute("PlayerInGame", gkstat.PlayedIn);
            xw.WriteAttribute("PIM", gkstat.PlayerStat.PIMDisplay);
            xw.WriteAttribute("Shutout", gkstat.ShutOut ? 1 : 0);

            if (shotsGK != null)
            {
                xw.WriteAttribute("PPSOG", shotsGK.PPSOGAgainst);
                xw.WriteAttribute("EQSOG", shotsGK.EQSOGAgainst);
                // The save percentage is saves divided by shots times 100; for example 9 PP saves
                // on 10 PP shots gives 90 before formatting. A shot count of zero writes "N/A"
                // instead of dividing by zero.
                string ppStr = shotsGK.PPSOGAgainst != 0 ? ((double)shotsGK.PPSaves / (double)shotsGK.PPSOGAgainst * 100).ToPercentDisplay() : "N/A";
                string eqStr = shotsGK.EQSOGAgainst != 0 ? ((double)shotsGK.EQSaves / (double)shotsGK.EQSOGAgainst * 100).ToPercentDisplay() : "N/A";

                xw.WriteAttribute("PPSvsPercent", ppStr);
                xw.WriteAttribute("EQSvsPercent", eqStr);
            }
        }

        /// <summary>
        /// Writes one skater's row. Hits are taken from BDCK and Wide from SBL, and both appear
        /// only when a shots record exists. Shifts and TOI appear only when a time-on-ice record
        /// exists.
        /// </summary>
        private void writeSkaterStatistics(XmlWriter xw, RENTELIO.Statistics.SingleGame.Game.Statistics.Player pstat, RENTELIO.Statistics.SingleGame.Shots.Statistics.Player pstatshots, RENTELIO.Statistics.SingleGame.ToI.Statistics.Player toistat)
        {
            xw.WriteAttribute("G", pstat.Goals);
            xw.WriteAttribute("A", pstat.Assists);
            xw.WriteAttribute("TP", pstat.TotalPoints);
            xw.WriteAttribute("PIM", pstat.PIMDisplay);
            xw.WriteAttribute("SOG", pstat.ShotsOnGoal);
            xw.WriteAttribute("PositivePart", pstat.Plus);
            xw.WriteAttribute("NegativePart", pstat.Minus);
            xw.WriteAttribute("NetPart", pstat.PlusMinus);
            xw.WriteAttribute("FOWon", pstat.FOWon);
            xw.WriteAttribute("FOLost", pstat.FOLost);
            xw.WriteAttribute("FOPercent", pstat.FOPercentDisplay);
            if (pstatshots != null)
            {
                xw.WriteAttribute("Hits", pstatshots.BDCK);
                xw.WriteAttribute("Wide", pstatshots.SBL);
            }
            if (toistat != null)
            {
                xw.WriteAttribute("Shifts", toistat.Shifts);
                xw.WriteAttribute("TOI", toistat.ToI.ToRENTELIOGameTimeFormat());
            }
        }

        /// <summary>
        /// Finds the player's entries by Id in the statistics for the player's own side.
        /// SingleOrDefault returns null when no entry matches, and throws if two entries share the
        /// Id.
        /// </summary>
        private void writePlayerStatistics(XmlWriter xw, Player p)
        {
            RENTELIO.Statistics.SingleGame.Game.Statistics.Player pstat;
            RENTELIO.Statistics.SingleGame.Shots.Statistics.Player pstatshots;
            RENTELIO.Statistics.SingleGame.Shots.Statistics.Player pstatshotsGK;
            RENTELIO.Statistics.SingleGame.ToI.Statistics.Player pstattoi;

            if (p.Team.IsHome)
            {
                pstat = _Game.Statistics.HomeStat.PlayerStat.SingleOrDefault(x => x.Player.Id == p.Id);
                pstatshots = _HomeShots?.Statistics.HomeStat.PlayerStat.SingleOrDefault(x => x.Player.Id == p.Id);
                // The goalie's shots record is read from the opposing team's shots source, still
                // under the player's own side, while the skater shots record comes from the
                // player's own team source.
                pstatshotsGK = _GuestShots?.Statistics.HomeStat.PlayerStat.SingleOrDefault(x => x.Player.Id == p.Id);
                pstattoi = _HomeTOI?.Statistics.HomeStat.PlayerStat.SingleOrDefault(x => x.Player.Id == p.Id);
            }
            else
            {
                pstat = _Game.Statistics.GuestStat.PlayerStat.SingleOrDefault(x => x.Player.Id == p.Id);
                pstatshots = _GuestShots?.Statistics.GuestStat.PlayerStat.SingleOrDefault(x => x.Player.Id == p.Id);
                pstatshotsGK = _HomeShots?.Statistics.GuestStat.PlayerStat.SingleOrDefault(x => x.Player.Id == p.Id);
                pstattoi = _GuestTOI?.Statistics.GuestStat.PlayerStat.SingleOrDefault(x => x.Player.Id == p.Id);
            }

            // With no game statistics entry for the player, no statistics element is written at
            // all.
            if (pstat != null)
            {
                // A player with position None is treated like a goalkeeper. The
                // GoalkeeperStatistics element is still written, empty, when GKStat is null.
                if (p.Position == Base.Enums.PlayerEnums.Position.GK || p.Position == Base.Enums.PlayerEnums.Position.None)
                {
                    xw.WriteStartElement("GoalkeeperStatistics");
                    if (pstat.GKStat != null)
                        writeGoalieStatistics(xw, pstat.GKStat, pstatshotsGK == null ? null : pstatshotsGK.GKStat);
                    xw.WriteEndElement();
                }
                else
                {
                    xw.WriteStartElement("PlayerStatistics");
                    writeSkaterStatistics(xw, pstat, pstatshots, pstattoi);
                    xw.WriteEndElement();
                }
            }
        }

        /// <summary>
        /// Writes the season summary, or nothing when the team has no summary for this player.
        /// </summary>
        private void writePlayerSummary(XmlWriter xw, Player p)
        {
            PlayerSummary sum = p.Team.PlayerSummaries.SingleOrDefault(x => x.Player.Id == p.Id);
            if (sum == null) return;

            xw.WriteStartElement("PlayerSummary");

            // The goalie layout needs both a goalkeeper position (current or default) and
            // HasGKStat. A goalkeeper without GK stats falls through to the skater layout.
            if ((p.IsGK || p.DefaultPosition == Base.Enums.PlayerEnums.Position.GK) && sum.HasGKStat)
            {
                xw.WriteAttribute("GP", sum.GP);
                xw.WriteAttribute("GPI", sum.GKStat.TotalGamePlayedInDisplay);
                xw.WriteAttribute("SO", sum.GKStat.SO);
                xw.WriteAttribute("W", sum.GKStat.Win);
                xw.WriteAttribute("GAA", sum.GKStat.GAADisplay);
                xw.WriteAttribute("SavePercentage", sum.GKStat.SavePercentDisplay);
            }
            else
            {
                xw.WriteAttribute("GP", sum.GP);
                xw.WriteAttribute("TP", sum.TotalPoints);
                xw.WriteAttribute("G", sum.Goals);
                xw.WriteAttribute("A", sum.Assists);
                xw.WriteAttribute("TOI", sum.SIP.ToRENTELIOGameTimeFormat());
                // The per-game average is truncated to whole units by the int cast before it is
                // formatted as game time.
                xw.WriteAttribute("TOIAvg", ((int)sum.TimeOnIcePerGame).ToRENTELIOGameTimeFormat());
                xw.WriteAttribute("Plus", sum.Plus);
                xw.WriteAttribute("Minus", sum.Minus);
                xw.WriteAttribute("PlusMinus", sum.PlusMinus);
            }

            xw.WriteEndElement();
        }

        /// <summary>
        /// True for the AvailablePlayers and ShootoutFormEqal reports, which list the whole roster.
        /// Every other report lists only players marked as playing in the game.
        /// </summary>
        private bool writeUnassignedPlayers()
        {
            if (_ReportType == ReportEnums.Game.AvailablePlayers ||
                _ReportType == ReportEnums.Game.ShootoutFormEqal)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Only the AvailablePlayers report includes officials who are not assigned to the game.
        /// </summary>
        private bool writeUnassignedOfficials()
        {
            if (_ReportType == ReportEnums.Game.AvailablePlayers)
                return true;
            else
                return false;
        }

        /// <summary>
        /// The iHockeyIPTV report gets no Players element at all. Other reports list the chosen
        /// players sorted by jersey number.
        /// </summary>
        private void writeTeamPlayers(XmlWriter xw, RENTELIO.Statistics.SingleGame.Game.Domain.Team team, bool showBirhtdate)
        {
            if (_ReportType == ReportEnums.Game.iHockeyIPTV)
                return;

            xw.WriteStartElement("Players");

            IEnumerable<Player> pl = writeUnassignedPlayers() ? team.Players.AsEnumerable() : team.Players.Where(x => x.IsPlayingInGame);
            foreach (Player p in pl.OrderBy(x => x.Jerseynumber))
            {
                // The shootout form also drops players for which IsValidPlayer returns false.
                if (_ReportType == ReportEnums.Game.ShootoutFormEqal && !IsValidPlayer(p))
                    continue;

                xw.WriteStartElement("Player");
                xw.WriteAttribute("Id", p.Id);

                xw.WriteAttribute("Line", getLine(p));
                xw.WriteAttribute("LineSort", getLineSort(p));
                // When Position is null, the default position is written and PositionSort is left
                // empty. Otherwise PositionSort holds the enum's numeric value.
                xw.WriteAttribute("Position", p.Position != null ? p.Position.ToString() : p.DefaultPosition.ToString());
                xw.WriteAttribute("PositionSort", p.Position != null ? ((int)p.Position).ToString() : string.Empty);
                xw.WriteAttribute("Starts", p.Starting);
                // When birthdates are hidden, only the birth year is written and Birthnumber is
                // empty.
                xw.WriteAttribute("Birthdate", showBirhtdate ? p.Birthdate.ToRENTELIODateFormat() : p.Birthdate.ToString("yyyy"));
                xw.WriteAttribute("Birthnumber", showBirhtdate ? p.Birthnumber : string.Empty);
                xw.WriteAttribute("JerseyNumber", p.IsJerseyValid ? p.Jerseynumber.ToString() : string.Empty);
                xw.WriteAttribute("Lastname", p.Lastname);
                xw.WriteAttribute("Firstname", p.PreferredName.HasValue() ? p.PreferredName : p.Firstname);
                xw.WriteAttribute("Handed", p.Handed.ToString());
                xw.WriteAttribute("Height", p.Height);
                xw.WriteAttribute("Weight", p.Weight);
                if (p.AccumulatedPenalties != null && p.AccumulatedPenalties.Any())
                {
                    // Sorts the accumulated penalties by value and takes the last, so the largest
                    // value is written. For example, entries {1:2, 3:5} write 5, which is the
                    // value and not the key.
                    KeyValuePair<int, int> highestGM = p.AccumulatedPenalties.OrderBy(x => x.Value).Last();
                    xw.WriteAttribute("HighestGMCategory", highestGM.Value);
                }

                if (p.Captain != null)
                {
                    // Every captain type other than Captain is written as "A".
                    string cStr = p.Captain == PlayerEnums.CaptainType.Captain ? "C" : "A";
                    xw.WriteAttribute("Captain", cStr);
                }

                // Game statistics are written only for players playing in this game. The season
                // summary is attempted for every listed player.
                if (p.IsPlayingInGame)
                {
                    writePlayerStatistics(xw, p);
                }

                writePlayerSummary(xw, p);
                xw.WriteEndElement();
            }

            xw.WriteEndElement();
        }

        private string getTeamLabel(DisplayEventBase ge)
        {
            // The cast throws when TeamIsHome is null, which is why the A4 writers return early in
            // that case. A home event gives "H" and every other event gives "B".
            return (bool)ge.TeamIsHome ? "H" : "B";
        }
        /// <summary>
        /// The overloads without a suffix write plain attribute names. A suffix lets several events
        /// be written as separate attribute groups on one element.
        /// </summary>
        private void writeA4Goal(XmlWriter xw, DisplayEventBase ge)
        {
            writeA4Goal(xw, ge, string.Empty);
        }
        private void writeA4Goal(XmlWriter xw, DisplayEventBase gein, string attrsuffix)
        {
            if (!gein.TeamIsHome.HasValue)
                return;

            // The cast throws if the event is not a DisplayEventGoal, so callers must pass an
            // event of the matching type.
            DisplayEventGoal de = (DisplayEventGoal)gein;

            // A game winning shot goal is written with an empty time.
            xw.WriteAttribute($"Time{attrsuffix}", de.IsGWS ? string.Empty : de.TimeDisplay);
            xw.WriteAttribute($"EventTeam{attrsuffix}", getTeamLabel(de));
            xw.WriteAttribute($"EventJerseyNo{attrsuffix}", de.Scorer.Jerseynumber);

            // With both assistants present, for example "12" and "7", the result is "12/7". With
            // only the first, it is "12".
            string assString = de.Assistant1Display != string.Empty ? de.Assistant1Display : string.Empty;
            assString = string.Format("{0}{1}", assString, de.Assistant2Display != string.Empty ? "/" + de.Assistant2Display : string.Empty);
            xw.WriteAttribute($"Assist{attrsuffix}", assString);
            xw.WriteAttribute($"Result{attrsuffix}", de.ResultDisplay);
            xw.WriteAttribute($"PIM{attrsuffix}", string.Empty);
            // An empty net goal is marked by adding "*" after the game situation text.
            if (!de.IsENG)
            {
                xw.WriteAttribute($"Offence{attrsuffix}", de.GameSituation.ToString());
            }
            else
            {
                xw.WriteAttribute($"Offence{attrsuffix}", de.GameSituation.ToString() + "*");
            }
        }
        private void writeA4MissedPenaltyShot(XmlWriter xw, DisplayEventBase ge)
        {
            writeA4MissedPenaltyShot(xw, ge, string.Empty);
        }
        /// <summary>
        /// Writes the same attribute set as a goal row, with fixed values: no assist, Result "-",
        /// empty PIM and Offence "PS", so missed shots line up with goals in the output.
        /// </summary>
        private void writeA4MissedPenaltyShot(XmlWriter xw, DisplayEventBase gein, string attrsuffix)
        {
            if (!gein.TeamIsHome.HasValue)
                return;

            DisplayEventMissedPS de = (DisplayEventMissedPS)gein;

            xw.WriteAttribute($"Time{attrsuffix}", de.TimeDisplay);
            xw.WriteAttribute($"EventTeam{attrsuffix}", getTeamLabel(de));
            xw.WriteAttribute($"EventJerseyNo{attrsuffix}", de.Shooter.Jerseynumber);
            
            string assString = string.Empty;
            xw.WriteAttribute($"Assist{attrsuffix}", assString);
            xw.WriteAttribute($"Result{attrsuffix}", "-");
            xw.WriteAttribute($"PIM{attrsuffix}", string.Empty);

            xw.WriteAttribute($"Offence{attrsuffix}", "PS");
            
        }
        private void writeA4TimeOut(XmlWriter xw, DisplayEventBase ge)
        {
            writeA4TimeOut(xw, ge, string.Empty);
        }
        /// <summary>
        /// A timeout writes only Time, EventTeam and Offence "TO". The assist, result and PIM
        /// attributes are left out.
        /// </summary>
        private void writeA4TimeOut(XmlWriter xw, DisplayEventBase gein, string attrsuffix)
        {
            if (!gein.TeamIsHome.HasValue)
                return;

            DisplayEventTimeout de = (DisplayEventTimeout)gein;

            xw.WriteAttribute($"Time{attrsuffix}", de.TimeDisplay);
            xw.WriteAttribute($"EventTeam{attrsuffix}", getTeamLabel(de));
            xw.WriteAttribute($"Offence{attrsuffix}", "TO");

        }

        /// <summary>
        /// Delegates to the suffixed overload with an empty suffix, so the attribute names are
        /// written without a suffix.
        /// </summary>
        private void writeA4Penalty(XmlWriter xw, DisplayEventBase ge)
        {
            writeA4Penalty(xw, ge, string.Empty);
        }
        #endregion Private Methods
    }
}
