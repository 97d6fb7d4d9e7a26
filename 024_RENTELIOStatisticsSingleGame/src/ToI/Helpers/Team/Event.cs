/*
 * Answers queries about one team's recorded events: whether a period or player appears in any,
 * which shift is latest at a given moment, for a position or for a jersey, and how many players
 * the team may have on ice. Most shift queries read Team.Shifts directly, while GetShifts goes
 * through per-player period statistics instead. AllowedPlayerCount combines game constants, the
 * overtime skater setting and the team's unended penalties into one limit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RENTELIO.Base.Enums;
using RENTELIO.Statistics.SingleGame.ToI.Domain;
using RENTELIO.Statistics.SingleGame.ToI.Domain.Events;
using RENTELIO.Types.Constants;

namespace RENTELIO.Statistics.SingleGame.ToI.Helpers.Team
{
    public class Event : Base
    {
        internal Event(Domain.Team team) : base(team)
        {
        }

        /// <summary>
        /// True as soon as any shift, position switch or out-of-game entry carries the given period
        /// number; the checks run in that order and stop at the first hit.
        /// </summary>
        internal bool PeriodHasEvents(int periodnumber)
        {
            if (Team.Shifts.Any(x => x.PeriodNumber == periodnumber))
            {
                return true;
            }

            if (Team.PositionSwitches.Any(x => x.PeriodNumber == periodnumber))
            {
                return true;
            }
            if (Team.OutOfGames.Any(x => x.PeriodNumber == periodnumber))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Only shifts are inspected, on both sides: a jersey that went in or came out counts as
        /// having events.
        /// </summary>
        internal bool PlayerHasEvents(int playerjersey)
        {
            if (Team.Shifts.Any(x => x.PlayersIn.Any(p => p.PlayerJersey == playerjersey)))
            {
                return true;
            }
            if (Team.Shifts.Any(x => x.PlayersOut.Any(p => p.PlayerJersey == playerjersey)))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Picks the shift with the greatest TimeInPeriod at or before the given time in that
        /// period, or null when none qualifies; OrderBy is stable, so among equal times the last
        /// one in list order wins.
        /// </summary>
        public Shift GetLastShift(int periodNo, int timeInPeriod)
        {
            var shift = Team.Shifts.Where(x => x.PeriodNumber == periodNo && x.TimeInPeriod <= timeInPeriod).OrderBy(x => x.TimeInPeriod)
                .LastOrDefault();
            return shift;
        }

        public List<Shift> GetShifts(int jerseyNumber)
        {
            // Single throws when no player stat, or more than one, has this jersey number.
            var shifts = Team.Statistics.PlayerStat.Single(x => x.Player.Jerseynumber == jerseyNumber).PeriodStat
                .SelectMany(x => x.ValidShifts)
                .ToList();
            return shifts;
        }

        public bool ShiftsExistsAfter(int periodNo, int timeInPeriod)
        {
            // Strictly later only: a shift exactly at timeInPeriod does not count.
            var shift = Team.Shifts.Any(x => x.PeriodNumber == periodNo && x.TimeInPeriod > timeInPeriod);
            return shift;
        }

        /// <summary>
        /// Takes the latest shift, ordered by period then time, that brought in a player at this
        /// position; with shiftin false it goes on to return the latest shift that took that same
        /// jersey out, which may be null.
        /// </summary>
        public Shift GetLatestShift(PlayerEnums.Position pos, bool shiftin)
        {
            var shift = Team.Shifts
                .Where(x => x.PlayersIn.Any(p => p.Position == pos))
                .OrderBy(x => x.PeriodNumber).ThenBy(x => x.TimeInPeriod)
                .LastOrDefault();

            if (shiftin || shift == null)
            {
                return shift;
            }
            // SingleOrDefault throws if the chosen shift brought in two players at the same
            // position.
            var plrin = shift.PlayersIn
                .SingleOrDefault(x => x.Position == pos);

            var plrout = Team.Shifts
                .Where(x => x.PlayersOut.Any(p => p.PlayerJersey == plrin.PlayerJersey))
                .OrderBy(x => x.PeriodNumber).ThenBy(x => x.TimeInPeriod)
                .LastOrDefault();
            return plrout;
        }

        public Shift GetLatestShift(int plr, bool shiftIn)
        {
            // Sorts newest first by Period.Number and time, then returns the first shift where the
            // jersey went in (shiftIn true) or out (false).
            var shift = Team.Shifts.OrderByDescending(x => x.Period.Number)
                .ThenByDescending(x => x.TimeInPeriod)
                .FirstOrDefault(
                    x => !shiftIn ? x.PlayersOut.Any(p => p.PlayerJersey == plr) : x.PlayersIn.Any(p => p.PlayerJersey == plr));
            return shift;
        }

        public bool PeriodHasShifts(int period)
        {
            var ret = Team.Shifts.Any(x => x.Period.Number == period);
            return ret;
        }

        /// <summary>
        /// Example in overtime with 3 configured skaters plus goalie (4), a maximum of 6, a minimum
        /// of 4, one own penalty and one opposing: lacking is 4-1=3, so 1 is added; the base
        /// becomes max(4, 6-1+1)=6 and the result min(6, max(4, 4-1))=4.
        /// </summary>
        public int AllowedPlayerCount(bool includegk, Period period, int timeinperiod, int? oppositePenaltyCount)
        {
            int? skatercount = null;
            if (period.Type == GameEnums.PeriodType.OT)
            {
                skatercount = Team.Game.Setup.Periods.OT.SkaterCount;
                if (includegk)
                {
                    skatercount = skatercount + 1;
                }

            }

            var playermaximum = GameConstants.OnIceMaxPlayerCount;
            playermaximum = includegk ? playermaximum : playermaximum - 1;

            // Counts only unended penalties that affect game strength at this moment.
            var penalizedplayercount = Team.Helper.Player.GetUnEndedGSAffectingOutOfGames(period.Number, timeinperiod)
                .Count(x => x.GSAffecting && x.TypeId == (int) GameEnums.OutOfGameType.Penalty);

            var playerminimum = GameConstants.OnIceMinimumPlayerCount;
            playerminimum = includegk ? playerminimum : playerminimum - 1;

            int addOnTopOfMaximum = 0;
            // The extra allowance applies only in overtime when an opposing penalty count is
            // given; the inner test holds exactly when the team has at least one penalty.
            if (oppositePenaltyCount.HasValue && skatercount.HasValue && period.Type == GameEnums.PeriodType.OT)
            {
                if (playermaximum > (playermaximum - penalizedplayercount))
                {

                    //the amount of players is lacking from the skater count because the other team is a man down in penalty
                    var penaltyCountLackingFromSkaterCount = (skatercount.Value - oppositePenaltyCount.Value);

                    //now if the amount of players is lacking from penaltyLackingFromPlayerMinimum
                    //the the playerMinimum needs to be increased
                    var playerLackingFromPlayerMinimumSize = penaltyCountLackingFromSkaterCount < playerminimum ? playerminimum - penaltyCountLackingFromSkaterCount : 0;

                    var addOnTopOfPlayerMaximum = (playermaximum - penalizedplayercount) + playerLackingFromPlayerMinimumSize;
                    addOnTopOfMaximum += addOnTopOfPlayerMaximum > playermaximum ? addOnTopOfPlayerMaximum - playermaximum : playerLackingFromPlayerMinimumSize;
                }
            }

            //This is purely for stats. Game CANNOT EXIST where playedermaximum - penalized player count is lower than playerminimum. EVER!
            var playercountminusplayerminimum = Math.Max(playerminimum, playermaximum - penalizedplayercount + addOnTopOfMaximum);

            // Outside overtime no skater setting exists, so the clamped maximum is returned as is.
            if (!skatercount.HasValue)
            {
                return playercountminusplayerminimum;
            }

            // In overtime the configured skater count less own penalties also caps the result, but
            // never below the minimum.
            var overtimePlayerMaximum = Math.Min(playercountminusplayerminimum , Math.Max(playerminimum, skatercount.Value - penalizedplayercount));
            return overtimePlayerMaximum;

        }

        /// <summary>
        /// Counts the opponent's unended strength-affecting penalties with the same filter
        /// AllowedPlayerCount applies to this team.
        /// </summary>
        private int GetOppositeTeamPenalties(int periodNumber, int timeInPeriod)
        {
            var unendedpenaltycount =
                Team.Opponent.Helper.Player.GetUnEndedGSAffectingOutOfGames(periodNumber, timeInPeriod)
                    .Count(x => x.GSAffecting && x.TypeId == (int) GameEnums.OutOfGameType.Penalty);
            return unendedpenaltycount;
        }
    }
}
