/*
 * Builds player-on-ice lists for a team at a given period and time from the per-second snapshots
 * in Team.Statistics.PeriodStat, adding time-on-ice figures from Team.Statistics.PlayerStat. The
 * public overloads decide from an event, action or face-off argument whether the clock counts as
 * running, which moves the lookup one second earlier. GetAllPoI appends the remaining roster
 * players, with no position, after those on ice.
 */
using System;
using System.Linq;
using System.Collections.Generic;

using RENTELIO.Statistics.SingleGame.ToI.Domain;
using RENTELIO.Statistics.SingleGame.ToI.Helpers;

using RENTELIO.Base.Enums;
using RENTELIO.Statistics.SingleGame.ToI.Statistics;

namespace RENTELIO.Statistics.SingleGame.ToI.Helpers.Team
{
    public class PoIHelper : Base
    {
        #region constructors

        internal PoIHelper(Domain.Team team)
            : base(team)
        {
        }

        #endregion

        /// <summary>
        /// Reads the snapshot for the exact second. With no time or no matching second it falls
        /// back to the period's last recorded second, and returns an empty list if the period has
        /// no statistics or no seconds. Example: time 120 with a running clock reads second 119.
        /// </summary>
        private List<PlayerOnIce> GetPlayersOnIce(int periodNo, int? timeInPeriod, bool clockRunning = true)
        {
            if (timeInPeriod.HasValue && clockRunning)
                timeInPeriod = timeInPeriod - 1;

            // SingleOrDefault throws if more than one period stat has this number.
            var per = Team.Statistics.PeriodStat.SingleOrDefault(x => x.Period.Number == periodNo);

            if (per == null)
                return new List<PlayerOnIce>();

            PoISecond sec = null;

            if (timeInPeriod != null && per.SecondsPoI.TryGetValue(timeInPeriod.Value, out sec))
                return sec.PlayersOnIce;

            if(!per.SecondsPoI.Any())
                return new List<PlayerOnIce>();

            sec = per.SecondsPoI.OrderBy(x => x.Key).Last().Value;

            return sec.PlayersOnIce;
        }

        /// <summary>
        /// Fills the ToI fields only when both the player stat and its stat for this period exist;
        /// otherwise they keep their defaults.
        /// </summary>
        private void SetPoIStats(PoIInfo poi, int periodNo)
        {
            // Matches by jersey; SingleOrDefault throws if two player stats share a jersey.
            var p = Team.Statistics.PlayerStat.SingleOrDefault(x => x.Player.Jerseynumber == poi.PoI.JerseyNo);
            if (p == null)
                return;

            var pp = p.PeriodStat.SingleOrDefault(x => x.Period == periodNo);

            if (pp != null)
            {
                poi.ToITotal = p.ToI;
                poi.ToIForPeriod = pp.ToI;
                poi.ToIPosition = p.Player.Position.ToString();
            }
        }

        private List<PoIInfo> GetOnIcePoI(int periodNo, int? timeInPeriod, bool clockRunning)
        {
            var returnVar = new List<PoIInfo>();

            foreach (var poi in GetPlayersOnIce(periodNo, timeInPeriod, clockRunning))
            {
                var newPoi = new PoIInfo() { PoI = poi };
                SetPoIStats(newPoi, periodNo);

                returnVar.Add(newPoi);
            }

            return returnVar;
        }

        private List<PoIInfo> GetAllPoI(int periodNo, int? timeInPeriod, bool clockRunning)
        {
            var returnVar = GetOnIcePoI(periodNo, timeInPeriod, clockRunning);

            var jerseysOnIce = returnVar.Select(x => x.PoI.JerseyNo).ToList();

            // Players already on ice are skipped by jersey, so none is listed twice, and on-ice
            // players keep their snapshot position.
            foreach (var p in Team.Players.Where(x => !jerseysOnIce.Contains(x.Jerseynumber)))
            {
                var newPoi = new PoIInfo()
                {
                    PoI = new PlayerOnIce()
                    {
                        JerseyNo = p.Jerseynumber,
                        CurrentPosition = null,
                        PlayerOrNull = p
                    }
                };

                SetPoIStats(newPoi, periodNo);

                returnVar.Add(newPoi);
            }

            return returnVar;
        }

        #region GetOnIcePoI

        /// <summary>
        /// Goals and shots read the second before timeInPeriod; every other event type reads
        /// timeInPeriod itself.
        /// </summary>
        public List<PoIInfo> GetOnIcePoI(int periodNo, int? timeInPeriod, GameEnums.EventType evType)
        {
            var clockRunning = false;
            if (evType == GameEnums.EventType.Goal) clockRunning = true;
            if (evType == GameEnums.EventType.Shot) clockRunning = true;
            return GetOnIcePoI(periodNo, timeInPeriod, clockRunning);
        }

        /// <summary>
        /// Only SSG actions count the clock as running.
        /// </summary>
        public List<PoIInfo> GetOnIcePoI(int periodNo, int? timeInPeriod, GameEnums.ActionType aType)
        {
            var clockRunning = false;
            if (aType == GameEnums.ActionType.SSG) clockRunning = true;
            return GetOnIcePoI(periodNo, timeInPeriod, clockRunning);
        }

        /// <summary>
        /// The face-off argument is not used, so face-offs always read timeInPeriod itself.
        /// </summary>
        public List<PoIInfo> GetOnIcePoI(int periodNo, int? timeInPeriod, GameEnums.EventTypeFO foEv)
        {
            var clockRunning = false;
            return GetOnIcePoI(periodNo, timeInPeriod, clockRunning);
        }

        public List<PoIInfo> GetOnIcePoI(int periodNo, int? timeInPeriod)
        {
            var clockRunning = false;
            return GetOnIcePoI(periodNo, timeInPeriod, clockRunning);
        }

        /// <summary>
        /// Unlike the other public overloads, this one always counts the clock as running, so it
        /// reads one second before timeInPeriod.
        /// </summary>
        public List<PoIInfo> GetPlayersOnIce(int periodNo, int? timeInPeriod)
        {
            return GetOnIcePoI(periodNo, timeInPeriod, true);
        }

        #endregion

        #region GetAllPoI

        /// <summary>
        /// The clock counts as stopped, so the snapshot at timeInPeriod itself is used.
        /// </summary>
        public List<PoIInfo> GetAllPoI(int periodNo, int? timeInPeriod)
        {
            var clockRunning = false;
            return GetAllPoI(periodNo, timeInPeriod, clockRunning);
        }

        #endregion
    }
}
