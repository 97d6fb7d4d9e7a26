/*
 * Writes the team and referee parts of a report as XML: game-sheet rows that pair each player with
 * a goal or missed penalty shot and a penalty, the coaching officials, the line-up grouped by
 * line, and the referee block. Every method writes into an XmlWriter the caller has already
 * positioned inside a parent element. Each writer opens its own element and closes it before
 * returning, so calls can follow one another in any order. The game-sheet writer reads and updates
 * the shared rowCount field, so a row count chosen for one team carries into the next call.
 */
using DevExpress.XtraReports.UI;
using Impleo;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using RENTELIO.Base.Enums;
using RENTELIO.Base.Extensions;
using RENTELIO.Statistics.SingleGame.Common.Domain;
using RENTELIO.Statistics.SingleGame.Game.Display;
using RENTELIO.Statistics.SingleGame.Game.Domain;
using RENTELIO.Statistics.SingleGame.Game.Statistics;
using RENTELIO.Types.Extensions;

namespace RENTELIO.Reports.ReportCreator
{
    public partial class ReportXMLCreator
    {
        /// <summary>
        /// Writes nothing unless the report is a game sheet. Otherwise it writes one TeamRow per
        /// row, where row i holds the i-th player by jersey number, the i-th goal or missed penalty
        /// shot by time and the i-th penalty by time, followed by the team's coach ids.
        /// </summary>
        private void writeGameSheetPlayers(XmlWriter xw, RENTELIO.Statistics.SingleGame.Game.Domain.Team team)
        {
            if (!_ReportIsGameSheet)
                return;

            xw.WriteStartElement("GameSheetPlayers");

            // Only players with a position appear, sorted by jersey number so row order is stable.
            var players = team.Players.Where(x => x.Position != null)
                                            .OrderBy(x => x.Jerseynumber);
            // Goals and missed penalty shots share one column, so they are merged into one
            // time-ordered sequence.
            var goals = _Game.DisplayList.Where(x => x.TeamIsHome == team.IsHome && x.IsGameSheetEvent())
                                        .Where(x => x.Type == DisplayEventType.Goal || x.Type == DisplayEventType.MissedPS)
                                        .OrderBy(x => x.TotalTime);
            var penaltys = _Game.DisplayList.Where(x => x.TeamIsHome == team.IsHome && x.IsGameSheetEvent())
                                        .Where(x => x.Type == DisplayEventType.Penalty)
                                        .OrderBy(x => x.TotalTime);

            // The row count must fit the longer of the goal and penalty columns.
            var maxCount = Math.Max(goals.Count(), penaltys.Count());
            
            // Branch order matters: enough events always wins. For example, rowCount 10 and
            // maxCount 15 gives 15, because rowCount + (15 - 10) is 15.
            if (maxCount > rowCount)
            {
                rowCount += maxCount - rowCount;
            }
            else if(rowCount > 23 && rowCount < ROWS_TO_CHANGE_PAGE)
            {
                // A count between 24 and ROWS_TO_CHANGE_PAGE is mirrored across that constant. Two
                // rows below it becomes two rows above it.
                rowCount = ROWS_TO_CHANGE_PAGE + (ROWS_TO_CHANGE_PAGE - rowCount);
            }
            else
            {
                // The sheet gets at least 23 rows. For example, rowCount 0 and maxCount 5 gives
                // max(max(23, 5), 0), which is 23. Above 23, the remainder up to ROWS_TO_FILL_PAGE
                // is also a candidate.
                var newRowCount = Math.Max(Math.Max(23, maxCount), rowCount > 23 ? ROWS_TO_FILL_PAGE - rowCount : 0);
                rowCount = newRowCount;
            }
            
            for (int i = 0; i < rowCount; i++)
            {
                xw.WriteStartElement("TeamRow");
                // Sort is 1-based so the report can order rows.
                xw.WriteAttribute("Sort", i + 1);

                // Once rows outnumber players, null is passed for the player cell.
                writeGameSheetPlayer(xw, players.ElementAtOrDefault(i));
                var goal = goals.ElementAtOrDefault(i);
                if (goal != null)
                {
                    // The merged sequence holds two event types, so the cast depends on Type.
                    if (goal.Type == DisplayEventType.Goal)
                        writeGameSheetGoal(xw, (DisplayEventGoal)goal);
                    else
                        writeGameSheetMissedPS(xw, (DisplayEventMissedPS)goal);
                }

                else
                    WriteEmptyGameSheetGoal(xw);
                // Past the last penalty, or for a non-penalty event, the "as" cast yields null.
                writeGameSheetPenalty(xw, penaltys.ElementAtOrDefault(i) as DisplayEventPenalty);
                xw.WriteEndElement();
            }

            //Write the GameSheet officials
            xw.WriteStartElement("TeamOfficials");
            // SingleOrDefault throws if two officials share the head coach role; an absent role
            // writes an empty id.
            var headCoach = team.Officials.SingleOrDefault(x => x.TypeInGame.HasValue && x.TypeInGame.Value == TeamEnums.OfficialType.HeadCoach);
            var assistantCoach = team.Officials.SingleOrDefault(x => x.TypeInGame.HasValue && x.TypeInGame.Value == TeamEnums.OfficialType.AssistantCoach);
            xw.WriteAttribute("HeadCoachId", headCoach != null ? headCoach.Id.ToString() : string.Empty);
            xw.WriteAttribute("AssistantCoachId", assistantCoach != null ? assistantCoach.Id.ToString() : string.Empty);
            xw.WriteEndElement();

            xw.WriteEndElement();
        }

        /// <summary>
        /// Only HeadCoach and AssistantCoach count as coaches.
        /// </summary>
        private bool isCoach(RENTELIO.Statistics.SingleGame.Game.Domain.TeamOfficial official)
        {
            // Officials with no in-game type are never coaches.
            if (!official.TypeInGame.HasValue) return false;

            return official.TypeInGame.Value == TeamEnums.OfficialType.HeadCoach ||
                official.TypeInGame.Value == TeamEnums.OfficialType.AssistantCoach;
        }
        /// <summary>
        /// Writes one Official element. It returns without writing when official is null, so
        /// callers can pass a lookup result directly. With writeDefaultType set, OfficialType and
        /// TypeId come from DefaultType instead of TypeInGame.
        /// </summary>
        private void writeOfficial(XmlWriter xw, RENTELIO.Statistics.SingleGame.Game.Domain.TeamOfficial official, bool writeDefaultType = false)
        {
            if (official == null)
                return;

            xw.WriteStartElement("Official");
            xw.WriteAttribute("Id", official.Id);
            xw.WriteAttribute("Firstname", official.Firstname);
            xw.WriteAttribute("Lastname", official.Lastname);
            xw.WriteAttribute("Birthnumber", official.Birthnumber);
            xw.WriteAttribute("Birthdate", official.Birthdate.ToRENTELIODateFormat());
            if (writeDefaultType)
            {
                xw.WriteAttribute("OfficialType", official.DefaultType.ToEnumDescription());
                xw.WriteAttribute("TypeId", (int)official.DefaultType);
            }
            else
            {
                // A missing in-game type is written as an empty description.
                xw.WriteAttribute("OfficialType", official.TypeInGame.HasValue ? official.TypeInGame.Value.ToEnumDescription() : string.Empty);
                xw.WriteAttribute("TypeId", (int)official.TypeInGame.Value);
            }

            // IsCoach always follows TypeInGame, even when the type attributes were taken from
            // DefaultType.
            xw.WriteAttribute("IsCoach", isCoach(official));
            xw.WriteAttribute("Nationality", official.Nationality);
            xw.WriteEndElement();
        }
        private void writeOfficials(XmlWriter xw, RENTELIO.Statistics.SingleGame.Game.Domain.Team team)
        {
            xw.WriteStartElement("Officials");
            // When writeUnassignedOfficials() is true, every official whose default role is head
            // or assistant coach is written with that default role. Otherwise up to three
            // officials are written by in-game role, in the fixed order head coach, assistant
            // coach, second team assistant.
            if(writeUnassignedOfficials())
			{
                team.Officials.Where(d => d.DefaultType == TeamEnums.OfficialType.HeadCoach || d.DefaultType == TeamEnums.OfficialType.AssistantCoach).ForEach(it =>
                {
                    writeOfficial(xw, it, true);
                });
            }else
            {
                //Write Headcoach
                writeOfficial(xw, team.Officials.FirstOrDefault(x => x.TypeInGame.HasValue && x.TypeInGame.Value == TeamEnums.OfficialType.HeadCoach), false);

                //Write AssisstantCoach
                writeOfficial(xw, team.Officials.FirstOrDefault(x => x.TypeInGame.HasValue && x.TypeInGame.Value == TeamEnums.OfficialType.AssistantCoach), false);

                //write second Team Assistent
                writeOfficial(xw, team.Officials.FirstOrDefault(x => x.TypeInGame.HasValue && x.TypeInGame.Value == TeamEnums.OfficialType.TeamAssistant2), false);
			}
            xw.WriteEndElement();
        }

        /// <summary>
        /// Writes one Line element per line number, in ascending line order, with player ids placed
        /// into goalkeeper or skater slots.
        /// </summary>
        private void writeLineup(XmlWriter xw, RENTELIO.Statistics.SingleGame.Game.Domain.Team team)
        {
            xw.WriteStartElement("LineUp");

            // Players missing either a line or a position are left out of the line-up entirely.
            var players = team.Players.Where(x => x.Line.HasValue && x.Position.HasValue);

            // Ordering before grouping makes the Line elements come out in line order.
            var lineGroups = players.OrderBy(x => x.Line.Value).GroupBy(y => y.Line.Value);
            foreach (var lineGroup in lineGroups)
            {
                var currentPlayer = lineGroup.FirstOrDefault();
                // Each group from GroupBy has at least one member with a line, so this check only
                // guards the read below.
                if (currentPlayer == null || !currentPlayer.Line.HasValue)
                    continue;
                var line = currentPlayer.Line.Value;

                xw.WriteStartElement("Line");
                xw.WriteAttribute("Players", lineGroup.Count());
                xw.WriteAttribute("Line", lineToString(line));
                // Sort is the enum's numeric value plus one.
                xw.WriteAttribute("Sort", (int)line + 1);
                if (line == PlayerEnums.Line.GK)
                {
                    // EGK is always written empty.
                    xw.WriteAttribute("EGK", "");
                    xw.WriteAttribute("GK1", getGKId(1, lineGroup.ToList()));
                    xw.WriteAttribute("GK2", getGKId(2, lineGroup.ToList()));
                }
                else if (line == PlayerEnums.Line.Powerplay1)
                {
                    // On the first power-play line, slots are filled by each player's order within
                    // the group, not by position. The first player becomes RW, then CE, LW, RD and
                    // LD, and a missing player gives a null id.
                    var tempRW = lineGroup.ElementAtOrDefault(0);
                    xw.WriteAttribute("RW", tempRW?.Id);
                    tempRW = lineGroup.ElementAtOrDefault(1);
                    xw.WriteAttribute("CE", tempRW?.Id);
                    tempRW = lineGroup.ElementAtOrDefault(2);
                    xw.WriteAttribute("LW", tempRW?.Id);
                    tempRW = lineGroup.ElementAtOrDefault(3);
                    xw.WriteAttribute("RD", tempRW?.Id);
                    tempRW = lineGroup.ElementAtOrDefault(4);
                    xw.WriteAttribute("LD", tempRW?.Id);
                }
                else
                {
                    // Other lines look up each slot by the player's position.
                    xw.WriteAttribute("RW", getPlayerId(PlayerEnums.Position.RW, lineGroup.ToList()));
                    xw.WriteAttribute("CE", getPlayerId(PlayerEnums.Position.CE, lineGroup.ToList()));
                    xw.WriteAttribute("LW", getPlayerId(PlayerEnums.Position.LW, lineGroup.ToList()));
                    xw.WriteAttribute("RD", getPlayerId(PlayerEnums.Position.RD, lineGroup.ToList()));
                    xw.WriteAttribute("LD", getPlayerId(PlayerEnums.Position.LD, lineGroup.ToList()));
                }

                xw.WriteEndElement();
            }


            xw.WriteEndElement();
        }


        /// <summary>
        /// Decides whether a player counts. Anyone assigned a line always counts, and so does
        /// everyone while the team has played four games or fewer. Otherwise the player needs at
        /// least 40% of the team's games: goalkeepers by TotalPlayedIn, skaters by GP. With 10 team
        /// games, 4 passes and 3 fails.
        /// </summary>
        private bool IsValidPlayer(RENTELIO.Statistics.SingleGame.Game.Domain.Player p)
        {
            int playedGames = p.Team.Summary.GamesPlayed;

            if (p.Line.HasValue)
                return true;

            if (playedGames <= 4)
                return true;

            // SingleOrDefault throws if the player has two summaries, and a missing summary means
            // the player does not count.
            var playerSummary = p.Team.PlayerSummaries.SingleOrDefault(x => x.Player.Id == p.Id);

            var reqPlayed = playedGames * 0.4; // min 40% played games

            if (playerSummary == null || (playerSummary.HasGKStat ? playerSummary.GKStat.TotalPlayedIn : playerSummary.GP) < reqPlayed)
                return false;

            return true;
        }

        /// <summary>
        /// writes the referee to the report as long as a referee was selected.
        /// </summary>
        /// <param name="xw"></param>
        /// <param name="referee"></param>
        /// <param name="sort"></param>
        /// <returns>true if a referee exists</returns>
        private bool writeReferee(XmlWriter xw, Referee referee, int sort)
        {
            // Nothing is written for an absent referee, and the false return tells the caller so.
            if (referee == null)
            {
                return false;
            }
            xw.WriteStartElement("Referee");
            xw.WriteAttribute("Sort", sort);
            xw.WriteAttribute("Id", referee.Id);
            xw.WriteAttribute("Lastname", referee.Lastname);
            xw.WriteAttribute("Firstname", referee.Firstname);
            xw.WriteAttribute("City", referee.City);
            xw.WriteAttribute("Country", referee.Nationality);
            // RefereeType is the enum name.
            xw.WriteAttribute("RefereeType", referee.TypeInGame.ToString());
            xw.WriteEndElement();

            return true;
        }

        /// <summary>
        /// writes the referees to the report - referee must exist and be in use
        /// </summary>
        /// <param name="xw"></param>
        private void writeReferees(XmlWriter xw)
        {
            // Writes up to five referee slots in a fixed order: referees 1 and 2, backups 1 and 2,
            // then supervisor 1. Sort restarts at 1 for each type.
            xw.WriteStartElement("Referees");
            bool refereeExists = false;
            // With no referees, the whole lookup is skipped and only the placeholder below is
            // written.
            if (_Game.Referees != null && _Game.Referees.Count() > 0)
            {
                // |= keeps refereeExists true once any slot is written. Each SingleOrDefault
                // throws if two referees share a type and sort.
                refereeExists |= this.writeReferee(xw, _Game.Referees.SingleOrDefault(r => r.TypeInGame == RefereeEnums.Type.Referee && r.SortInGame == 1), 1);
                refereeExists |= this.writeReferee(xw, _Game.Referees.SingleOrDefault(r => r.TypeInGame == RefereeEnums.Type.Referee && r.SortInGame == 2), 2);
                refereeExists |= this.writeReferee(xw, _Game.Referees.SingleOrDefault(r => r.TypeInGame == RefereeEnums.Type.BACKUP && r.SortInGame == 1), 1);
                refereeExists |= this.writeReferee(xw, _Game.Referees.SingleOrDefault(r => r.TypeInGame == RefereeEnums.Type.BACKUP && r.SortInGame == 2), 2);
                refereeExists |= this.writeReferee(xw, _Game.Referees.SingleOrDefault(r => r.TypeInGame == RefereeEnums.Type.Supervisor && r.SortInGame == 1), 1);
            }

            // When no slot was written, a placeholder referee with Id 1 and empty fields is added,
            // so Referees always contains at least one Referee element.
            if (!refereeExists)
            {
                xw.WriteStartElement("Referee");
                xw.WriteAttribute("Sort", 1);
                xw.WriteAttribute("Id", 1);
                xw.WriteAttribute("Lastname", string.Empty);
                xw.WriteAttribute("Firstname", string.Empty);
                xw.WriteAttribute("City", string.Empty);
                xw.WriteAttribute("Country", string.Empty);
                xw.WriteAttribute("RefereeType", RefereeEnums.Type.Referee.ToString());
                xw.WriteEndElement();
            }
            xw.WriteEndElement();
        }


    }
}
