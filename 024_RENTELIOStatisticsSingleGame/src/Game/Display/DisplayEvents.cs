/*
 * Builds the display timeline of one game from its domain events. DisplayEventBase carries each
 * row's period, times, team and creation stamp. It gives null-safe team texts and empty defaults
 * for the per-type display fields. It also supplies four sort keys: period, time in period,
 * creation time of day (or MainSort when there is no stamp), then SortHelperMinutes.
 * DisplayEventList.Construct collects rows from the home team, the guest team and the game, and
 * adds a closing game-time row when needed. It then writes running scores into goal rows and
 * returns the rows in timeline order with MainSort and SecondarySort filled in.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RENTELIO.Base.Enums;
using RENTELIO.Base.Extensions;
using RENTELIO.Statistics.SingleGame.Common.Domain;
using RENTELIO.Statistics.SingleGame.Game.Domain;
using RENTELIO.Statistics.SingleGame.Game.Domain.Events;

namespace RENTELIO.Statistics.SingleGame.Game.Display
{
    public abstract class DisplayEventBase : SortableObject
    {
        public abstract DisplayEventType Type { get; }

        internal Domain.Game Game { get; private set; }

        public int EventId { get; private set; }
        public int PeriodNumber { get; private set; }
        public int TimeInPeriod { get; private set; }
        public int TotalTime { get; private set; }
        /// <summary>
        /// MainSort and SecondarySort are assigned in DisplayEventList.Construct; MainSort feeds
        /// ThirdSort for rows without a creation stamp.
        /// </summary>
        internal int MainSort { get; set; }
        internal int SecondarySort { get; set; }
        public Team Team { get; private set; }
        /// <summary>
        /// Zero when the row has no team, 1 for the home team and 2 for the guest team, so
        /// team-less rows order first on this key.
        /// </summary>
        internal int TeamSort
        {
            get
            {
                if (this.Team != null)
                    return this.Team.IsHome ? 1 : 2;

                return 0;
            }
        }
        /// <summary>
        /// Three-state: null for team-less rows such as game-time rows, otherwise whether the team
        /// is home. Construct filters on it with == true and == false, so team-less rows count for
        /// neither side.
        /// </summary>
        public bool? TeamIsHome
        {
            get
            {
                if (this.Team != null)
                    return this.Team.IsHome;

                return null;
            }
        }

        #region Sort Overrides

        public override int FirstSort
        {
            get
            {
                return this.PeriodNumber;
            }
        }

        public override int SecondSort
        {
            get
            {
                return this.TimeInPeriod;
            }
        }

        /// <summary>
        /// Uses the creation time's seconds since midnight when a stamp exists, e.g. 14:30:05 gives
        /// 52205; otherwise it falls back to MainSort. The date part is ignored, so stamps on
        /// different days compare by clock time only.
        /// </summary>
        public override int ThirdSort
        {
            get
            {
                if (this.CreatedAt == null)
                    return this.MainSort;

                return (int)this.CreatedAt.Value.TimeOfDay.TotalSeconds;
            }
        }

        public override int LastSort
        {
            get
            {
                return this.SortHelperMinutes;
            }
        }

        /// <summary>
        /// Serves as LastSort, as the final key of Construct's ordering and as SecondarySort for
        /// penalty rows grouped under one MainSort.
        /// </summary>
        internal int SortHelperMinutes { get; set; }

        #endregion Sort Overrides

        public DateTime? CreatedAt { get; set; }

        #region Constructors

        /// <summary>
        /// The row keeps the game so PeriodName can look up period names; Team stays null through
        /// this constructor.
        /// </summary>
        public DisplayEventBase(Domain.Game game, int eventid, int periodnumber, int totaltime, int timeinperiod, DateTime? createdAt)
        {
            this.Game = game;
            this.EventId = eventid;
            this.PeriodNumber = periodnumber;
            this.TotalTime = totaltime;
            this.TimeInPeriod = timeinperiod;
            this.CreatedAt = createdAt;
        }

        /// <summary>
        /// Takes the game from the team, so team must not be null here.
        /// </summary>
        public DisplayEventBase(Team team, int eventid, int periodnumber, int totaltime, int timeinperiod, DateTime? createdAt)
            : this(team.Game, eventid, periodnumber, totaltime, timeinperiod, createdAt)
        {
            this.Team = team;
        }

        /// <summary>
        /// Builds a team-less row that copies position and creation time from a domain event.
        /// </summary>
        public DisplayEventBase(Domain.Events.EventBase eventbase)
            : this(eventbase.Game, eventbase.EventId, eventbase.PeriodNumber, eventbase.TotalTime, eventbase.TimeInPeriod, eventbase.CreatedAt)
        {
        }

        /// <summary>
        /// Copies the domain event's position and creation time but attaches the given team rather
        /// than reading one from the event.
        /// </summary>
        public DisplayEventBase(Team team, Domain.Events.EventBase eventbase)
            : this(team, eventbase.EventId, eventbase.PeriodNumber, eventbase.TotalTime, eventbase.TimeInPeriod, eventbase.CreatedAt)
        {
        }

        #endregion Constructors

        #region Data Properties

        /// <summary>
        /// Goals in the IceEmpty situation show no time; every other row shows its time in period
        /// in the RENTELIO game-time format. TimeDisplay below applies the same rule to total time.
        /// </summary>
        public string TimeInPeriodDisplay
        {
            get
            {
                if (this is DisplayEventGoal && ((DisplayEventGoal)this).GameSituation == GameEnums.GameSituation.IceEmpty)
                    return string.Empty;

                return this.TimeInPeriod.ToRENTELIOGameTimeFormat();
            }
        }

        public string TimeDisplay
        {
            get
            {
                if (this is DisplayEventGoal && ((DisplayEventGoal)this).GameSituation == GameEnums.GameSituation.IceEmpty)
                    return string.Empty;

                return this.TotalTime.ToRENTELIOGameTimeFormat();
            }
        }

        public string PeriodName
        {
            get
            {
                // Resolves the name by period number through the game's period helper, so it needs
                // the game set by the constructor.
                return this.Game.Helper.Period.GetPeriod(this.PeriodNumber).Name;
            }
        }

        #region Team

        public string TeamNameShort
        {
            get
            {
                if (this.Team == null)
                    return string.Empty;

                return this.Team.Shortname;
            }
        }

        public string TeamNameLong
        {
            get
            {
                if (this.Team == null)
                    return string.Empty;

                return this.Team.Name;
            }
        }

        /// <summary>
        /// Uses the team's Opponent; empty for team-less rows.
        /// </summary>
        public string OpponentTeamNameShort
        {
            get
            {
                if (this.Team != null)
                    return this.Team.Opponent.Shortname;

                return string.Empty;
            }
        }

        public string OpponentTeamNameLong
        {
            get
            {
                if (this.Team != null)
                    return this.Team.Opponent.Name;

                return string.Empty;
            }
        }

        #endregion Team

        public string EventName { get; set; }

        #endregion Data Properties

        #region Display Properties

        /// <summary>
        /// Subclasses override only the fields that apply to their type; the rest stay empty, or
        /// null for the player number, on every row type.
        /// </summary>
        public virtual string GoalScoredByDisplay { get { return string.Empty; } }
        public virtual string Assistant1Display { get { return string.Empty; } }
        public virtual string Assistant2Display { get { return string.Empty; } }
        public virtual string GameSituationDisplay { get { return string.Empty; } }
        public virtual string PositivePartDisplay { get { return string.Empty; } }
        public virtual string NegativePartDisplay { get { return string.Empty; } }
        public virtual int? PlayerNumberDisplay { get { return null; } }
        public virtual string MinutesDisplay { get { return string.Empty; } }
        public virtual string OffenceDisplay { get { return string.Empty; } }
        public virtual string StartTimeDisplay { get { return string.Empty; } }
        public virtual string EndTimeDisplay { get { return string.Empty; } }
        public virtual string SetOffDisplay { get { return string.Empty; } }

        #endregion
    }

    public class DisplayEventGameTime : DisplayEventBase
    {
        public override DisplayEventType Type
        {
            get
            {
                return DisplayEventType.GameTime;
            }
        }

        /// <summary>
        /// Team-less row marking the game time; its name is the description of the GameTime type.
        /// </summary>
        public DisplayEventGameTime(Domain.Events.GameTime gt) : base(gt)
        {
            this.EventName = (DisplayEventType.GameTime).ToEnumDescription();
        }
    }

    public class DisplayEventTimeout : DisplayEventBase
    {
        public override DisplayEventType Type
        {
            get
            {
                return DisplayEventType.Timeout;
            }
        }

        /// <summary>
        /// Attached to the timeout's own team.
        /// </summary>
        public DisplayEventTimeout(Domain.Events.Timeout to) : base(to.Team, to)
        {
            this.EventName = (DisplayEventType.Timeout).ToEnumDescription();
        }
    }

    public class DisplayEventGameBreak : DisplayEventBase
    {
        public override DisplayEventType Type
        {
            get
            {
                return DisplayEventType.GameBreak;
            }
        }

        /// <summary>
        /// When play resumes; ResumeAtDisplay is empty while this is null.
        /// </summary>
        public DateTime? ResumeAt { get; set; }

        public string ResumeAtDisplay
        {
            get
            {
                if (this.ResumeAt == null)
                    return string.Empty;

                return this.ResumeAt.ToRENTELIODateTimeFormat();
            }
        }

        public DisplayEventGameBreak(Domain.Events.GameBreakEvent pb) : base(pb)
        {
            // The name comes from the game setup's break with the event's GameBreakId; Single
            // throws when no break, or more than one break, has that id.
            this.EventName = this.Game.Setup.GameBreaks.Single(x => x.Id == pb.GameBreakId).Name;
            this.ResumeAt = pb.ResumeAt;
        }

        /// <summary>
        /// Same as the constructor above, but the row is attached to the given team.
        /// </summary>
        public DisplayEventGameBreak(Domain.Events.GameBreakEvent pb, Team team) : base(team, pb)
        {
            this.EventName = this.Game.Setup.GameBreaks.Single(x => x.Id == pb.GameBreakId).Name;
            this.ResumeAt = pb.ResumeAt;
        }
    }

    public class DisplayEventList : List<DisplayEventBase>
    {
        /// <summary>
        /// Private, so new empty lists are made only inside this class; the internal constructor
        /// copies an already ordered sequence.
        /// </summary>
        private DisplayEventList()
        {
        }

        internal DisplayEventList(IOrderedEnumerable<DisplayEventBase> other)
                    : base(other)
        {
        }

        internal static DisplayEventList Construct(Domain.Game game)
        {
            var list = new DisplayEventList();

            // Home rows, then guest rows, then game-level rows are appended, and every later step
            // reads the complete list.
            game.HomeTeam.CreateDisplayEvents(list);
            game.GuestTeam.CreateDisplayEvents(list);
            game.CreateDisplayEvents(list);

            // Adds the game-time row only if no collected row sits at or after the game's total
            // time, e.g. game time 3600 with a last row at 3540 gets an extra row.
            if (game.GameTime != null && !list.Any(x => x.TotalTime >= game.GameTime.TotalTime))
                list.Add(new DisplayEventGameTime(game.GameTime));


            // Final goal totals per side; team-less rows count for neither.
            var goalhome = list.Where(x => x.Type == DisplayEventType.Goal && x.TeamIsHome == true).Count();
            var goalguest = list.Where(x => x.Type == DisplayEventType.Goal && x.TeamIsHome == false).Count();
            // he and ge are the running home and guest scores while goals are replayed in time
            // order.
            int he = 0;
            int ge = 0;


            // Every Goal row must have a Team and be a DisplayEventGoal, since both are used below
            // without checks.
            foreach (var x in list.Where(x => x.Type == DisplayEventType.Goal).OrderBy(x => x.TotalTime).ThenBy(x => x.PeriodNumber))
            {
                var issame = false;
                var lastsame = false;

                // With unequal totals, issame marks the goal that takes the leading side past the
                // other side's final total: at 3–2, home's third goal has he 2 == goalguest 2. The
                // trailing side's count before a goal is always below the leader's total, so its
                // goals are never marked.
                if (goalhome != goalguest)
                {
                    if (x.Team.IsHome && he == goalguest)
                        issame = true;
                    else if (!x.Team.IsHome && ge == goalhome)
                        issame = true;
                }
                else if (goalhome > 0)
                {
                    // With equal non-zero totals, lastsame marks the goal that levels the final
                    // score: at 2–2 with home scoring last, that goal has he 1 + 1 == 2 while ge
                    // already equals 2. A 0–0 game marks nothing.
                    if (x.Team.IsHome && ge == goalguest && he + 1 == goalhome)
                        lastsame = true;
                    else if (!x.Team.IsHome && he == goalhome && ge + 1 == goalguest)
                        lastsame = true;
                }


                // The counters rise after the checks, so the checks see the score before this goal
                // and the name below shows the score after it.
                if (x.Team.IsHome)
                    he++;
                else
                    ge++;

                // The Goal type's description is used as a format string, filled with the home and
                // guest score after this goal.
                x.EventName = string.Format(DisplayEventType.Goal.ToEnumDescription(), he, ge);
                ((DisplayEventGoal)x).SetResult(he, ge, issame, lastsame);
            }

            var newlist = new DisplayEventList();            
            // Timeline order is total time, period, type, event id, then SortHelperMinutes, so
            // rows of one type with equal id and time lie next to each other.
            var sorted = list.OrderBy(x => x.TotalTime).ThenBy(x => x.PeriodNumber).ThenBy(x => x.Type).ThenBy(x => x.EventId).ThenBy(x => x.SortHelperMinutes);
            // main_sort numbers rows from 1 in this order.
            int main_sort = 0;
            int? lastevent = null;
            
            foreach (var ev in sorted)
            {
                // A Penalty row whose non-zero id matches the row just before it joins that row's
                // MainSort and takes SecondarySort from SortHelperMinutes; e.g. after MainSort 4,
                // ids 17 and 17 both get 5. Every other row gets the next MainSort and
                // SecondarySort 0.
                if (lastevent != null && lastevent.Value == ev.EventId && ev.EventId != 0 && ev.Type == DisplayEventType.Penalty)
                {
                    ev.MainSort = main_sort; // ugyanaz mint amit a legutobb  adtunk
                    ev.SecondarySort = ev.SortHelperMinutes;
                }
                else
                {
                    main_sort++;
                    ev.MainSort = main_sort;
                    ev.SecondarySort = 0;
                }
                // Updated for every row, so the match above is against the immediately preceding
                // row of any type.
                lastevent = ev.EventId;

                newlist.Add(ev);
            }

            return newlist;
        }
    }
}
