/*
 * Answers game-wide questions about events by combining both teams' event helpers with the game's
 * GWS period. These cover the latest postponed or interrupted break, whether a period or player
 * has events, whether coincidental penalty minutes balance, and which event decided overtime. It
 * also checks goals and saves from shot actions against the recorded game events. Each check
 * returns a ValidEventResult with a Valid flag and, on failure, an ErrorInfo message.
 */
using System;
using System.Linq;
using static RENTELIO.Base.Enums.GameEnums;
using RENTELIO.Base.Extensions;
using RENTELIO.Statistics.SingleGame.Common.Domain;
using RENTELIO.Statistics.SingleGame.Game.Domain.Events;
using RENTELIO.Statistics.SingleGame.Game.Domain.Helpers.Team;
using RENTELIO.Statistics.SingleGame.Shots.Domain.Actions;

namespace RENTELIO.Statistics.SingleGame.Game.Domain.Helpers.Game
{
    public class Event : Base
    {
        internal Event(Domain.Game game)
            : base(game)
        {
        }

        /// <summary>
        /// Latest postponement by period, then time within period; null when none exists. Break
        /// types are compared through their ToId values.
        /// </summary>
        public GameBreakEvent GetLastPostponedBreak()
        {
            return Game.GameBreaks.Where(x => x.BreakType.ToId() == GameBreakType.Postponed.ToId()).OrderByDescending(x => x.PeriodNumber).ThenByDescending(x => x.TimeInPeriod).FirstOrDefault();
        }

        public GameBreakEvent GetLastInterruptedEvent()
        {
            return Game.GameBreaks.Where(x => x.BreakType.ToId() == GameBreakType.Interrupted.ToId()).OrderByDescending(x => x.PeriodNumber).ThenByDescending(x => x.TimeInPeriod).FirstOrDefault();
        }

        public bool PeriodHasEvents(int periodnumber)
        {
            // True when the GWS period has this number and at least one shot, or either team's
            // helper reports events in that period.
            if ((Game.HasGWS && Game.GWS.PeriodNumber == periodnumber && Game.GWS.Shots.Count > 0) ||
                Game.HomeTeam.Helper.Event.PeriodHasEvents(periodnumber) ||
                Game.GuestTeam.Helper.Event.PeriodHasEvents(periodnumber))
                return true;

            return false;
        }

        public bool PlayerHasEvents(int playerid)
        {
            // In GWS a player counts whether they shot or were in goal for any shot.
            if ((Game.HasGWS && Game.GWS.Shots.Any(x => x.Shooter.Id == playerid || x.Goalie.Id == playerid)) ||
                Game.HomeTeam.Helper.Event.PlayerHasEvents(playerid) || 
                Game.GuestTeam.Helper.Event.PlayerHasEvents(playerid))
                return true;

            return false;
        }

        /// <summary>
        /// Jos on kyseessä even coincientials
        /// </summary>
        public bool HasEvenCoincientials
        {
            get
            {
                // Counts coincidental minute entries across all of a team's penalties; equal
                // counts, including zero on both sides, give true. Example: home 2, guest 2 gives
                // true; home 2, guest 0 gives false.
                int home = Game.HomeTeam.Penalties.Sum(x => x.Minutes.Count(y => y.Coincidential));

                int guest = Game.GuestTeam.Penalties.Sum(x => x.Minutes.Count(y => y.Coincidential));

                return home == guest;
            }
        }

        /// <summary>
        /// Checks in a fixed priority: home goals, guest goals, then scored home and guest penalty
        /// shots. It takes the first OT entry in list order and returns null when there is none.
        /// </summary>
        public EventBaseTeam GetOTGoal()
        {
            var overtime = Game.HomeTeam.GoalFor.FirstOrDefault(x => x.Period.Type == PeriodType.OT);
            if (overtime != null)
                return overtime;

            overtime = Game.GuestTeam.GoalFor.FirstOrDefault(x => x.Period.Type == PeriodType.OT);
            if (overtime != null)
                return overtime;
            
            var ot = Game.HomeTeam.PenaltyShotFor.FirstOrDefault(x => x.Scored && x.Period.Type == PeriodType.OT);
            if (ot != null)
                return ot;

            ot = Game.GuestTeam.PenaltyShotFor.FirstOrDefault(x => x.Scored && x.Period.Type == PeriodType.OT);
            if (ot != null)
                return ot;

            return null;
        }

        /// <summary>
        /// Tries each recorded goal at the same period and time; the first that matches situation,
        /// scorer jersey and opposing goalkeeper is valid. Otherwise ErrorInfo keeps the mismatch
        /// of the last candidate checked, or a no-goal message when there were none.
        /// </summary>
        private ValidEventResult goalExists(Domain.Team team, ActionGoalFor gf)
        {
            var result = new ValidEventResult();
            result.EventId = gf.EventId;

            var goals = team.GoalFor.Where(x => x.PeriodNumber == gf.PeriodNumber && x.TimeInPeriod == gf.TimeInPeriod);
            foreach(var goal in goals)
            {
                // Only the first mismatch per candidate is recorded; the keeper check passes when
                // both sides name the same jersey or neither names a keeper.
                if(goal.GameSituation != gf.GameSituation)
                {
                    result.ErrorInfo = "Gamesituation is different from gameclient";
                }
                else if(goal.Scorer.Jerseynumber != gf.ScorerJersey)
                {
                    result.ErrorInfo = "Scorer is different from gameclient";
                }
                else if(goal.Opposite.Goalkeeper != null && goal.Opposite.Goalkeeper.Jerseynumber != gf.Opposite.GoalKeeperJersey)
                {
                    result.ErrorInfo = "Opponent goalkeeper is different from gameclient";
                }
                else if(goal.Opposite.Goalkeeper == null && gf.Opposite.GoalKeeperJersey != null)
                {
                    result.ErrorInfo = "Opponent goalkeeper is different from gameclient";
                }
                else
                {
                    result.Valid = true;
                    return result;
                }
            }

            result.Valid = false;
            result.ErrorInfo = goals.Any() ? result.ErrorInfo : string.Format("No goal at time {0} in gameclient", gf.TimeInPeriod.ToRENTELIOGameTimeFormat());
            return result;
        }

        private ValidEventResult penaltyShotScoredExists(ValidEventResult result, Domain.Team team, ActionGoalFor gf)
        {
            // Only actions in the PS situation can match a penalty shot; others return the
            // incoming result unchanged, still invalid with the goal check's message.
            if (gf.GameSituation != GameSituation.PS)
                return result;

            var penalties = team.PenaltyShotFor.Where(x => x.PeriodNumber == gf.PeriodNumber && x.TimeInPeriod == gf.TimeInPeriod && x.Scored);
            foreach (var penalty in penalties)
            {
                if (penalty.Shooter.Jerseynumber != gf.ScorerJersey)
                {
                    result.ErrorInfo = "Scorer is different from gameclient";
                }
                else if (penalty.Opposite.Goalkeeper != null && penalty.Opposite.Goalkeeper.Jerseynumber != gf.Opposite.GoalKeeperJersey)
                {
                    result.ErrorInfo = "Opponent goalkeeper is different from gameclient";
                }
                else if (penalty.Opposite.Goalkeeper == null && gf.Opposite.GoalKeeperJersey != null)
                {
                    result.ErrorInfo = "Opponent goalkeeper is different from gameclient";
                }
                else
                {
                    result.Valid = true;
                    return result;
                }
            }

            // No scored penalty shot matched, so the result stays invalid; ErrorInfo is the last
            // mismatch found here, or the goal check's message if no penalty shot was at that
            // time.
            result.Valid = false;
            return result;
        }

        /// <summary>
        /// GWS goals are accepted without any check. Other goals are looked up on the scoring team,
        /// first among goals and then, only if that fails, among scored penalty shots.
        /// </summary>
        public ValidEventResult IsValidGoal(ActionGoalFor gf)
        {
            var result = new ValidEventResult{Valid=true};
            if (gf.Period.Type == PeriodType.GWS)
                return result;

            var team = gf.Team.IsHome ? Game.HomeTeam : Game.GuestTeam;

            result = goalExists(team, gf);
            if (!result.Valid)
                return penaltyShotScoredExists(result, team, gf);
            else
                return result;
        }

        public ValidEventResult IsValidSave(ActionSSGFor ssg)
        {
            var result = new ValidEventResult { Valid = true };
            result.EventId = ssg.EventId;

            // The goalkeeper making the save belongs to the team opposite the shooter, so the
            // recorded events are read from that team.
            var team = ssg.Team.IsHome ? Game.GuestTeam : Game.HomeTeam;

            // In GWS the save needs a named opposing keeper, a GWS period in the game, and an
            // unscored GWS shot with the same shooter and goalie jerseys.
            if (ssg.Period.Type == PeriodType.GWS)
            {
                if(ssg.Opposite == null)
                {
                    result.Valid = false;
                    result.ErrorInfo = "Opponent goalkeeper is missing";
                }
                else if (team.Game.GWS == null)
                {
                    result.Valid = false;
                    result.ErrorInfo = string.Format("There is no GWS period in gameclient.");
                }
                else
                if (!team.Game.GWS.Shots.Any(x => x.Shooter.Jerseynumber == ssg.ShooterJersey && x.Scored == false && x.Goalie.Jerseynumber == ssg.Opposite.GoalKeeperJersey))
                {
                    result.Valid = false;
                    result.ErrorInfo = string.Format("There are no gwsshot in gameclient with shooter jersey {0} and goalie jersey {1}", ssg.ShooterJersey, ssg.Opposite.GoalKeeperJersey);
                }
            }
            else
            {
                // Outside GWS, the recorded keeper at the action's time is compared, with a
                // missing time read as 0. No keeper is valid only if the action names none. With a
                // keeper, the jerseys must match, and an action without Opposite is invalid.
                var gk = team.Helper.Goalkeeper.GetGKAt(ssg.PeriodNumber, ssg.TimeInPeriod ?? 0, null);
                if(gk==null)
                    result.Valid = ssg.Opposite == null || ssg.Opposite.GoalKeeperOrNull == null;
                else
                if (ssg.Opposite != null)
                {
                    result.Valid = ssg.Opposite.GoalKeeperJersey == gk.Jerseynumber;
                }
                else
                {
                    result.Valid = false;
                }

                // All non-GWS failures share this one message.
                if (!result.Valid)
                    result.ErrorInfo = "Opponent goalkeeper is different from game";
            }

            return result;
        }
    }
}
