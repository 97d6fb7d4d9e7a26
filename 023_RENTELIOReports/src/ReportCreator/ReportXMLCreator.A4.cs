/*
 * Builds the A4 game-sheet part of the XML report. writeA4Protocol keeps only the game's goal,
 * penalty and missed-penalty-shot display events, then writes an A4Data element from four groups
 * that all read that one list. Rows 2–6 pair a coach or on-ice official with per-period statistics
 * and hand a fixed event index to writeA4ActionAtRow. Group 3 lists the scorekeeping officials
 * beside out-of-game entries 1–4, and group 4 writes 25 note rows plus any later out-of-game
 * entries. All methods share _Game, _ReportType and _A4OutOfGameList, and write into whatever
 * element is currently open on the XmlWriter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using Obvolin;
using RENTELIO.Base.Enums;
using RENTELIO.Statistics.SingleGame.Game.Display;
using RENTELIO.Statistics.SingleGame.Game.Domain;
using RENTELIO.Types.Enums;
using RENTELIO.Types.Extensions;
using static RENTELIO.Base.Enums.GameEnums;
using static RENTELIO.Base.Enums.TeamEnums;

using Game = RENTELIO.Types.Enums.ReportEnums.Game;
using Player = RENTELIO.Statistics.SingleGame.Game.Domain.Player;
using Team = RENTELIO.Statistics.SingleGame.Game.Domain.Team;
using RENTELIO.Statistics.SingleGame.Game.Statistics;

namespace RENTELIO.Reports.ReportCreator
{
    public partial class ReportXMLCreator
    {
        /// <summary>
        /// Writes the home coach with period 1 statistics. When no period has number 1, blank
        /// statistics for a regular period 1 are written so the row keeps the same layout.
        /// SingleOrDefault throws if two periods carry number 1.
        /// </summary>
        private void writeA4Row2(XmlWriter xw, List<DisplayEventBase> gameevents)
        {
            xw.WriteStartElement("A4Row2");
            xw.WriteAttribute("Coach", getOfficialName(_Game.HomeTeam, TeamEnums.OfficialType.Coach));
            xw.WriteAttribute("CoachNumber", getOfficialId(_Game.HomeTeam, TeamEnums.OfficialType.Coach));

            var firstPeriod = _Game.Periods.SingleOrDefault(x => x.Number == 1);
            if (firstPeriod != null)
            {
                writeA4PeriodStats(xw, firstPeriod);
            }
            else
            {
                writeA4BlankPeriodStats(xw, PeriodType.Regular, 1);
            }
            // Rows 2–6 pass the indices 24 to 28 here, and group 4 continues from 29 through l -
            // 1, so the event indices run 24 to 53 without gaps.
            writeA4ActionAtRow(xw, 24, gameevents);

            xw.WriteEndElement();
        }
        /// <summary>
        /// Same shape as row 2, but for the guest coach and period 2, with event index 25.
        /// </summary>
        private void writeA4Row3(XmlWriter xw, List<DisplayEventBase> gameevents)
        {
            xw.WriteStartElement("A4Row3");
            xw.WriteAttribute("Coach", getOfficialName(_Game.GuestTeam, TeamEnums.OfficialType.Coach));
            xw.WriteAttribute("CoachNumber", getOfficialId(_Game.GuestTeam, TeamEnums.OfficialType.Coach));

            var second = _Game.Periods.SingleOrDefault(x => x.Number == 2);
            if (second != null)
            {
                writeA4PeriodStats(xw, second);
            }
            else
            {
                writeA4BlankPeriodStats(xw, PeriodType.Regular, 2);
            }

            writeA4ActionAtRow(xw, 25, gameevents);

            xw.WriteEndElement();
        }
        private void writeA4Row4(XmlWriter xw, List<DisplayEventBase> gameevents)
        {
            // The head referee is the official of type Referee with SortInGame 1. When there is
            // none, the attribute is written as an empty string rather than left out.
            var head = _Game.Referees.SingleOrDefault(x => (x.TypeInGame == RefereeEnums.Type.Referee && x.SortInGame == 1));

            string refereeName = string.Empty;
            if (head != null)
                refereeName = $"{head.Lastname}, {head.Firstname}";

            xw.WriteStartElement("A4Row4");
            xw.WriteAttribute("Referee", refereeName);
            var period = _Game.Periods.SingleOrDefault(x => x.Number == 3);
            if (period != null)
            {
                writeA4PeriodStats(xw, period);
            }
            else
            {
                writeA4BlankPeriodStats(xw, PeriodType.Regular, 3);
            }
            writeA4ActionAtRow(xw, 26, gameevents);

            xw.WriteEndElement();
        }
        /// <summary>
        /// Row 5 writes two statistics blocks, first overtime and then the shootout. It finds them
        /// by period type rather than by number, and its blank fallbacks use 4 and 5 as their
        /// period numbers. SingleOrDefault throws if a game holds more than one period of either
        /// type.
        /// </summary>
        private void writeA4Row5(XmlWriter xw, List<DisplayEventBase> gameevents)
        {
            var head = _Game.Referees.SingleOrDefault(x => (x.TypeInGame == RefereeEnums.Type.Linesman && x.SortInGame == 1));

            string refereeName = string.Empty;
            if (head != null)
                refereeName = $"{head.Lastname}, {head.Firstname}";

            xw.WriteStartElement("A4Row5");
            xw.WriteAttribute("Referee", refereeName);
            var firstPeridod = _Game.Periods.SingleOrDefault(x => x.Type == PeriodType.OT);
            if (firstPeridod != null)
            {
                writeA4PeriodStats(xw, firstPeridod);
            }
            else
            {
                writeA4BlankPeriodStats(xw, PeriodType.OT, 4);
            }

            var shootout = _Game.Periods.SingleOrDefault(x => x.Type == PeriodType.GWS);
            if (shootout != null)
            {
                writeA4PeriodStats(xw, shootout);
            }
            else
            {
                writeA4BlankPeriodStats(xw, PeriodType.GWS, 5);
            }
            writeA4ActionAtRow(xw, 27, gameevents);

            xw.WriteEndElement();
        }
        /// <summary>
        /// The second linesman is paired with whole-game totals instead of a single period, and
        /// with event index 28.
        /// </summary>
        private void writeA4Row6(XmlWriter xw, List<DisplayEventBase> gameevents)
        {
            var head = _Game.Referees.SingleOrDefault(x => (x.TypeInGame == RefereeEnums.Type.Linesman && x.SortInGame == 2));

            string refereeName = string.Empty;
            if (head != null)
                refereeName = $"{head.Lastname}, {head.Firstname}";
            xw.WriteStartElement("A4Row6");
            xw.WriteAttribute("Referee", refereeName);

            writeA4TotalStats(xw);
            writeA4ActionAtRow(xw, 28, gameevents);

            xw.WriteEndElement();
        }

        /// <summary>
        /// Adds the out-of-game attributes of the entry whose Row equals row. Nothing is written
        /// when the list is null or no entry matches, so the element may be left without these
        /// attributes. Duplicate Row values make SingleOrDefault throw.
        /// </summary>
        private void WritePenalizedPlayerInfo(XmlWriter xw, int row)
        {
            if (_A4OutOfGameList == null) return;
            var row7 = _A4OutOfGameList.SingleOrDefault(x => x.Row == row);
            if (row7 == null) return;
            xw.WriteAttribute("PenalizedPlayerInfo", row7.Playername);
            xw.WriteAttribute("GameMisconduct", row7.IsGM);
            xw.WriteAttribute("MatchPenalty", row7.IsMP);
        }


        /// <summary>
        /// Uses the description text of the official-type enum value as its label.
        /// </summary>
        private string getGameOfficalLabel(GameEnums.OfficialType offtype)
        {
            return offtype.ToEnumDescription();
        }

        /// <summary>
        /// Rows 7–9 carry the five scorer and timekeeper officials, and rows 7–10 each carry one
        /// out-of-game entry, Row 1 through 4.
        /// </summary>
        private void writeA4Group3(XmlWriter xw)
        {
            xw.WriteStartElement("A4Group3");
            writeA4Row7(xw);
            writeA4Row8(xw);
            writeA4Row9(xw);
            writeA4Row10(xw);
            xw.WriteEndElement();
        }
        private void writeA4Row7(XmlWriter xw)
        {
            xw.WriteStartElement("A4Row7");
            writeGameOffical(xw, GameEnums.OfficialType.ScorerGbgMain);
            WritePenalizedPlayerInfo(xw, 1);
            xw.WriteEndElement();
        }
        private void writeA4Row8(XmlWriter xw)
        {
            xw.WriteStartElement("A4Row8");
            writeGameOffical(xw, GameEnums.OfficialType.ScorerGbgSupport);
            writeGameOffical(xw, GameEnums.OfficialType.ScorerOobMain);
            WritePenalizedPlayerInfo(xw, 2);
            xw.WriteEndElement();
        }
        private void writeA4Row9(XmlWriter xw)
        {
            xw.WriteStartElement("A4Row9");
            writeGameOffical(xw, GameEnums.OfficialType.ScorerOobSupport);
            writeGameOffical(xw, GameEnums.OfficialType.TimeKeeper);
            WritePenalizedPlayerInfo(xw, 3);
            xw.WriteEndElement();
        }
        private void writeA4Row10(XmlWriter xw)
        {
            xw.WriteStartElement("A4Row10");
            WritePenalizedPlayerInfo(xw, 4);
            xw.WriteEndElement();
        }

        /// <summary>
        /// Writes exactly 25 A4Row11 elements as l runs from 30 to 54. Each row takes note l - 30
        /// and event l - 1. For example, l = 30 gives note 0 and event 29, and l = 54 gives note 24
        /// and event 53. Slots past the end of either list come out empty.
        /// </summary>
        private void writeA4Group4(XmlWriter xw, List<DisplayEventBase> gameevents)
        {
            xw.WriteStartElement("A4Group4");
            bool hasNotes = _Game.Notes != null;
            var noteList = getNotesPerRow();
            for (int l = 30; l <= (54); l++)
            {
                xw.WriteStartElement("A4Row11");
                xw.WriteAttribute("NotesData", noteList.ElementAtOrDefault(l - 30));
                // A null list, or a list with fewer than l events, falls back to WriteA4NoAction
                // with empty text, so the table always has 25 rows.
                if (gameevents != null && gameevents.ElementAtOrDefault(l - 1) != null)
                {
                    writeA4ActionAtRow(xw, l - 1, gameevents);
                }
                else
                {
                    WriteA4NoAction(xw, string.Empty, string.Empty);
                }
                xw.WriteEndElement();
            }

            // Out-of-game entries past the four in group 3 each get an A4Row12 element, running
            // from Row 5 up to the list count. For example, 7 entries give j = 5, 6 and 7, so
            // three rows. An element is still written, without attributes, when no entry has that
            // Row.
            if (_A4OutOfGameList != null)
            {
                for (var j = 5; j <= _A4OutOfGameList.Count(); j++)
                {
                    xw.WriteStartElement("A4Row12");
                    WritePenalizedPlayerInfo(xw, j);
                    xw.WriteEndElement();

                }
            }

            xw.WriteEndElement();
        }
        /// <summary>
        /// Filtering keeps DisplayList order. Every event index used by the rows and groups refers
        /// to a position in this filtered list, not in the full display list.
        /// </summary>
        private void writeA4Protocol(XmlWriter xw)
        {
            var displayEvents = _Game.DisplayList.Where(x =>
               x.Type == DisplayEventType.Goal
               || x.Type == DisplayEventType.Penalty
               || x.Type == DisplayEventType.MissedPS
            ).ToList();

            xw.WriteStartElement("A4Data");

            writeA4Group1(xw, displayEvents);
            writeA4Group2(xw, displayEvents);
            writeA4Group3(xw);
            writeA4Group4(xw, displayEvents);

            xw.WriteEndElement();
        }

        /// <summary>
        /// Always writes 12 attributes, P1–P6 and N1–N6, holding jersey numbers from the positive
        /// and negative lists. Missing positions and null lists give empty strings, and players
        /// past the sixth are not written.
        /// </summary>
        private void writeGameSheetGoalParticipation(
            XmlWriter xw,
            List<Player> positive,
            List<Player> negative)
        {
            int numberOfPlayersToDisplay = 6;

            for (int i = 0; i < numberOfPlayersToDisplay; i++)
            {
                Player p = positive?.ElementAtOrDefault(i);
                Player n = negative?.ElementAtOrDefault(i);
                xw.WriteAttribute($"P{i + 1}", p != null ? p.Jerseynumber.ToString() : string.Empty);
                xw.WriteAttribute($"N{i + 1}", n != null ? n.Jerseynumber.ToString() : string.Empty);
            }
        }

        private void WriteEmptyGameSheetPenalty(XmlWriter xw)
        {
            xw.WriteAttribute("PenaltyTime", string.Empty);
            xw.WriteAttribute("PenaltyNo", string.Empty);
            xw.WriteAttribute("PenaltyMin", string.Empty);
            xw.WriteAttribute("Offence", string.Empty);
            xw.WriteAttribute("Start", string.Empty);
            xw.WriteAttribute("End", string.Empty);
        }

        /// <summary>
        /// For the GameEventReportEmail report type, or a null penalty, the same six attributes are
        /// written empty, so every penalty element keeps one attribute set.
        /// </summary>
        private void writeGameSheetPenalty(XmlWriter xw,
            DisplayEventPenalty penalty)
        {
            if (_ReportType != ReportEnums.Game.GameEventReportEmail && penalty != null)
            {
                xw.WriteAttribute("PenaltyTime", penalty.TimeDisplay);
                xw.WriteAttribute("PenaltyNo", penalty.PlayerNumberDisplay);
                xw.WriteAttribute("PenaltyMin", penalty.MinutesDisplay);
                xw.WriteAttribute("Offence", penalty.SeverityDisplayShort);
                xw.WriteAttribute("Start", penalty.StartTimeDisplay);
                xw.WriteAttribute("End", penalty.EndTimeDisplay);
            }
            else
            {
                WriteEmptyGameSheetPenalty(xw);
            }
        }

        private void WriteEmptyGameSheetGoal(XmlWriter xw)
        {
            xw.WriteAttribute("GoalNo", string.Empty);
            xw.WriteAttribute("GoalTime", string.Empty);
            xw.WriteAttribute("G", string.Empty);
            xw.WriteAttribute("A1", string.Empty);
            xw.WriteAttribute("A2", string.Empty);
            xw.WriteAttribute("GS", string.Empty);
        }

        private void writeGameSheetGoal(XmlWriter xw,
            DisplayEventGoal goal)
        {
            // The email report type blanks goal details even when a goal is present.
            if (_ReportType != ReportEnums.Game.GameEventReportEmail && goal != null)
            {
                xw.WriteAttribute("GoalNo", goal.GoalNumber);
                xw.WriteAttribute("GoalTime", goal.TimeDisplay);
                xw.WriteAttribute("G", goal.GoalScoredByDisplay);
                xw.WriteAttribute("A1", goal.Assistant1Display);
                xw.WriteAttribute("A2", goal.Assistant2Display);
                xw.WriteAttribute("GS", goal.GameSituation.ToString());
                // Both branches also write the 12 participation attributes. The empty branch
                // passes null lists, which yield empty values, so the attribute set matches the
                // filled one.
                writeGameSheetGoalParticipation(xw, goal.PositivePart, goal.NegativePart);
            }
            else
            {
                WriteEmptyGameSheetGoal(xw);
                writeGameSheetGoalParticipation(xw, null, null);
            }
        }

        /// <summary>
        /// A missed penalty shot reuses the goal attribute names so it fits the same columns.
        /// GoalNo, A1 and A2 stay empty, and G holds the shooter's jersey number.
        /// </summary>
        private void writeGameSheetMissedPS(XmlWriter xw,
            RENTELIO.Statistics.SingleGame.Game.Display.DisplayEventMissedPS ps)
        {
            if (_ReportType != ReportEnums.Game.GameEventReportEmail && ps != null)
            {
                xw.WriteAttribute("GoalNo", string.Empty);
                xw.WriteAttribute("GoalTime", ps.TimeDisplay);
                xw.WriteAttribute("G", ps.Shooter.Jerseynumber);
                xw.WriteAttribute("A1", string.Empty);
                xw.WriteAttribute("A2", string.Empty);
                xw.WriteAttribute("GS", ps.GameSituationDisplay);
                writeGameSheetGoalParticipation(xw, ps.PositivePart, ps.NegativePart);
            }
            else
            {
                WriteEmptyGameSheetGoal(xw);
                writeGameSheetGoalParticipation(xw, null, null);
            }
        }

        /// <summary>
        /// Picks the home or guest best player by the player's team and matches by Id. The explicit
        /// cast throws InvalidCastException if _Game.BestPlayer holds some other type, while a null
        /// value gives false.
        /// </summary>
        private bool IsBestPlayer(RENTELIO.Statistics.SingleGame.Game.Domain.Player plr)
        {
            var bp = (RENTELIO.Statistics.SingleGame.Game.Domain.BestPlayerSingle)_Game.BestPlayer;
            if (bp == null) return false;
            var p = plr.Team.IsHome ? bp.HomePlayer : bp.GuestPlayer;
            if (p == null) return false;
            if (p.Id != plr.Id) return false;
            return true;
        }

        /// <summary>
        /// Writes one player's columns, or six empty attributes for a null player, so every player
        /// element has the same attributes.
        /// </summary>
        private void writeGameSheetPlayer(XmlWriter xw, Player plr)
        {
            if (plr != null)
            {
                string pn = plr.Jerseynumber.ToString();
                // Starters are marked with a leading asterisk, so jersey 12 becomes "*12".
                if (plr.Starting)
                {
                    pn = $"*{pn}";
                }
                xw.WriteAttribute("JerseyNo", pn);
                xw.WriteAttribute("PlayerName", $"{plr.Lastname}, {plr.Firstname}");

                // Flags are added in the order best player, then captain or assistant, each
                // followed by a space. A best-player captain therefore gives "BP C " and is
                // trimmed to "BP C". Captain and Assistant test the same value, so at most one of
                // them applies.
                string cap = string.Empty;
                if (IsBestPlayer(plr))
                {
                    cap += "BP ";
                }
                if (plr.Captain.HasValue && plr.Captain.Value == PlayerEnums.CaptainType.Captain)
                {
                    cap += "C ";
                }
                if (plr.Captain.HasValue && plr.Captain.Value == PlayerEnums.CaptainType.Assistant)
                {
                    cap += "A ";
                }
                xw.WriteAttribute("BPC", cap.Trim());
                // Position.Value throws InvalidOperationException when the player has no position.
                // A Blank line is written as an empty string.
                xw.WriteAttribute("Position", plr.Position.Value.ToString());
                xw.WriteAttribute("Line", (plr.Line == PlayerEnums.Line.Blank) ? string.Empty : getLine(plr));
                if (_ReportType != ReportEnums.Game.GameEventReportEmail)
                {
                    // Shots on goal are taken from the statistics entry of the player's own team,
                    // matched by player Id. There is no SOG value for email reports or for players
                    // without a statistics entry, and duplicate entries make SingleOrDefault
                    // throw.
                    var player = plr.Team.IsHome ? _Game.Statistics.HomeStat.PlayerStat.SingleOrDefault(x => x.Player.Id == plr.Id) : _Game.Statistics.GuestStat.PlayerStat.SingleOrDefault(x => x.Player.Id == plr.Id);
                    if (player != null)
                    {
                        xw.WriteAttribute("SOG", player.ShotsOnGoal.ToString());
                    }
                    else
                    {
                        xw.WriteAttribute("SOG", string.Empty);
                    }
                }
                else
                {
                    xw.WriteAttribute("SOG", string.Empty);
                }
            }
            else
            {
                xw.WriteAttribute("JerseyNo", string.Empty);
                xw.WriteAttribute("PlayerName", string.Empty);
                xw.WriteAttribute("BPC", string.Empty);
                xw.WriteAttribute("Position", string.Empty);
                xw.WriteAttribute("Line", string.Empty);
                xw.WriteAttribute("SOG", string.Empty);
            }
        }

    }
}
