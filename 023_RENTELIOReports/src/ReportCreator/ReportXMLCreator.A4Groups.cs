/*
 * Builds the A4 game-sheet part of the report XML from `_Game`, the report type and a list of
 * display events. `writeA4Group1` writes 22 rows. Each row holds a home and a guest player slot,
 * found by mapping the row index to a line and a position. Unless the report type is plain A4, the
 * row also carries the event at the same index. `writeA4Group2` puts events 22 and 23 into one
 * suffixed `A4Row1` element, then hands rows 2 to 6 to their own writers. Event writers are chosen
 * by `DisplayEventType`, and blank attributes stand in for missing events. Period and total
 * figures come from `_Game.Statistics`.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using RENTELIO.Base.Enums;
using RENTELIO.Types.Enums;
using RENTELIO.Types.Extensions;
using RENTELIO.Statistics.SingleGame.Game.Domain;
using RENTELIO.Statistics.SingleGame.Game.Display;
using RENTELIO.Statistics.SingleGame.Game.Statistics;
using Player = RENTELIO.Statistics.SingleGame.Game.Domain.Player;
using Team = RENTELIO.Statistics.SingleGame.Game.Domain.Team;

namespace RENTELIO.Reports.ReportCreator
{
    public partial class ReportXMLCreator
    {
        #region A4 Page
        #region Penalties
        /// <summary>
        /// Writes Penalty Informations for Penalty - A4 Table
        /// </summary>
        /// <param name="xw"></param>
        /// <param name="gein"></param>
        /// <param name="attrsuffix"></param>
        private void writeA4Penalty(XmlWriter xw, DisplayEventBase gein, string attrsuffix = "")
        {
            // Events not tied to a team write nothing at all. The cast below assumes a penalty
            // event, which the callers ensure by switching on `Type` first.
            if (!gein.TeamIsHome.HasValue) return;
            DisplayEventPenalty pen = (DisplayEventPenalty)gein;

            xw.WriteAttribute(string.Format("Time{0}",attrsuffix), pen.TimeDisplay);
            xw.WriteAttribute(string.Format("EventTeam{0}", attrsuffix), this.getTeamLabel(pen));
            // A team penalty has no penalized player, so the jersey is left empty. Otherwise
            // `PenalizedPlayer` is dereferenced.
            xw.WriteAttribute(string.Format("EventJerseyNo{0}", attrsuffix), pen.IsTeamPenalty ? string.Empty : pen.PenalizedPlayer.Jerseynumber.ToString());
            xw.WriteAttribute(string.Format("PIM{0}", attrsuffix), pen.MinutesDisplay);
            xw.WriteAttribute(string.Format("IsTeamPenalty{0}", attrsuffix), pen.IsTeamPenalty);
            string offence = string.Empty;
            // The offence text is the minute type name only when a `Min` is attached and its
            // `Minute` is flagged `IsGM`. In every other case the offence name is used.
            if (pen.Min != null)
            {
                if (pen.Min.Minute.IsGM)
                {
                    offence = pen.Min.Minute.MinuteType.ToString();
                }
                else
                {
                    offence = pen.Offence.OffenceName;
                }
            }
            else
            {
                offence = pen.Offence.OffenceName;
            }
            xw.WriteAttribute(string.Format("Offence{0}", attrsuffix), offence);
            // A penalty has no value for `Assist` or `Result`, so both are written empty.
            xw.WriteAttribute(string.Format("Assist{0}", attrsuffix), string.Empty);
            xw.WriteAttribute(string.Format("Result{0}", attrsuffix), string.Empty);
        }
        #endregion

        #region Append Event
        /// <summary>
        /// Dispatches one event to its writer by type, with no attribute suffix. A null event, or a
        /// type outside the four cases, writes nothing, so the row gets no event attributes.
        /// </summary>
        private void writeA4Event(XmlWriter xw, DisplayEventBase gameevent)
        {
            if (gameevent == null) return;
            switch(gameevent.Type)
            {
                case DisplayEventType.Goal:
                    this.writeA4Goal(xw, gameevent);
                    break;
                case DisplayEventType.Penalty:
                    this.writeA4Penalty(xw, gameevent);
                    break;
                case DisplayEventType.MissedPS:
                    this.writeA4MissedPenaltyShot(xw, gameevent);
                    break;
                case DisplayEventType.Timeout:
                    this.writeA4TimeOut(xw, gameevent);
                    break;
            }
        }
        #endregion

        #region Player Column
        /// <summary>
        /// Returns the Line for the index of the table
        /// </summary>
        /// <param name="index">index of the Table in the range from 0 to 22</param>
        /// <returns>Line</returns>
        private PlayerEnums.Line a4IndexToLine(int index)
        {
            // Rows 0 and 1 are goalkeepers, and each later block of five rows is one line. For
            // example, rows 2–6 give line value 1, rows 7–11 give 2, rows 17–21 give 4, and row 22
            // gives 5.
            if (index < 0 || index > 22)
            {
                throw new ArgumentException("Index");
            }
            if (index < 2)
            {
                return PlayerEnums.Line.GK;
            }
            return (PlayerEnums.Line)((index - 2) / 5 + 1);
        }

        /// <summary>
        /// Returns the Position for the index of the table
        /// </summary>
        /// <param name="index">index of the Table in the range from 0 to 22</param>
        /// <returns>Position</returns>
        private PlayerEnums.Position a4IndexToPosition(int index)
        {
            if (index < 0 || index > 22)
            {
                throw new ArgumentException("Index");
            }
            if (index < 2)
            {   
                return PlayerEnums.Position.GK;
            }
            // Within each block of five, the position cycles through values 1 to 5. For example,
            // index 9 gives (7 % 5) + 1 = 3.
            return (PlayerEnums.Position)((index - 2) % 5 + 1);
        }

        /// <summary>
        /// Writes the Tables players for Group 1
        /// </summary>
        /// <param name="xw"></param>
        /// <param name="gameevents"></param>
        private void writeA4Group1(XmlWriter xw, List<DisplayEventBase> gameevents)
        {
            xw.WriteStartElement("A4Group1");
            int maxrows = 22;
            // Only players with both `Line` and `Position` set can fill a slot. Sorting by line
            // and then jersey number makes the `ElementAtOrDefault` picks below follow jersey
            // order.
            var homeplayers = this._Game.HomeTeam.Players.Where(x => x.Position.HasValue && x.Line.HasValue).OrderBy(x => x.Line.Value).ThenBy(x => x.Jerseynumber);
            var guestplayers = this._Game.GuestTeam.Players.Where(x => x.Position.HasValue && x.Line.HasValue).OrderBy(x => x.Line.Value).ThenBy(x => x.Jerseynumber);

            // The loop covers indices 0–21 only, so index 22 of `a4IndexToLine` is never reached
            // here. Events 22 and 23 are written by `writeA4Group2` instead.
            for (int i = 0; i < maxrows; i++)
            {
                xw.WriteStartElement("A4Row");
                xw.WriteAttribute("Sort", i + 1);
                PlayerEnums.Line line = this.a4IndexToLine(i);
                if (line == PlayerEnums.Line.GK || line == PlayerEnums.Line.Extra)
                {
                    // GK and Extra slots are filled by order within the line, not by position. For
                    // goalkeepers the row index itself (0 or 1) is the offset. For Extra it is the
                    // offset within the five-row block, e.g. i = 13 gives 11 % 5 = 1, the second
                    // player.
                    var pos = line == PlayerEnums.Line.GK ? i : (i - 2) % 5;
                    this.writeA4Row(xw, line, homeplayers.Where(x => x.Line == line).ElementAtOrDefault(pos), guestplayers.Where(x => x.Line == line).ElementAtOrDefault(pos));
                }
                else
                {
                    var position = this.a4IndexToPosition(i);
                    // A slot with no match gives null and is written blank. Two players of one
                    // team sharing a line and position make `SingleOrDefault` throw, so that pair
                    // must be unique per team.
                    this.writeA4Row(xw, line, homeplayers.SingleOrDefault(x => x.Line == line && x.Position == position), guestplayers.SingleOrDefault(x => x.Line == line && x.Position == position));
                }
                // On the plain A4 report type, the rows carry no event attributes at all, not even
                // blanks. Otherwise event i is attached to player row i.
                if (this._ReportType != ReportEnums.Game.A4)
                {
                    this.writeA4Event(xw, gameevents.ElementAtOrDefault(i));
                }
                xw.WriteEndElement();
            }
            xw.WriteEndElement();
        }

        /// <summary>
        /// Attribute names are prefixed "H" for home or "G" for guest. The line label is written
        /// even for an empty slot.
        /// </summary>
        private void writeA4Player(XmlWriter xw, PlayerEnums.Line line, Player plr, bool home)
        {
            string prefix = home ? "H" : "G";
            xw.WriteAttribute(string.Format("{0}Line", prefix), this.lineToString(line));
            if (plr != null)
            {
                string jerseyno = plr.Jerseynumber.ToString();
                if (plr.Starting)
                {
                    // Starting players get a leading asterisk, e.g. 17 becomes "*17".
                    jerseyno = string.Format("*{0}", jerseyno);
                }
                xw.WriteAttribute(string.Format("{0}JerseyNo", prefix), jerseyno);
                xw.WriteAttribute(string.Format("{0}PlayerName", prefix), string.Format("{0}, {1}", plr.Lastname, plr.Firstname));
                // `YearOfBirth` is written only for a filled slot. The empty branch below has no
                // such attribute.
                xw.WriteAttribute(string.Format("{0}YearOfBirth", prefix), string.Format("{0}", plr.Birthdate.Year.ToString()));
                string bpc = string.Empty;
                // Captain gives "C" and assistant gives "A". `Trim` drops the trailing space, and
                // any other captain value leaves the field empty.
                if (plr.Captain.HasValue && plr.Captain.Value == PlayerEnums.CaptainType.Captain)
                {
                    bpc += "C ";
                }
                if (plr.Captain.HasValue && plr.Captain.Value == PlayerEnums.CaptainType.Assistant)
                {
                    bpc += "A ";
                }
                xw.WriteAttribute(string.Format("{0}BPC", prefix), bpc.Trim());
                // `writeA4Group1` passes only players filtered to have a `Position`, so `Value` is
                // present on that path.
                xw.WriteAttribute(string.Format("{0}Position", prefix), plr.Position.Value.ToString());
            }
            else
            {
                xw.WriteAttribute(string.Format("{0}JerseyNo", prefix), string.Empty);
                xw.WriteAttribute(string.Format("{0}PlayerName", prefix), string.Empty);
                xw.WriteAttribute(string.Format("{0}BPC", prefix), string.Empty);
                xw.WriteAttribute(string.Format("{0}Position", prefix), string.Empty);
            }
        }

        /// <summary>
        /// Writes every event column as an empty string. The prefix and suffix let the same blank
        /// set match suffixed names such as `Time1`. Penalty rows also carry `IsTeamPenalty`, which
        /// this set lacks.
        /// </summary>
        private void WriteA4NoAction(XmlWriter xw, string attrprefix = "", string attrsuffix = "")
        {
            xw.WriteAttribute(string.Format("{0}Time{1}", attrprefix,attrsuffix), string.Empty);
            xw.WriteAttribute(string.Format("{0}EventTeam{1}", attrprefix, attrsuffix), string.Empty);
            xw.WriteAttribute(string.Format("{0}EventJerseyNo{1}", attrprefix, attrsuffix), string.Empty);
            xw.WriteAttribute(string.Format("{0}Assist{1}", attrprefix, attrsuffix), string.Empty);
            xw.WriteAttribute(string.Format("{0}Result{1}", attrprefix, attrsuffix), string.Empty);
            xw.WriteAttribute(string.Format("{0}PIM{1}", attrprefix, attrsuffix), string.Empty);
            xw.WriteAttribute(string.Format("{0}Offence{1}", attrprefix, attrsuffix), string.Empty);
        }

        private void writeA4Row(XmlWriter xw, PlayerEnums.Line line, Player hplr, Player gplr)
        {
            this.writeA4Player(xw, line, hplr, true);
            this.writeA4Player(xw, line, gplr, false);
        }
        #endregion

        #region A4 to Left
        /// <summary>
        /// Writes the Events for A4 Group 2
        /// </summary>
        /// <param name="xw"></param>
        /// <param name="gameevents"></param>
        private void writeA4Group2(XmlWriter xw, List<DisplayEventBase> gameevents)
        {
            // Events at indices 22 and 23 share one `A4Row1` element. They are told apart by the
            // suffixes "1" and "2" (i − 21), e.g. `Time1` and `Time2`.
            xw.WriteStartElement("A4Group2");
            xw.WriteStartElement("A4Row1");
            for (int i = 22; i <= 23; i++)
            {
                // An empty list or the plain A4 type gives blanks for both slots. A non-null event
                // of a type outside the four cases writes nothing.
                if (gameevents.Count() > 0 && this._ReportType != ReportEnums.Game.A4)
                {
                    if (gameevents.ElementAtOrDefault(i) != null)
                    {
                        switch (gameevents.ElementAtOrDefault(i).Type)
                        {
                            case DisplayEventType.Goal:
                                this.writeA4Goal(xw, gameevents.ElementAtOrDefault(i), (i - 21).ToString());
                                break;
                            case DisplayEventType.Penalty:
                                this.writeA4Penalty(xw, gameevents.ElementAtOrDefault(i), (i - 21).ToString());
                                break;
                            case DisplayEventType.MissedPS:
                                this.writeA4MissedPenaltyShot(xw, gameevents.ElementAtOrDefault(i), (i - 21).ToString());
                                break;
                            case DisplayEventType.Timeout:
                                this.writeA4TimeOut(xw, gameevents.ElementAtOrDefault(i), (i - 21).ToString());
                                break;
                        }
                    }
                    else
                    {
                        // `noaction` is true here, so `writeA4Row1` always writes the blank set.
                        this.writeA4Row1(xw, (i - 21).ToString(), true);
                    }
                }
                else
                {
                    this.writeA4Row1(xw, (i - 21).ToString(), true);
                }
            }
            xw.WriteEndElement();
            this.writeA4Row2(xw, gameevents);
            this.writeA4Row3(xw, gameevents);
            this.writeA4Row4(xw, gameevents);
            this.writeA4Row5(xw, gameevents);
            this.writeA4Row6(xw, gameevents);
            xw.WriteEndElement();
        }

        #region A4 Row 1
        /// <summary>
        /// Writes blanks when `noaction` is set or the report type is A4. Otherwise it writes
        /// nothing.
        /// </summary>
        private void writeA4Row1(XmlWriter xw, string attrsuffix, bool noaction)
        {
            if (noaction || _ReportType == ReportEnums.Game.A4)
            {
                this.WriteA4NoAction(xw, "", attrsuffix);
            }
        }
        #endregion
        #region A4 Row 2
        /// <summary>
        /// Picks the team official with the given in-game type. When several share that type, the
        /// first by last name and then first name wins. A null team or officials list gives null.
        /// </summary>
        private TeamOfficial getOfficial(Team team, TeamEnums.OfficialType type)
        {
            if (team == null || team.Officials == null) return null;
            return team.Officials.Where(x => x.TypeInGame.HasValue && x.TypeInGame.Value == type)
                .OrderBy(x => x.Lastname).ThenBy(x => x.Firstname)
                .FirstOrDefault();
        }
        /// <summary>
        /// A missing official becomes an empty string, formatted otherwise as "Last, First".
        /// </summary>
        private string getOfficialName(Team team, TeamEnums.OfficialType type)
        {
            TeamOfficial off = this.getOfficial(team, type);
            if (off != null)
            {
                return string.Format("{0}, {1}", off.Lastname, off.Firstname);
            }
            else
            {
                return string.Empty;
            }
        }
        /// <summary>
        /// A missing official gives null rather than an id.
        /// </summary>
        private int? getOfficialId(Team team, TeamEnums.OfficialType type)
        {
            TeamOfficial off = this.getOfficial(team, type);
            if (off != null)
            {
                return off.Id;
            }
            else
            {
                return null;
            }
        }
        #endregion
        #region A4 Row 3
        /// <summary>
        /// Regular periods are labelled "P" plus their number, e.g. "P2". Other types use their
        /// enum name. The label forms attribute names such as `GoalsHP2`.
        /// </summary>
        private string getPeriodShortLabel(GameEnums.PeriodType type, int periodnumber)
        {
            switch(type)
            {
                case GameEnums.PeriodType.Regular:
                    return string.Format("P{0}", (periodnumber));
                default:
                    return type.ToString();
            }
        }

        private string getPeriodShortLabel(Period p)
        {
            return this.getPeriodShortLabel(p.Type, p.Number);
        }

        private string getPeriodGoals(Period p, GameEnums.HomeGuest teamtype)
        {
            PeriodStat stat = null;
            // Period statistics are looked up by the period's `Number`. A null entry or a null
            // side gives an empty string instead of a count.
            stat = stat = this._Game.Statistics.PeriodStat[p.Number];
            if (stat == null) return string.Empty;
            if (teamtype == GameEnums.HomeGuest.Home)
            {
                if (stat.Home != null) return stat.Home.GoalFor.ToString();
            }
            else
            {
                if (stat.Guest != null) return stat.Guest.GoalFor.ToString();
            }
            return string.Empty;
        }

        private string getPeriodShots(Period p, GameEnums.HomeGuest teamtype)
        {
            PeriodStat stat = null;
            // Same lookup as `getPeriodGoals`, but returns shots on goal.
            stat = stat = this._Game.Statistics.PeriodStat[p.Number];
            if (stat == null) return string.Empty;
            if (teamtype == GameEnums.HomeGuest.Home)
            {
                if (stat.Home != null) return stat.Home.ShotsOnGoal.ToString();
            }
            else
            {
                if (stat.Guest != null) return stat.Guest.ShotsOnGoal.ToString();
            }
            return string.Empty;
        }
        #endregion
        #region A4 Row 4
        /// <summary>
        /// Whole-game totals come from `HomeStat` and `GuestStat`. On the plain A4 type the same
        /// four attributes are written empty, leaving a blank form.
        /// </summary>
        private void writeA4TotalStats(XmlWriter xw)
        {
            if (_ReportType != ReportEnums.Game.A4)
            {
                xw.WriteAttribute("GoalsHT", this._Game.Statistics.HomeStat.GoalFor);
                xw.WriteAttribute("ShotsHT", this._Game.Statistics.HomeStat.ShotsOnGoal);
                xw.WriteAttribute("GoalsGT", this._Game.Statistics.GuestStat.GoalFor);
                xw.WriteAttribute("ShotsGT", this._Game.Statistics.GuestStat.ShotsOnGoal);
            }
            else
            {
                xw.WriteAttribute("GoalsHT", string.Empty);
                xw.WriteAttribute("ShotsHT", string.Empty);
                xw.WriteAttribute("GoalsGT", string.Empty);
                xw.WriteAttribute("ShotsGT", string.Empty);
            }
        }
        /// <summary>
        /// Writes the same four attribute names as `writeA4PeriodStats`, all empty. For example,
        /// period type Regular, number 1 gives `GoalsHP1`, `ShotsHP1`, `GoalsGP1` and `ShotsGP1`.
        /// </summary>
        private void writeA4BlankPeriodStats(XmlWriter xw, GameEnums.PeriodType ptype, int periodnumber)
        {
            string attr = string.Format("Goals{0}{1}", "H", this.getPeriodShortLabel(ptype, periodnumber));
            xw.WriteAttribute(attr, string.Empty);
            attr = string.Format("Shots{0}{1}", "H", this.getPeriodShortLabel(ptype, periodnumber));
            xw.WriteAttribute(attr, string.Empty);
            attr = string.Format("Goals{0}{1}", "G", this.getPeriodShortLabel(ptype, periodnumber));
            xw.WriteAttribute(attr, string.Empty);
            attr = string.Format("Shots{0}{1}", "G", this.getPeriodShortLabel(ptype, periodnumber));
            xw.WriteAttribute(attr, string.Empty);
        }
        private void writeA4PeriodStats(XmlWriter xw, Period p)
        {
            // A null period or the plain A4 type writes nothing at all, unlike the blank variant
            // above.
            if (p == null || _ReportType == ReportEnums.Game.A4) return;
            string attr = string.Format("Goals{0}{1}", "H", this.getPeriodShortLabel(p));
            xw.WriteAttribute(attr, this.getPeriodGoals(p, GameEnums.HomeGuest.Home));
            attr = string.Format("Shots{0}{1}", "H", this.getPeriodShortLabel(p));
            xw.WriteAttribute(attr, this.getPeriodShots(p, GameEnums.HomeGuest.Home));
            attr = string.Format("Goals{0}{1}", "G", this.getPeriodShortLabel(p));
            xw.WriteAttribute(attr, this.getPeriodGoals(p, GameEnums.HomeGuest.Guest));
            attr = string.Format("Shots{0}{1}", "G", this.getPeriodShortLabel(p));
            xw.WriteAttribute(attr, this.getPeriodShots(p, GameEnums.HomeGuest.Guest));
        }
        #endregion
        /// <summary>
        /// Writes the event at zero-based index `row` without a suffix. An empty list, a missing
        /// event or the plain A4 type give the blank set, so this path always emits event columns.
        /// The exception is a non-null event of a type outside the four cases, which writes
        /// nothing.
        /// </summary>
        private void writeA4ActionAtRow(XmlWriter xw, int row, List<DisplayEventBase> gameevents)
        {
            if (gameevents.Count() > 0 && this._ReportType != ReportEnums.Game.A4)
            {
                if (gameevents.ElementAtOrDefault(row) != null)
                {
                    switch (gameevents.ElementAtOrDefault(row).Type)
                    {
                        case DisplayEventType.Goal:
                            this.writeA4Goal(xw, gameevents.ElementAtOrDefault(row));
                            break;
                        case DisplayEventType.Penalty:
                            this.writeA4Penalty(xw, gameevents.ElementAtOrDefault(row));
                            break;
                        case DisplayEventType.MissedPS:
                            this.writeA4MissedPenaltyShot(xw, gameevents.ElementAtOrDefault(row));
                            break;
                        case DisplayEventType.Timeout:
                            this.writeA4TimeOut(xw, gameevents.ElementAtOrDefault(row));
                            break;
                    }
                }
                else
                {
                    this.WriteA4NoAction(xw);
                }
            }
            else
            {
                this.WriteA4NoAction(xw);
            }
        }
        #region A4 Row 5
        #endregion
        #region A4 Row 6
        #endregion
        #endregion
        #endregion
    }
}
