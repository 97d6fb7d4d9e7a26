/*
 * Builds a team's goalkeeper timeline from its substitution records and answers questions about
 * it. GetSubstHelper makes the ordered list: the first starting GK or EG player at total time 0,
 * each substitution that changes the goalie and, once the game has ended, a closing entry with no
 * incoming goalie. getGKAtHelper walks that list to find who was in net at a given period and
 * time; GetGKAt, GetLastGKAt and GetCurrentOrLastGKAt all use it. GetGKSip sums a goalie's time
 * between entries, clipped to one period or to the game, while the goals-against counts read goal,
 * penalty-shot and shootout records directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RENTELIO.Base.Enums;
using RENTELIO.Statistics.SingleGame.Game.Domain.Events;

namespace RENTELIO.Statistics.SingleGame.Game.Domain.Helpers.Team
{
    public class Goalkeeper : Base
    {
        internal Goalkeeper(Domain.Team team) : base(team)
        {
        }

        /// <summary>
        /// Matches on the exact period and time in period and returns the first such substitution,
        /// or null when none was recorded at that moment.
        /// </summary>
        public GKSubstitution GetSubstitutionOnTime(int period, int timeinperiod)
        {
            return Team.Substitutions.FirstOrDefault(x => x.PeriodNumber == period && x.TimeInPeriod == timeinperiod);
        }

        /// <summary>
        /// Get Goalkeeper object that was active in the time (period and second in period)
        /// </summary>
        public Player GetGKAt(int periodnumber, int timeinperiod, int? ignoreEventId = null)
        {
            // Item1 is the goalie in net at that moment and may be null while the net is empty; a
            // null helper result means the period's total time cannot be computed.
            var res = getGKAtHelper(periodnumber, timeinperiod, ignoreEventId);
            if (res == null)
                return null;

            return res.Item1;
        }

        public (Player current, Player last) GetCurrentOrLastGKAt(int periodnumber, int timeinperiod, int? ignoreEventId = null)
        {
            var res = getGKAtHelper(periodnumber, timeinperiod, ignoreEventId);
            if (res == null)
                return (null, null);

            // Gives both views from a single timeline walk: current may be null, but last keeps
            // the most recent non-null goalie.
            return (res.Item1, res.Item2);
        }

        /// <summary>
        /// Get Goalkeeper object that was active in the time (period and second in period)
        /// But if current time is not a goalkeeper time, return last goalkeeper
        /// </summary>
        public Player GetLastGKAt(int periodnumber, int timeinperiod, int? ignoreEventId = null)
        {
            var res = getGKAtHelper(periodnumber, timeinperiod, ignoreEventId);
            if (res == null)
                return null;

            return res.Item2;
        }

        /// <summary>
        /// Get last goalkeeper that played in a game
        /// Check goalkeeper substitutions and take last one
        /// </summary>
        public Player GetLastGK(bool ignoreLastGKOut = false)
        {
            // With the game ended and ignoreLastGKOut false, the latest entry is the closing one,
            // whose GKIn is null, so the result is null; passing true leaves the last real
            // substitution on top.
            var res = GetSubstHelper(ignoreLastGKOut: ignoreLastGKOut).OrderByDescending(x => x.TotalTime).FirstOrDefault();
            if (res == null)
                return null;

            return res.GKIn;
        }

        public int GetGKGoalsAgainst(int? gkid, int? periodnumber)
        {
            // A null gkid means no goalie, so only goals flagged IsENG are counted.
            if (!gkid.HasValue)
                return getENGGoalsAgainst(periodnumber);

            return getGKGoalsAgainst(gkid.Value, periodnumber);
        }

        public List<Player> GetActiveGoalkeepers()
        {
            // Every GK-position player is included whether or not they played.
            var res = Team.Players.Where(x => x.Position == PlayerEnums.Position.GK).ToList();

            // An EG player is counted only when a goalkeeper record points at them: starting,
            // goalkeeper info, goals or penalty shots against, a substitution, or the decisive
            // shootout goal.
            foreach (var gk in Team.Players.Where(x => x.Position == PlayerEnums.Position.EG))
            {
                // HasGWS is checked first so GWS is only read for games that have a shootout.
                var wasGWS = Team.Game.HasGWS && Team.Game.GWS.GetDecisiveGoal() != null && Team.Game.GWS.GetDecisiveGoal().Goalie == gk;
                if (gk.Starting || Team.GoalkeeperInfo.Any(x => x.Player == gk) || Team.GoalAgainst.Any(x => x.Goalkeeper == gk)
                    || Team.PenaltyShotAgainst.Any(x => x.Goalkeeper == gk) || Team.Substitutions.Any(x => x.Goalie == gk)
                    || wasGWS)
                    res.Add(gk);
            }

            return res;
        }

        public bool GKWasInPlay(int gkid, int? periodnumber)
        {
            if (!periodnumber.HasValue)
                return GetActiveGoalkeepers().Any(x => x.Id == gkid);

            // The checks below run from cheapest to costliest, because GetGKSip rebuilds the whole
            // timeline and only counts periods that have ended.
            var period = periodnumber.Value;

            if (getGKGoalsAgainst(gkid, period) > 0)
                return true;

            if (Team.Substitutions.Any(x => x.PeriodNumber == period && x.Goalie != null && x.Goalie.Id == gkid))
                return true;

            // A penalty shot faced counts even when it was not scored.
            if (Team.PenaltyShotAgainst.Any(x => x.PeriodNumber == period && x.Goalkeeper != null && x.Goalkeeper.Id == gkid))
                return true;

            return GetGKSip(gkid, period) > 0;
        }

        /// <summary>
        /// One change in the goalie timeline. The starting entry has no GKOut, and the closing
        /// entry has no GKIn and IsGameGkOut set. Both keep EventId 0.
        /// </summary>
        internal class GKSubstHelper
        {
            public bool IsGameGkOut { get; internal set; }
            public int PeriodNumber { get; internal set; }
            public int TotalTime { get; internal set; }
            public Player GKOut { get; internal set; }
            public Player GKIn { get; internal set; }
            public int EventId { get; internal set; }
            public DateTime? CreatedAt { get; internal set; }
        }

        /// <summary>
        /// ignoreEventId drops one substitution so a caller can see the timeline as it would be
        /// without that event.
        /// </summary>
        internal List<GKSubstHelper> GetSubstHelper(int? ignoreEventId = null, bool ignoreLastGKOut = false)
        {
            var substitutions = new List<GKSubstHelper>();

            // Games that have not started get an empty timeline, and so do games with no regular
            // or overtime periods.
            if (Team.Game.Status < GameEnums.GameStatus.InProgress)
                return substitutions;

            if (Team.Game.Setup.Periods.Regular.Count == 0 && Team.Game.Setup.Periods.OT.Count == 0)
                return substitutions;

            var gk = Team.Players.FirstOrDefault(x => x.Position.HasValue && x.Starting && (x.Position.Value == PlayerEnums.Position.GK || x.Position.Value == PlayerEnums.Position.EG));
            if (gk == null)
                return substitutions;

            // The starting goalie is the first timeline entry and is placed at total time 0 of
            // period 1.
            substitutions.Add(new GKSubstHelper { PeriodNumber = 1, TotalTime = 0, GKIn = gk, CreatedAt = DateTime.Today });

            var substQuery = Team.Substitutions.AsQueryable();
            if (ignoreEventId.HasValue)
                substQuery = substQuery.Where(x => x.EventId != ignoreEventId.Value);

            // Sorting by total time and then by period keeps the running gk equal to the goalie in
            // net at each point. A period's end and the next period's start share one total time.
            foreach (var sub in substQuery.OrderBy(x => x.TotalTime).ThenBy(x => x.PeriodNumber))
            {
                // Substitutions that name the goalie already in net, compared by reference, are
                // skipped, so the list holds only real changes. A null goalie (empty net) that
                // follows another null is skipped the same way.
                if (!ReferenceEquals(sub.Goalie, gk))
                {
                    substitutions.Add(new GKSubstHelper
                    {
                        PeriodNumber = sub.PeriodNumber,
                        TotalTime = sub.TotalTime,
                        GKOut = gk,
                        GKIn = sub.Goalie,
                        EventId = sub.EventId,
                        CreatedAt = sub.CreatedAt,
                    });

                    // GKOut of the next entry comes from this running value, so each entry's GKOut
                    // equals the previous entry's GKIn.
                    gk = sub.Goalie;
                }
            }

            // The closing entry ends the last goalie's stint at the game's total end time, which
            // GetGKSip needs. When gk is null the net is already empty and there is no stint to
            // close.
            if (Team.Game.IsEnded && gk != null && !ignoreLastGKOut)
            {
                substitutions.Add(new GKSubstHelper
                {
                    PeriodNumber = Team.Game.Helper.Period.LastNonGWSPeriod.Number,
                    TotalTime = Team.Game.Helper.Time.TotalEndTime,
                    GKOut = gk,
                    IsGameGkOut = true,
                });
            }

            // OrderBy is stable, so the starting entry stays ahead of any substitution also
            // recorded at total time 0 in period 1.
            return substitutions.OrderBy(x => x.TotalTime).ThenBy(x => x.PeriodNumber).ToList();
        }

        private Tuple<Player, Player> getGKAtHelper(int periodnumber, int timeinperiod, int? ignoreEventId)
        {
            if (!Team.Game.Helper.Time.CanGetTotalTime(periodnumber))
                return null;

            int timeInTotal = Team.Game.Helper.Time.GetTotalTime(periodnumber, timeinperiod);

            // begin with first goalkeeper
            Player current = null;
            // Only non-null GKIn values update lastGK, so it keeps the previous goalie through an
            // empty net or the closing entry.
            Player lastGK = null;

            foreach (var subst in GetSubstHelper(ignoreEventId))
            {
                // The list is sorted, so the first entry later than the requested moment ends the
                // walk.
                if (subst.TotalTime > timeInTotal)
                    return new Tuple<Player, Player>(current, lastGK);

                if (subst.TotalTime < timeInTotal)
                {
                    current = subst.GKIn;
                    if (current != null)
                        lastGK = current;

                    continue;
                }

                if (subst.TotalTime == timeInTotal)
                {
                    // A change in the same period at the exact moment takes effect. If its GKIn is
                    // null (net emptied), the previous goalie is still reported as current at that
                    // instant.
                    if (subst.PeriodNumber == periodnumber)
                    {
                        if (subst.GKIn != null)
                        {
                            current = subst.GKIn;
                            lastGK = current;
                        }

                        return new Tuple<Player, Player>(current, lastGK);
                    }

                    // Example with 1200-unit periods: querying period 1 at 1200 gives total 1200.
                    // An entry in period 2 at time 0 also has total 1200, but it belongs to the
                    // later period and is ignored.
                    if (subst.PeriodNumber > periodnumber)
                        return new Tuple<Player, Player>(current, lastGK);

                    // In the reverse case, an entry at the end of period 1 is applied before a
                    // query at the start of period 2, and the walk continues.
                    if (subst.PeriodNumber < periodnumber)
                    {
                        current = subst.GKIn;
                        if (current != null)
                            lastGK = current;

                        continue;
                    }
                }
            }

            return new Tuple<Player, Player>(current, lastGK);
        }

        private int getGKGoalsAgainst(int gkid, int? periodnumber)
        {
            if (periodnumber.HasValue)
            {
                var gca = Team.GoalAgainst.Where(x => x.PeriodNumber == periodnumber.Value)
                    .Count(x => x.Goalkeeper != null && x.Goalkeeper.Id == gkid);

                var psga = Team.PenaltyShotAgainst.Where(x => x.Scored && x.PeriodNumber == periodnumber.Value)
                    .Count(x => x.Goalkeeper != null && x.Goalkeeper.Id == gkid);

                int gws = 0;
                var period = Team.Game.Helper.Period.GetPeriodOrNull(periodnumber.Value);
                // The decisive shootout goal adds one goal only when the requested period is the
                // GWS period.
                if (period != null && period.Type == GameEnums.PeriodType.GWS && Team.Game.HasGWS)
                {
                    var deciGoal = Team.Game.GWS.GetDecisiveGoal();
                    if (deciGoal != null)
                    {
                        if (deciGoal.Goalie.Id == gkid)
                            gws = 1;
                    }
                }

                return gca + psga + gws;
            }

            var gca_game = Team.GoalAgainst.Count(x => x.Goalkeeper != null && x.Goalkeeper.Id == gkid);
            var psga_game = Team.PenaltyShotAgainst.Count(x => x.Scored && x.Goalkeeper != null && x.Goalkeeper.Id == gkid);

            int gws_game = 0;
            if (Team.Game.HasGWS)
            {
                var deciGoal = Team.Game.GWS.GetDecisiveGoal();
                if (deciGoal != null)
                {
                    if (deciGoal.Goalie.Id == gkid)
                        gws_game = 1;
                }
            }

            return gca_game + psga_game + gws_game;
        }

        private int getENGGoalsAgainst(int? periodnumber)
        {
            if (!periodnumber.HasValue)
                return Team.GoalAgainst.Count(x => x.IsENG);

            return Team.GoalAgainst.Where(x => x.PeriodNumber == periodnumber.Value).Count(x => x.IsENG);
        }

        public int GetGKSip(int gkid, int? periodnumber = null)
        {
            // With no period given, the window runs from 0 to the end of the last ended period;
            // with a period, it covers just that period.
            int timestart = periodnumber.HasValue
                ? Team.Game.Helper.Time.GetTotalTime(periodnumber.Value, 0)
                : 0;

            var period = periodnumber.HasValue ? Team.Game.Helper.Period.GetPeriodOrNull(periodnumber.Value) : Team.Game.Helper.Period.LastEndedPeriod;
            // An unfinished period, or a game with no ended period, yields 0.
            if (period == null || period.Status != GameEnums.PeriodStatus.Ended)
                return 0;

            int timeend = Team.Game.Helper.Time.GetTotalTime(period.Number, period.ActualLength);

            var capsub = GetSubstHelper();

            Player current = null;
            int lastMinuteTotal = 0;
            int sip = 0;
            // Each entry closes the stint that began at lastMinuteTotal. Example: a goalie in from
            // 0 and out at 1500, queried for period 2 of 1200-unit periods (window 1200 to 2400),
            // adds min(2400, 1500) minus max(1200, 0), which is 300.
            foreach (var x in capsub)
            {
                int totalTime = x.TotalTime;

                // was goalie
                if (current != null && current.Id == gkid && x.GKOut.Id == gkid)
                {
                    // substitutions after game end are not counted
                    if (lastMinuteTotal <= timeend && totalTime > timestart)
                        sip = sip + ((timeend <= totalTime ? timeend : totalTime) - (timestart >= lastMinuteTotal ? timestart : lastMinuteTotal));
                }

                // current is null before the first entry, which keeps the GKOut check above from
                // being reached on the starting entry, which has no GKOut.
                current = x.GKIn;
                lastMinuteTotal = totalTime;
            }

            // was goalie, but did not substituted
            if (current != null && current.Id == gkid && lastMinuteTotal < timeend)
                sip = sip + (timeend - (lastMinuteTotal > timestart ? lastMinuteTotal : timestart));

            // When the game has ended, the closing entry already ends the last stint, so the
            // open-stint addition above only applies while the game is still running.
            return sip;
        }
    }
}
