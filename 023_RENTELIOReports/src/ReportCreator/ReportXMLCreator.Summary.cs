/*
 * Turns one game's statistics into XML for a report, one fragment at a time. Each period gets a
 * Period element with a Home and a Guest child, and their attributes come from the game, shot and
 * face-off statistics. The game sheet gets a six-row summary, three rows of officials and the
 * notes split into fixed-width rows. The game-sheet writers return at once unless
 * _ReportIsGameSheet is set. Each writer opens its element, writes its attributes and closes it,
 * so the XmlWriter must already be inside the parent element the caller wants.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using RENTELIO.Base.Enums;
using RENTELIO.Base.Extensions;
using RENTELIO.Statistics.SingleGame.Shots.Statistics;
using RENTELIO.Types.Enums;
using RENTELIO.Types.Extensions;

namespace RENTELIO.Reports.ReportCreator
{
    public partial class ReportXMLCreator
    {
        #region Private Methods

        /// <summary>
        /// Writes one team's element for a period; the element is always opened and closed, but it
        /// has attributes only when the period's statistics exist and the period has ended.
        /// </summary>
        private void writePeriodTeamStatistics(XmlWriter xw, Statistics.SingleGame.Game.Domain.Period p, Boolean homeTeam)
        {
            String side = homeTeam ? "Home" : "Guest";

            xw.WriteStartElement(side);

            // The home side reads HomeStat from _HomeShots and the guest side reads GuestStat from
            // _GuestShots; either is null when its source is null.
            Statistics.SingleGame.Shots.Statistics.Team shotstat = null;
            if (homeTeam)
            {
                shotstat = _HomeShots?.Statistics.HomeStat;
            }
            else
            {
                shotstat = _GuestShots?.Statistics.GuestStat;
            }
            Statistics.SingleGame.FaceOff.Statistics.Team facestat = _FaceOff != null ? homeTeam ? _FaceOff.Statistics.HomeStat : _FaceOff.Statistics.GuestStat : null;

            // Period numbers start at 1 and the lists start at 0, so period 2 maps to index 1; the
            // result is null when p is null.
            int? periodIndex = p?.Number - 1;

            // The index is checked against the game-level PeriodStat count before the home or
            // guest PeriodStat list is read by that index.
            if (p != null && periodIndex.HasValue && ((int?)periodIndex < _Game.Statistics.PeriodStat.Count))
            {
                Statistics.SingleGame.Game.Statistics.TeamPeriod t = homeTeam ? _Game.Statistics.HomeStat.PeriodStat[periodIndex.Value] : _Game.Statistics.GuestStat.PeriodStat[periodIndex.Value];
                // SingleOrDefault matches on period number, so two entries with the same number
                // throw; no match gives null and leaves out the hits and scoring-chance
                // attributes.
                Statistics.SingleGame.Shots.Statistics.TeamPeriod shot = (shotstat == null || p == null ? null : shotstat.PeriodStat.SingleOrDefault(x => x.Period.Number == p.Number));
                Statistics.SingleGame.FaceOff.Statistics.TeamPeriod face = (facestat == null || p == null ? null : facestat.PeriodStat.SingleOrDefault(x => x.Period.Number == p.Number));
                // A period that has started but not ended, or has no team row, leaves the Home or
                // Guest element with no attributes.
                if (t != null && p.Status == GameEnums.PeriodStatus.Ended)
                {
                    xw.WriteAttribute("GF", t.GoalFor);
                    xw.WriteAttribute("ShotsFor", t.ShotsOnGoal);
                    xw.WriteAttribute("GA", t.GoalAgainst);
                    xw.WriteAttribute("ShotsAgainst", t.ShotsOnGoalAgainst);
                    xw.WriteAttribute("Saves", t.Saves);
                    xw.WriteAttribute("SavesPercent", t.SavesPercentDisplay);
                    xw.WriteAttribute("PIM", t.PIMDisplay);
                    xw.WriteAttribute("PPGF", t.PPGF);
                    xw.WriteAttribute("SHGF", t.SHGF);
                    xw.WriteAttribute("PPGA", t.PPGA);
                    xw.WriteAttribute("SHGA", t.SHGA);
                    xw.WriteAttribute("TPP", t.TPPDisplay);
                    xw.WriteAttribute("PPO", t.PPOP);
                    xw.WriteAttribute("PPPercent", t.PPPercentDisplay);
                    xw.WriteAttribute("TSH", t.TSHDisplay);
                    xw.WriteAttribute("SHO", t.PPDVG);
                    xw.WriteAttribute("SHPercent", t.PKPercentDisplay);

                    // Shot and face-off attributes are optional extras, each written only when its
                    // per-period entry was found.
                    if (shot != null)
                    {
                        xw.WriteAttribute("Hits", shot.BDCK);
                        xw.WriteAttribute("SC", shot.ScoringChanceFor.TotalZoneA);
                    }

                    if (face != null)
                    {
                        xw.WriteAttribute("FOWon", face.TotalFO.Won);
                        xw.WriteAttribute("PossessionTime", face.PossessionSummary.TimeForDisplay);
                        xw.WriteAttribute("PossessionTimeOffZone", face.PossessionSummary.OffensiveTimeForDisplay);
                    }
                }
            }

            xw.WriteEndElement();
        }

        private void writePeriodTeamsStatistics(XmlWriter xw, Statistics.SingleGame.Game.Domain.Period p)
        {
            writePeriodTeamStatistics(xw, p, true);
            writePeriodTeamStatistics(xw, p, false);
        }

        /// <summary>
        /// A null period writes nothing at all, not even an empty Period element.
        /// </summary>
        private void writePeriodStatistics(XmlWriter xw, Statistics.SingleGame.Game.Domain.Period p)
        {
            if (p != null)
            {
                xw.WriteStartElement("Period");
                xw.WriteAttribute("Period", p.Number);
                xw.WriteAttribute("Label", getPeriodLabel(p));
                xw.WriteAttribute("ActualPeriodLength", p.ActualLength);
                xw.WriteAttribute("GamePeriodTypeId", (int)p.Type);
                xw.WriteAttribute("GamePeriodType", p.Type.ToString());
                // Start and end times are rebuilt as a DateTime from their tick counts before
                // formatting; a time that was never set is written as an empty string.
                xw.WriteAttribute("Starttime", p.Starttime.HasValue ? new DateTime(p.Starttime.Value.Ticks).ToRENTELIOTimeFormat() : string.Empty);
                xw.WriteAttribute("Endtime", p.Endtime.HasValue ? new DateTime(p.Endtime.Value.Ticks).ToRENTELIOTimeFormat() : string.Empty);
                xw.WriteAttribute("GamePeriodStatusId", (Int32)p.Status);
                xw.WriteAttribute("GamePeriodStatus", p.Status.ToEnumDescription());
                // The team child elements must come after all of the Period attributes, because
                // XmlWriter cannot add attributes once a child element has started.
                writePeriodTeamsStatistics(xw, p);
                xw.WriteEndElement();
            }
        }

        /// <summary>
        /// Writes the period-stat, goalie-record and goalie-save attributes with empty values, so a
        /// blank game sheet still carries those fields for the layout.
        /// </summary>
        private void writeSummaryBlank(XmlWriter xw)
        {
            xw.WriteAttribute("GAB", string.Empty);
            xw.WriteAttribute("SOGAB", string.Empty);
            xw.WriteAttribute("PIMAB", string.Empty);
            xw.WriteAttribute("PPGFAB", string.Empty);
            xw.WriteAttribute("SHGFAB", string.Empty);

            xw.WriteAttribute("GKAJerseyNumber", string.Empty);
            xw.WriteAttribute("GKAMIP", string.Empty);
            xw.WriteAttribute("GKAGA", string.Empty);
            xw.WriteAttribute("GKBJerseyNumber", string.Empty);
            xw.WriteAttribute("GKBMIP", string.Empty);
            xw.WriteAttribute("GKBGA", string.Empty);

            xw.WriteAttribute("GKA1", string.Empty);
            xw.WriteAttribute("GKA2", string.Empty);
            xw.WriteAttribute("EGA", string.Empty);

            xw.WriteAttribute("GKB1", string.Empty);
            xw.WriteAttribute("GKB2", string.Empty);
            xw.WriteAttribute("EGB", string.Empty);
        }

        /// <summary>
        /// Copies the preformatted display values of one summary row into attributes on the current
        /// element.
        /// </summary>
        private void writeGameSheetSummaryPeriodStats(XmlWriter xw, Statistics.SingleGame.Game.Statistics.PeriodSummaryStat pstats)
        {
            xw.WriteAttribute("GAB", pstats.GoalForABDisplay);
            xw.WriteAttribute("SOGAB", pstats.SOGABDisplay);
            xw.WriteAttribute("PIMAB", pstats.PIMABDisplay);
            xw.WriteAttribute("PPGFAB", pstats.PPGFABDisplay);
            xw.WriteAttribute("SHGFAB", pstats.SHGFABDisplay);
        }

        /// <summary>
        /// Team A and team B each get two goalie columns and an EG column, taken from the summary
        /// built by the caller.
        /// </summary>
        private void writeGameSheetSummaryGKSaves(XmlWriter xw, GoalieSavesSummary gksaves)
        {
            xw.WriteAttribute("GKA1", gksaves.TeamA.GK1);
            xw.WriteAttribute("GKA2", gksaves.TeamA.GK2);
            xw.WriteAttribute("EGA", gksaves.TeamA.EG);

            xw.WriteAttribute("GKB1", gksaves.TeamB.GK1);
            xw.WriteAttribute("GKB2", gksaves.TeamB.GK2);
            xw.WriteAttribute("EGB", gksaves.TeamB.EG);
        }

        /// <summary>
        /// Writes the goalie change for the current summary row, or the same three attributes with
        /// empty values when there is no change for that row.
        /// </summary>
        private void writeGameSheetSummaryGKChange(XmlWriter xw, GoalieChangeRow gc)
        {
            if (gc != null)
            {
                xw.WriteAttribute("GKChangeTime", gc.Time);
                xw.WriteAttribute("GKAChange", gc.GKA);
                xw.WriteAttribute("GKBChange", gc.GKB);
            }
            else
            {
                xw.WriteAttribute("GKChangeTime", string.Empty);
                xw.WriteAttribute("GKAChange", string.Empty);
                xw.WriteAttribute("GKBChange", string.Empty);
            }
        }

        /// <summary>
        /// The total row uses the unfiltered period summary and a goalie-save summary of the whole
        /// list, and it also carries the Statistics official's name.
        /// </summary>
        private void writeGameSheetSummaryRowTotal(XmlWriter xw, Int32 sort)
        {
            writeGameSheetSummaryPeriodStats(xw, _Game.Statistics.PeriodSummaryStat());

            writeGameSheetSummaryGKSaves(xw, new GoalieSavesSummary(_GoalieSavesList));

            writeGameOffical(xw, GameEnums.OfficialType.Statistics);

            // Row 6 reads index 5 of the goalie change list; when the list has fewer than six
            // entries this gives null and the attributes are written empty.
            writeGameSheetSummaryGKChange(xw, _GoalieChangeList.ElementAtOrDefault(sort - 1));

        }

        /// <summary>
        /// Adds period statistics and goalie saves filtered by period type and row number, then one
        /// extra group of attributes that depends on the period type.
        /// </summary>
        private void writeGameSheetSummaryRowData(XmlWriter xw, GameEnums.PeriodType ptype, Int32 sort)
        {
            writeGameSheetSummaryPeriodStats(xw, _Game.Statistics.PeriodSummaryStat(ptype, sort));

            writeGameSheetSummaryGKSaves(xw, new GoalieSavesSummary(_GoalieSavesList, ptype, sort));
            if (ptype == GameEnums.PeriodType.Regular)
            {
                // Single needs exactly one goalie record whose Row equals the row number, and it
                // throws if there is none or more than one.
                GoalieRecordsRow gkdata = _GoalieRecordsList.Single(x => x.Row == sort);
                xw.WriteAttribute("GKAJerseyNumber", gkdata.TeamA.Jersey);
                xw.WriteAttribute("GKAMIP", gkdata.TeamA.MIP);
                xw.WriteAttribute("GKAGA", gkdata.TeamA.GA);
                xw.WriteAttribute("GKBJerseyNumber", gkdata.TeamB.Jersey);
                xw.WriteAttribute("GKBMIP", gkdata.TeamB.MIP);
                xw.WriteAttribute("GKBGA", gkdata.TeamB.GA);
            }
            else if (ptype == GameEnums.PeriodType.OT)
            {
                // The start of the game is the earliest period start time. If Periods is null, the
                // attribute is written empty. If periods exist but none has started, it is also empty.
                var start = _Game.Periods?.Where(x => x.Starttime.HasValue).OrderBy(x => x.Starttime).FirstOrDefault()?.Starttime;
                // The end of the game is the latest period end time, and it is looked up only once
                // the game status has reached Ended.
                var end = _Game.Status < GameEnums.GameStatus.Ended ? null : _Game.Periods.Where(x => x.Endtime.HasValue).OrderByDescending(x => x.Endtime).First().Endtime;
                xw.WriteAttribute("StartOfGame", start.HasValue ? new DateTime(start.Value.Ticks).ToRENTELIOTimeFormat() : string.Empty);
                xw.WriteAttribute("EndOfGame", end.HasValue ? new DateTime(end.Value.Ticks).ToRENTELIOTimeFormat() : string.Empty);
            }
            else if (ptype == GameEnums.PeriodType.GWS)
            {
                // The shootout row carries each team's timeout value, home first.
                xw.WriteAttribute("TimeoutA", getTimeout(true));
                xw.WriteAttribute("TimeoutB", getTimeout(false));
            }

            writeGameSheetSummaryGKChange(xw, _GoalieChangeList.ElementAtOrDefault(sort - 1));

        }

        /// <summary>
        /// Maps the row number to a period type, label and element name: rows 1 to 3 are regular
        /// periods in SummaryRow with labels "1" to "3", 4 is OT in SummaryRow2, 5 is GWS in
        /// SummaryRow3, and 6 is TOTAL in SummaryRow4.
        /// </summary>
        private void writeGameSheetSummaryRow(XmlWriter xw, Int32 sort)
        {
            GameEnums.PeriodType ptype;
            Boolean writedata = true;
            String periodlabel;

            if (sort == 6)
            {
                ptype = GameEnums.PeriodType.Regular;
                periodlabel = "TOTAL";
                xw.WriteStartElement("SummaryRow4");
            }
            else if (sort == 5)
            {
                ptype = GameEnums.PeriodType.GWS;
                periodlabel = "GWS";
                writedata = true;
                xw.WriteStartElement("SummaryRow3");
            }
            else if (sort == 4)
            {
                ptype = GameEnums.PeriodType.OT;
                periodlabel = "OT";
                xw.WriteStartElement("SummaryRow2");
                writedata = true;
            }
            else
            {
                ptype = GameEnums.PeriodType.Regular;
                periodlabel = sort.ToString();
                xw.WriteStartElement("SummaryRow");
                writedata = true;
            }

            xw.WriteAttribute("Sort", sort);
            xw.WriteAttribute("PeriodLabel", periodlabel);

            // A blank game sheet takes precedence, so every row gets empty attributes whatever its
            // number; otherwise row 6 goes to the total writer and the other rows go to the data
            // writer.
            if (_ReportType == ReportEnums.Game.GameSheetBlank)
            {
                writeSummaryBlank(xw);
            }
            else if (sort == 6)
            {
                writeGameSheetSummaryRowTotal(xw, sort);
            }
            else if (writedata)
            {
                writeGameSheetSummaryRowData(xw, ptype, sort);
            }

            xw.WriteEndElement();
        }

        private void writeGameSheetSummary(XmlWriter xw)
        {
            if (!_ReportIsGameSheet) return;

            xw.WriteStartElement("GameSheetSummary");
            // The six rows are always written in order from 1 to 6, and each row's number selects
            // the kind of row it is.
            for (Int32 row = 1; row <= 6; row++)
            {
                writeGameSheetSummaryRow(xw, row);
            }
            xw.WriteEndElement();

        }

        /// <summary>
        /// The attribute is named after the enum member; if no official of that type exists the
        /// value is empty, and two officials of the same type make SingleOrDefault throw.
        /// </summary>
        private void writeGameOffical(XmlWriter xw, GameEnums.OfficialType offtype)
        {
            Statistics.SingleGame.Game.Domain.GameOfficial gameOffical = _Game.GameOfficials.SingleOrDefault(x => x.Type == offtype);
            String value = String.Empty;
            if (gameOffical != null)
            {
                value = gameOffical.Name;
            }

            xw.WriteAttribute(offtype.ToString(), value);
        }

        /// <summary>
        /// Builds three fixed rows of officials; referees and linesmen are found by their position
        /// (1 or 2) and their role, and are written as "Lastname, Firstname".
        /// </summary>
        private void writeGameSheetGameOfficials(XmlWriter xw)
        {
            if (!_ReportIsGameSheet) return;

            xw.WriteStartElement("GameOfficials");

            Statistics.SingleGame.Game.Domain.Referee ref1 = _Game.Referees.SingleOrDefault(r => r.SortInGame == 1 && r.TypeInGame == RefereeEnums.Type.Referee);
            Statistics.SingleGame.Game.Domain.Referee ref2 = _Game.Referees.SingleOrDefault(r => r.SortInGame == 2 && r.TypeInGame == RefereeEnums.Type.Referee);

            xw.WriteStartElement("OfficialRow1");
            xw.WriteAttribute("Referee1", ref1 != null ? String.Format("{0}, {1}", ref1.Lastname, ref1.Firstname) : String.Empty);
            xw.WriteAttribute("Referee2", ref2 != null ? String.Format("{0}, {1}", ref2.Lastname, ref2.Firstname) : String.Empty);
            writeGameOffical(xw, GameEnums.OfficialType.Referees);
            writeGameOffical(xw, GameEnums.OfficialType.Commissioner);
            xw.WriteEndElement();

            xw.WriteStartElement("OfficialRow2");
            writeGameOffical(xw, GameEnums.OfficialType.GameObservers);
            writeGameOffical(xw, GameEnums.OfficialType.LinePersons);
            xw.WriteEndElement();

            Statistics.SingleGame.Game.Domain.Referee line1 = _Game.Referees.SingleOrDefault(r => r.SortInGame == 1 && r.TypeInGame == RefereeEnums.Type.Linesman);
            Statistics.SingleGame.Game.Domain.Referee line2 = _Game.Referees.SingleOrDefault(r => r.SortInGame == 2 && r.TypeInGame == RefereeEnums.Type.Linesman);

            xw.WriteStartElement("OfficialRow3");
            xw.WriteAttribute("Linesman1", line1 != null ? String.Format("{0}, {1}", line1.Lastname, line1.Firstname) : String.Empty);
            xw.WriteAttribute("Linesman2", line2 != null ? String.Format("{0}, {1}", line2.Lastname, line2.Firstname) : String.Empty);
            writeGameOffical(xw, GameEnums.OfficialType.EventStatisticsOperator);
            xw.WriteEndElement();

            xw.WriteEndElement();
        }

        /// <summary>
        /// Cuts a string into pieces of chunkSize characters, and only the last piece can be
        /// shorter: 400 characters with a size of 170 give pieces of 170, 170 and 60. An empty
        /// string gives no pieces.
        /// </summary>
        private List<String> SplitByLength(String str, int chunkSize)
        {
            List<String> strings = new List<String>();
            for (int i = 0; i < str.Length; i += chunkSize)
            {
                // Shrinking chunkSize keeps Substring inside the string; it only happens on the
                // last pass, so it does not affect the earlier pieces.
                if (i + chunkSize > str.Length) chunkSize = str.Length - i;
                strings.Add(str.Substring(i, chunkSize));
            }

            return strings;
        }

        /// <summary>
        /// Splits the notes on line breaks and trims each line, which also drops a trailing
        /// carriage return. It then wraps each line into 170-character rows and keeps the first 12
        /// rows.
        /// </summary>
        private List<String> getNotesPerRow()
        {
            if (_Game.Notes == null)
                return new List<String>();

            Int32 charLength = 170;
            Int32 maxRow = 12;
            String[] lines = _Game.Notes.Split('\n');

            List<String> lineList = lines.Select(s => s.Trim()).ToList();

            var rowList = new List<String>();

            foreach (var l in lineList)
            {
                // A line that is empty after trimming gives no pieces, so blank lines in the notes
                // do not become rows.
                List<String> chunks = SplitByLength(l, charLength);
                foreach (var c in chunks)
                {
                    rowList.Add(c);
                }
            }

            // The 12-row limit is applied after wrapping, so five lines of 400 characters make 15
            // rows and the last 3 are dropped.
            return rowList.Take(maxRow).ToList();
        }

        private void writeNotes(XmlWriter xw)
        {
            if (!_ReportIsGameSheet) return;

            xw.WriteStartElement("Notes");
            String gamenote = _Game.Notes;
            // An empty but non-null note still sets GameHasNotes to true, yet it gives no NotesRow
            // elements, because its single empty line is wrapped into nothing.
            Boolean gameHasNotes = gamenote != null;

            xw.WriteAttribute("GameHasNotes", gameHasNotes);

            if (gameHasNotes)
            {
                var noteRows = this.getNotesPerRow();
                for (var i = 0; i < noteRows.Count; i++)
                {
                    xw.WriteStartElement("NotesRow");
                    // Row numbers start at 1 and follow the order of the wrapped rows.
                    xw.WriteAttribute("Sort", i + 1);
                    xw.WriteAttribute("Data", noteRows.ElementAtOrDefault(i));
                    xw.WriteEndElement();
                }
            }

            xw.WriteEndElement();
        }
        #endregion
    }
}
