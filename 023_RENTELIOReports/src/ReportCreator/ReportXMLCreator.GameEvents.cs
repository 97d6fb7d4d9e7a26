/*
 * Turns a game's display event list into a "GameEvents" XML section, and defines the row and list
 * types for goalie records, per-period goalie saves, goalie changes and out-of-game players.
 * writeGameEvents walks the event list in order and numbers each event. It passes the last period
 * seen into writeCommonEvent, which writes a "GameEvent" element with shared attributes and then
 * hands off by event type to a writer that adds a child element. The saves summary adds up
 * per-period rows for each team and column, and keeps a total null when no period has a value.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Xml;
using DevExpress.XtraReports.UI;
using RENTELIO.Base.Enums;
using RENTELIO.Reports.Utility;
using RENTELIO.Statistics.SingleGame.Game.Display;
using RENTELIO.Statistics.SingleGame.Game.Domain;
using RENTELIO.Types.Extensions;

namespace RENTELIO.Reports.ReportCreator
{
    public partial class ReportXMLCreator
    {
        private void writePenaltyEvent(XmlWriter xw, DisplayEventPenalty penalty)
        {
            // When TeamIsHome has no value, nothing is written, so the surrounding GameEvent gets
            // no Penalty child.
            if (!penalty.TeamIsHome.HasValue)
                return;

            xw.WriteStartElement("Penalty");
            if (penalty != null)
            {
                xw.WriteAttribute("PenalizedPlayer", (penalty.PenalizedPlayer != null) ? penalty.PenalizedPlayer.Id.ToString() : string.Empty);
                xw.WriteAttribute("PIM", penalty.MinutesDisplay);
                // For a penalty minute flagged IsGM, Description repeats the severity text instead
                // of the offence text; without a minute record the offence text is used.
                var description = (penalty.Min != null && penalty.Min.Minute.IsGM) ? penalty.SeverityDisplay : penalty.OffenceDisplay;
                xw.WriteAttribute("Description", description);
                xw.WriteAttribute("Severity", penalty.SeverityDisplay);
                // Holds the serving player's Id only when there is both a minute record and a
                // serving player; otherwise it is empty.
                xw.WriteAttribute("ServedById", (penalty.Min != null) ? ((penalty.Min.ServedBy != null) ? penalty.Min.ServedBy.Id.ToString() : string.Empty) : string.Empty);
                xw.WriteAttribute("StartTime", penalty.StartTimeDisplay);
                xw.WriteAttribute("EndTime", penalty.EndTimeDisplay);
                xw.WriteAttribute("Coincidental", (penalty.Min != null) ? (penalty.Min.Coincidential ? "1" : "0") : "0"); // Optional coincidental penalty: 1 = Coincidental
            }
            else
            {
                // This branch writes each attribute as an empty string.
                xw.WriteAttribute("PenalizedPlayer", string.Empty);
                xw.WriteAttribute("PIM", string.Empty);
                xw.WriteAttribute("Description", string.Empty);
                xw.WriteAttribute("Severity", string.Empty);
                xw.WriteAttribute("ServedBy", string.Empty);
                xw.WriteAttribute("StartTime", string.Empty);
                xw.WriteAttribute("EndTime", string.Empty);
                xw.WriteAttribute("Coincidental", string.Empty);
            }
            xw.WriteEndElement();
        }

        private void writeMissedPenaltyShotEvent(XmlWriter xw, DisplayEventMissedPS ps)
        {
            // When TeamIsHome has no value, the event is skipped. Otherwise Shooter and Goalkeeper
            // must be set, since their Ids are read directly.
            if (!ps.TeamIsHome.HasValue)
                return;

            xw.WriteStartElement("PenaltyShot");
            // This writer only handles missed shots, so Scored is always false here.
            xw.WriteAttribute("Scored", false);
            xw.WriteAttribute("GameSituation", ps.GameSituationDisplay);
            xw.WriteAttribute("Shooter", ps.Shooter.Id);
            xw.WriteAttribute("OpponentGoalie", ps.Goalkeeper.Id);
            xw.WriteEndElement();
        }

        private void writeTimeOutEvent(XmlWriter xw, DisplayEventBase timeout)
        {
            // The Timeout child carries only the event's display time, which the parent GameEvent
            // also holds.
            xw.WriteStartElement("Timeout");
            xw.WriteAttribute("Time", timeout.TimeDisplay);
            xw.WriteEndElement();
        }

        private void writeCommonEvent(XmlWriter xw, DisplayEventBase ge, int sort, ref int lastPeriod)
        {
            // Events with no team are dropped before anything is written and do not update
            // lastPeriod. The caller has already advanced sort, so Sort values can have gaps: four
            // events with the second lacking a team give Sort 0, 2, 3.
            if (ge.Team == null)
                return;

            xw.WriteStartElement("GameEvent");
            xw.WriteAttribute("Id", ge.EventId);
            xw.WriteAttribute("Sort", sort);
            xw.WriteAttribute("Type", ge.Type.ToString());
            xw.WriteAttribute("TeamShortName", ge.TeamNameShort);
            xw.WriteAttribute("TeamId", ge.Team.Id);
            xw.WriteAttribute("Period", ge.PeriodNumber);
            xw.WriteAttribute("Time", ge.TimeDisplay);
            // DisplayPeriod is true only on the first written event of each new period number.
            // lastPeriod starts at 0 in writeGameEvents, so events in periods 1, 1, 2 give true,
            // false, true.
            if (lastPeriod != ge.PeriodNumber)
            {
                lastPeriod = ge.PeriodNumber;
                xw.WriteAttribute("DisplayPeriod", true);
            }
            else
            {
                xw.WriteAttribute("DisplayPeriod", false);
            }

            xw.WriteAttribute("UserId", 150000);
            // Every GameEvent attribute must be written before this switch, because the
            // type-specific writers open child elements and XmlWriter takes no attributes on an
            // element once its content has started. Event types not listed get no child element.
            switch (ge.Type)
            {
                case (DisplayEventType.GKIn):
                    writeGKChangedEvent(xw, ge);
                    break;
                case (DisplayEventType.GKOut):
                    writeGKChangedEvent(xw, ge);
                    break;
                case (DisplayEventType.Goal):
                    var dlg = (DisplayEventGoal)ge;
                    // The goal case writes its extra attributes before calling writeGoalEvent, for
                    // the same reason. The two goal counts are the values carried on the goal
                    // event.
                    xw.WriteAttribute("AllowingTeamShortname", ge.OpponentTeamNameShort);
                    xw.WriteAttribute("CurrentGoalsHome", dlg.GoalsHome);
                    xw.WriteAttribute("CurrentGoalsGuest", dlg.GoalsGuest);
                    writeGoalEvent(xw, dlg);
                    break;
                case (DisplayEventType.Penalty):
                    writePenaltyEvent(xw, ge as DisplayEventPenalty);
                    break;
                case (DisplayEventType.MissedPS):
                    writeMissedPenaltyShotEvent(xw, ge as DisplayEventMissedPS);
                    break;
                case (DisplayEventType.Timeout):
                    writeTimeOutEvent(xw, ge);
                    break;
            }
            xw.WriteEndElement();
        }

        private void writeGameEvents(XmlWriter xw)
        {
            // sort counts every listed event, including those that writeCommonEvent skips, so Sort
            // keeps the position each event had in DisplayList.
            int sort = 0;
            xw.WriteStartElement("GameEvents");

            var lastPeriod = 0;
            // Events are written in the order of _Game.DisplayList, which is also the order the
            // period-change check relies on.
            foreach (var ge in _Game.DisplayList)
            {
                writeCommonEvent(xw, ge, sort++, ref lastPeriod);
            }
            xw.WriteEndElement();
        }



        #region goalie records

        /// <summary>
        /// Holds one team's goalie line: jersey, MIP text and GA. The fields are nullable, so a
        /// side can be left empty.
        /// </summary>
        public class GoalieTeamRecordRow
        {
            public int? Jersey { get; set; }
            public string MIP { get; set; }
            public int? GA { get; set; }

            public GoalieTeamRecordRow()
            {
            }

            public GoalieTeamRecordRow(int jersey, string mip, int ga)
            {
                Jersey = jersey;
                MIP = mip;
                GA = ga;
            }
        }

        /// <summary>
        /// Pairs both teams' goalie lines under a row number.
        /// </summary>
        public class GoalieRecordsRow
        {
            public int Row { get; set; }
            public GoalieTeamRecordRow TeamA { get; set; }
            public GoalieTeamRecordRow TeamB { get; set; }

            public GoalieRecordsRow()
            {
            }

            /// <summary>
            /// This constructor always creates both sides, while the three-argument one stores the
            /// given objects as passed, which may be null.
            /// </summary>
            public GoalieRecordsRow(int row, int gkajersey, string gkamip, int gkaga, int gkbjersey, string gkbmip, int gkbga)
            {
                Row = row;
                TeamA = new GoalieTeamRecordRow();
                TeamB = new GoalieTeamRecordRow();
                TeamA.Jersey = gkajersey;
                TeamA.MIP = gkamip;
                TeamA.GA = gkaga;
                TeamB.Jersey = gkbjersey;
                TeamB.MIP = gkbmip;
                TeamB.GA = gkbga;
            }

            public GoalieRecordsRow(int row, GoalieTeamRecordRow teamA, GoalieTeamRecordRow teamB)
            {
                Row = row;
                TeamA = teamA;
                TeamB = teamB;
            }
        }

        public class GoalieRecordsList : List<GoalieRecordsRow>
        {
        }

        #endregion

        #region goalie Saves

        /// <summary>
        /// Holds one team's save counts in the GK1, GK2 and EG columns. A null means no value and
        /// is distinct from zero.
        /// </summary>
        public class GoalieTeamSavesRow
        {
            public int? GK1 { get; set; }
            public int? GK2 { get; set; }
            public int? EG { get; set; }

            public GoalieTeamSavesRow()
            {
            }
        }

        /// <summary>
        /// Holds one period's saves for both teams, which GoalieSavesSummary filters by the
        /// period's Number or Type.
        /// </summary>
        public class GoalieSavesRow
        {
            public Period Period { get; set; }
            public GoalieTeamSavesRow TeamA { get; set; }
            public GoalieTeamSavesRow TeamB { get; set; }

            public GoalieSavesRow()
            {
            }

            public GoalieSavesRow(Period period, GoalieTeamSavesRow teamA, GoalieTeamSavesRow teamB)
            {
                Period = period;
                TeamA = teamA;
                TeamB = teamB;
            }

            public GoalieSavesRow(Period period, int? gka1, int? gka2, int? ega, int? gkb1, int? gkb2, int? egb)
            {
                Period = period;
                TeamA = new GoalieTeamSavesRow();
                TeamB = new GoalieTeamSavesRow();
                TeamA.GK1 = gka1;
                TeamA.GK2 = gka2;
                TeamA.EG = ega;
                TeamB.GK1 = gkb1;
                TeamB.GK2 = gkb2;
                TeamB.EG = egb;
            }
        }

        public class GoalieSavesList : List<GoalieSavesRow>
        {
        }

        /// <summary>
        /// Holds the totals over GoalieSavesRow items for each team and column.
        /// </summary>
        public class GoalieSavesSummary
        {
            public GoalieTeamSavesRow TeamA { get; set; }
            public GoalieTeamSavesRow TeamB { get; set; }

            private int? getSum(IEnumerable<GoalieSavesRow> q, Func<GoalieSavesRow, int?> selector)
            {
                // Null values are filtered out and the rest summed. An empty result gives null
                // instead of 0: GK1 values 5, null, 3 give 8, while all-null values or an empty
                // list give null. Count and Sum each enumerate the filtered sequence, so selector
                // runs again for each item.
                q = q.Where(x => selector(x) != null);
                if (q.Count() > 0)
                    return q.Sum(selector);

                return null;
            }

            public GoalieSavesSummary(GoalieSavesList gsl)
            {
                TeamA = new GoalieTeamSavesRow();
                TeamB = new GoalieTeamSavesRow();
                // A null list leaves both teams with every field null.
                if (gsl == null) return;

                TeamA.GK1 = getSum(gsl, x => x.TeamA.GK1);
                TeamA.GK2 = getSum(gsl, x => x.TeamA.GK2);
                TeamA.EG = getSum(gsl, x => x.TeamA.EG);

                TeamB.GK1 = getSum(gsl, x => x.TeamB.GK1);
                TeamB.GK2 = getSum(gsl, x => x.TeamB.GK2);
                TeamB.EG = getSum(gsl, x => x.TeamB.EG);
            }

            public GoalieSavesSummary(GoalieSavesList gsl, GameEnums.PeriodType ptype, int sort)
            {
                TeamA = new GoalieTeamSavesRow();
                TeamB = new GoalieTeamSavesRow();

                if (gsl == null) return;

                IEnumerable<GoalieSavesRow> q;

                // For OT, only the period whose Number equals sort is summed, so each overtime
                // period gets its own totals. For any other type, all periods of that type are
                // summed together.
                if (ptype == GameEnums.PeriodType.OT)
                {
                    q = gsl.Where(x => x.Period.Number == sort);
                }
                else
                {
                    q = gsl.Where(x => x.Period.Type == ptype);
                }

                TeamA.GK1 = getSum(q, x => x.TeamA.GK1);
                TeamA.GK2 = getSum(q, x => x.TeamA.GK2);
                TeamA.EG = getSum(q, x => x.TeamA.EG);

                TeamB.GK1 = getSum(q, x => x.TeamB.GK1);
                TeamB.GK2 = getSum(q, x => x.TeamB.GK2);
                TeamB.EG = getSum(q, x => x.TeamB.EG);
            }

        }
        #endregion
        #region GoalieChanged
        /// <summary>
        /// Holds one goalie change line: TotalTime is the integer time next to its display string
        /// Time, along with the text shown for each team.
        /// </summary>
        public class GoalieChangeRow
        {
            public int TotalTime { get; set; }
            public string Time { get; set; }
            public string GKA { get; set; }
            public string GKB { get; set; }

            public GoalieChangeRow(int totaltime, string time, string gka, string gkb)
            {
                TotalTime = totaltime;
                Time = time;
                GKA = gka;
                GKB = gkb;
            }
        }

        public class GoalieChangeList : List<GoalieChangeRow>
        {
        }


        #endregion

        #region A4OutOfGame
        /// <summary>
        /// Holds one numbered out-of-game player line, with the IsGM and IsMP flags.
        /// </summary>
        public class A4OutOfGameRow
        {
            public int Row { get; set; }
            public string Playername { get; set; }
            public bool IsGM { get; set; }
            public bool IsMP { get; set; }



            public A4OutOfGameRow()
            {
            }

            public A4OutOfGameRow(int row, string playername, bool isGm, bool isMp)
            {
                Row = row;
                Playername = playername;
                IsGM = isGm;
                IsMP = isMp;
            }
        }

        public class A4OutOfGameList : List<A4OutOfGameRow>
        {
        }
        #endregion
    }
}
