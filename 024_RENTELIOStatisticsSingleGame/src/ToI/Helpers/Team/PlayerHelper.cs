/*
 * Answers questions about a team's out-of-game entries and shifts, reading only Team.OutOfGames
 * and Team.Shifts. Each entry is placed by jersey, period number and time in period. Point-in-time
 * queries keep entries at or before a given period and time, order them by period and then time,
 * and pick the first or last one. An entry counts as ended either through its own IsEnded flag or,
 * via IsEndedBy, through a later ended entry of the same jersey and type at or before the query
 * time. The display and GS-affecting queries keep entries that are neither, while GetOutOfGames
 * returns only the latest entry for each jersey.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using RENTELIO.Base.Enums;
using RENTELIO.Statistics.SingleGame.ToI.Domain.Events;

namespace RENTELIO.Statistics.SingleGame.ToI.Helpers.Team
{
    public class PlayerHelper : Base
    {
        #region constructors

        internal PlayerHelper(Domain.Team team)
            : base(team)
        {
        }

        #endregion

        /// <summary>
        /// Finds one jersey's entry at a point in time. Earlier periods pass whole; periodNo passes
        /// only up to timeInPeriod, or whole if that is null. A Penalty type returns the latest
        /// penalty, and any other type, including null, applies no type filter.
        /// </summary>
        public OutOfGame GetCurrentOutOfGame(int jerseyNo, int periodNo, int? timeInPeriod, GameEnums.OutOfGameType? type)
        {
            var result = Team.OutOfGames.Where(x => x.PeriodNumber <= periodNo && x.Jersey == jerseyNo);
            // Example: periodNo 2 with timeInPeriod 300 keeps a period 1 entry at 900 but drops a
            // period 2 entry at 310.
            if (timeInPeriod != null) result = result.Where(x => periodNo != x.PeriodNumber || x.TimeInPeriod <= timeInPeriod);

            // Penalty
            var returnVar = result.FirstOrDefault(x => x.TypeId != GameEnums.OutOfGameType.Penalty.ToId() && !IsEndedBy(x, periodNo, timeInPeriod));

            // For Penalty, the running non-penalty candidate found above is discarded, and the
            // latest penalty is returned whether or not it has ended.
            if (type != null && type.Value == GameEnums.OutOfGameType.Penalty)
                return result.Where(x => x.TypeId == type.Value.ToId()).OrderBy(x => x.PeriodNumber).ThenBy(x => x.TimeInPeriod).LastOrDefault();
            // Without a non-penalty entry that is still running, falls back to the latest entry of
            // any type, which may then be a penalty or an end.
            if (returnVar == null) returnVar = result.OrderBy(x => x.PeriodNumber).ThenBy(x => x.TimeInPeriod).LastOrDefault();
            return returnVar;
        }

        public OutOfGame GetOutOfGame(int jerseyNo, int periodNo, int timeInPeriod)
        {
            // Needs an exact match on jersey, period and time. If several entries share that
            // moment, the first in collection order wins, and null comes back if none match.
            return Team.OutOfGames.Where(x => x.PeriodNumber == periodNo && x.Jersey == jerseyNo).Where(x => x.TimeInPeriod == timeInPeriod).FirstOrDefault();
        }

        public OutOfGame GetNextOutOfGameAfter(int jerseyNo, int periodNo, int timeInPeriod, GameEnums.OutOfGameType? type)
        {
            // TimeInPeriod only cuts entries of the given period; entries of later periods pass
            // whatever their time.
            var result = Team.OutOfGames.Where(x => x.Jersey == jerseyNo && (x.PeriodNumber > periodNo || x.PeriodNumber == periodNo && x.TimeInPeriod > timeInPeriod));
            // A null type keeps entries of every type.
            if (type != null)
            {
                result = result.Where(x => x.TypeId == type.Value.ToId());
            }
            // Takes the earliest entry by period and time.
            return result.OrderBy(x => x.PeriodNumber).ThenBy(x => x.TimeInPeriod).FirstOrDefault();
        }

        /// <summary>
        /// Returns each jersey's latest entry within the filters. With onlyUnEnded, a jersey whose
        /// latest entry has IsEnded set is dropped entirely rather than falling back to an earlier
        /// entry.
        /// </summary>
        private List<OutOfGame> GetOutOfGames(int? periodNo, int? timeInPeriod, bool onlyUnEnded)
        {
            var returnVar = new List<OutOfGame>();
            var result = Team.OutOfGames.AsEnumerable();

            if (periodNo != null)
            {
                // Unlike the display query, periodNo keeps only that period, not the earlier ones.
                result = result.Where(x => x.PeriodNumber == periodNo.Value);
            }

            if (timeInPeriod != null)
            {
                // With periodNo set, only that period remains, so this cuts times after
                // timeInPeriod; with periodNo null, timeInPeriod applies to every period.
                result = result.Where(x => periodNo != null && periodNo.Value != x.PeriodNumber || x.TimeInPeriod <= timeInPeriod.Value);
            }

            // GroupBy keeps the sorted order inside each group, so LastOrDefault gives each
            // jersey's latest entry.
            foreach (var oog in result.OrderBy(x => x.PeriodNumber).ThenBy(x => x.TimeInPeriod).GroupBy(x => x.Jersey))
            {
                var cur = oog.LastOrDefault();
                if (cur != null)
                {
                    if (!onlyUnEnded || !cur.IsEnded)
                        returnVar.Add(cur);
                }
            }

            return returnVar;
        }

        public List<OutOfGame> GetPenaltyDisplays(int? periodNo, int? timeInPeriod)
        {
            return GetOutOfGameDisplays(periodNo, timeInPeriod, GameEnums.OutOfGameType.Penalty.ToId());
        }

        public List<OutOfGame> GetGMDisplays(int? periodNo, int? timeInPeriod)
        {
            return GetOutOfGameDisplays(periodNo, timeInPeriod, GameEnums.OutOfGameType.GM.ToId());
        }

        public List<OutOfGame> GetInjuryDisplays(int? periodNo, int? timeInPeriod)
        {
            return GetOutOfGameDisplays(periodNo, timeInPeriod, GameEnums.OutOfGameType.Injury.ToId());
        }

        /// <summary>
        /// Unlike GetOutOfGames, this keeps every running entry up to periodNo, so one jersey can
        /// appear more than once.
        /// </summary>
        private List<OutOfGame> GetOutOfGameDisplays(int? periodNo, int? timeInPeriod, int? typeId)
        {
            var outOfGames = Team.OutOfGames.AsEnumerable();

            if (periodNo != null)
                outOfGames = outOfGames.Where(x => x.PeriodNumber <= periodNo.Value);

            if (timeInPeriod != null)
                outOfGames = outOfGames.Where(x => periodNo != null && x.PeriodNumber != periodNo.Value || x.TimeInPeriod <= timeInPeriod.Value);

            if (typeId != null)
                outOfGames = outOfGames.Where(x => x.TypeId == typeId.Value);

            // Drops end entries themselves and entries closed by a matching end entry up to the
            // query time.
            return outOfGames.Where(x => !x.IsEnded && !IsEndedBy(x, periodNo, timeInPeriod)).ToList();
        }

        /// <summary>
        /// An out-of-game is ended by its own event: a later entry of the same jersey and type with
        /// IsEnded, at or before the given time. True for an end entry itself.
        /// </summary>
        private bool IsEndedBy(OutOfGame oog, int? periodNo, int? timeInPeriod)
        {
            // The last condition bounds the end entry by the query time: a null periodNo allows
            // any time, and a null timeInPeriod allows all of periodNo. Example: an entry at
            // period 1, 500 with an end at period 2, 30 counts as ended for a query at period 2,
            // 30 but not at period 2, 29.
            return Team.OutOfGames.Any(x => x.IsEnded && x.Jersey == oog.Jersey && x.TypeId == oog.TypeId
                && (x.PeriodNumber > oog.PeriodNumber || x.PeriodNumber == oog.PeriodNumber && x.TimeInPeriod >= oog.TimeInPeriod)
                && (periodNo == null || x.PeriodNumber < periodNo || x.PeriodNumber == periodNo && (timeInPeriod == null || x.TimeInPeriod <= timeInPeriod)));
        }

        /// <summary>
        /// Both public overloads return the latest entry per jersey, ended ones included.
        /// </summary>
        public List<OutOfGame> GetOutOfGames(int periodNo, int? timeInPeriod)
        {
            return GetOutOfGames(periodNo, timeInPeriod, false);
        }

        public List<OutOfGame> GetOutOfGames(int? periodNo, int? timeInPeriod)
        {
            return GetOutOfGames(periodNo, timeInPeriod, false);
        }

        /// <summary>
        /// Looks at each jersey's latest entry over the whole game and checks only the IsEnded
        /// flag, not IsEndedBy.
        /// </summary>
        public List<OutOfGame> GetUnEndedOutOfGames()
        {
            return GetOutOfGames(null, null, true);
        }

        public int GetUnEndedOutOfGameCount()
        {
            return GetUnEndedOutOfGames().Where(x => !x.IsEnded).Count();
        }

        /// <summary>
        /// Entries in any period other than periodNo pass whatever their time, later periods
        /// included; within periodNo they must be at or before timeInPeriod.
        /// </summary>
        public List<OutOfGame> GetUnEndedGSAffectingOutOfGames(int periodNo, int timeInPeriod)
        {
            return Team.OutOfGames
                .AsEnumerable()
                .Where(x => x.GSAffecting)
                .Where(x => x.PeriodNumber != periodNo || x.TimeInPeriod <= timeInPeriod)
                .Where(x => !x.IsEnded && x.GSAffecting && !IsEndedBy(x, periodNo, timeInPeriod))
                .ToList();
        }

        #region Shifts

        /// <summary>
        /// Returns the latest shift, by period and then time, whose PlayersIn list (shiftIn true)
        /// or PlayersOut list contains the jersey, or null if there is none.
        /// </summary>
        public Shift GetLatestShift(int jersey, bool shiftIn)
        {
            return
                Team.Shifts
                    .Where(x =>
                    {
                        if (shiftIn)
                            return x.PlayersIn.Any(p => p.PlayerJersey == jersey);

                        return x.PlayersOut.Any(p => p.PlayerJersey == jersey);
                    })
                    .OrderBy(x => x.PeriodNumber)
                    .ThenBy(x => x.TimeInPeriod)
                    .LastOrDefault();
        }

        #endregion
    }
}
