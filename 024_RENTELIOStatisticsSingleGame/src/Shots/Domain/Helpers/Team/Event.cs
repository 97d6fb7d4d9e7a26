/*
 * Answers per-team questions about a team's shot actions, such as whether a period or player has
 * events and how many goals or shots there were by a point in time. It also numbers the team's
 * goals. It checks the team's actions against other files: a game file for goals and saves,
 * another shot file for shared events, and a face-off file for possession. Each check returns
 * ValidEventResult entries only for failures. The game-level Event helper calls these checks for
 * the home and guest teams and merges the lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RENTELIO.Statistics.SingleGame.Shots.Domain.Actions;
using System.Diagnostics.CodeAnalysis;
using RENTELIO.Base.Enums;
using RENTELIO.Statistics.SingleGame.Common.Domain;
using RENTELIO.Statistics.SingleGame.Common.Domain.Setup;
using RENTELIO.Statistics.SingleGame.Game;
using RENTELIO.Statistics.SingleGame.Shots.Domain;
using RENTELIO.Base.Extensions;
using RENTELIO.Statistics.SingleGame.FaceOff;
using RENTELIO.Statistics.SingleGame.FaceOff.Domain.Helpers.Team;

namespace RENTELIO.Statistics.SingleGame.Shots.Domain.Helpers.Team
{
    public class Event : Helpers.Team.Base
    {
        internal Event(Domain.Team team) : base(team) { }

        internal bool PeriodHasEvents(int periodnumber)
        {
            // An action in either ActionsFor or ActionsAgainst with this period number is enough
            // to return true.
            if (Team.ActionsFor.Any(x => x.PeriodNumber == periodnumber)
                || Team.ActionsAgainst.Any(x => x.PeriodNumber == periodnumber))
            {
                return true;
            }
            return false;
        }

        internal bool PlayerHasEvents(int playerjersey)
        {
            if (Team.ActionsFor.Any(x => x.PlayerHasEvent(playerjersey)))
            {
                return true;
            }
            if (Team.ActionsAgainst.Any(x => x.PlayerHasEvent(playerjersey)))
            {
                return true;
            }
            return false;
        }

        public int? GoalsAtTime(int gametime, int periodno)
        {
            // SingleOrDefault returns null for an unknown period number, which yields null, but it
            // throws if the number appears twice.
            var period = Team.Game.Periods.SingleOrDefault(x => x.Number == periodno);
            if (period == null)
            {
                return null;
            }
            if (period.Type == GameEnums.PeriodType.GWS)
            {
                // In a GWS period, the gametime is ignored. Every action in ActionsFor flagged
                // IsScoredGWS is counted.
                return Team.ActionsFor.Count(x => x.IsScoredGWS);
            }
            else
            {
                // This counts goals from earlier periods plus goals in this period at or before
                // gametime. Goals without TimeInPeriod are skipped. For example, with goals at
                // period 1 time 300, period 2 time 100 and period 2 time 900, GoalsAtTime(500, 2)
                // returns 2.
                return Team.ActionsFor.Count(x => x.Type == GameEnums.ActionType.G
                && x.TimeInPeriod.HasValue
                && (x.PeriodNumber < periodno || (x.PeriodNumber == periodno && x.TimeInPeriod.Value <= gametime)));
            }
        }

        public int? ShotsAtTime(int timeinperiod, int periodno)
        {
            var period = Team.Game.Periods.SingleOrDefault(x => x.Number == periodno);
            // A GWS period yields null, unlike GoalsAtTime, which still counts in a GWS period.
            if (period == null || period.Type == GameEnums.PeriodType.GWS)
            {
                return null;
            }
            // SBL, SPG and SSG are counted, but goals (G) are not. The same cutoff by period and
            // time is used as for goals.
            return Team.ActionsFor.Count(x => (x.Type == GameEnums.ActionType.SBL || x.Type == GameEnums.ActionType.SPG || x.Type == GameEnums.ActionType.SSG)
                && x.TimeInPeriod.HasValue && (x.PeriodNumber < periodno || (x.PeriodNumber == periodno && x.TimeInPeriod.Value <= timeinperiod)));
        }

        public int? GoalsAndShotsAtTime(int timeinperiod, int periodno)
        {
            var goals = GoalsAtTime(timeinperiod, periodno);
            var shots = ShotsAtTime(timeinperiod, periodno);
            // The result is null when the period is unknown or is a GWS period, because
            // ShotsAtTime returns null in both cases.
            if (!goals.HasValue || !shots.HasValue)
            {
                return null;
            }
            return goals.GetValueOrDefault() + shots.GetValueOrDefault();
        }

        public List<GoalInfo> GoalInfoList()
        {
            var goalinfolist = new List<GoalInfo>();
            var i = 1;
            // Goals outside GWS are numbered from 1 in order of period, time and CreatedAt. Then
            // GWS goals start again from 1. Two regular goals and one GWS goal give the numbers 1,
            // 2, 1. This uses x.Period, so each goal needs its Period set.
            foreach (var e in Team.ActionsFor.Where(x => x is ActionGoalFor).OrderBy(x => x.PeriodNumber).ThenBy(x => x.TimeInPeriod).ThenBy(x => x.CreatedAt).Where(x => x.Period.Type != GameEnums.PeriodType.GWS))
            {
                goalinfolist.Add(new GoalInfo { GoalNumber = i++, Goal = (ActionGoalFor)e });
            }
            i = 1;
            foreach (var e in Team.ActionsFor.Where(x => x is ActionGoalFor).OrderBy(x => x.PeriodNumber).ThenBy(x => x.TimeInPeriod).ThenBy(x => x.CreatedAt).Where(x => x.Period.Type == GameEnums.PeriodType.GWS))
            {
                goalinfolist.Add(new GoalInfo {GoalNumber = i++, Goal = (ActionGoalFor)e });
            }
            return goalinfolist;
        }

        public List<ActionBase> ActionsForWithoutAgainst
        {
            get
            {
                return Team.ActionsFor.Where(x => x.IsActionForWithoutAgainst).ToList();
            }
        }

        public List<ActionBase> ActionsAgainst
        {
            get
            {
                // This list is filtered from Team.ActionsFor by IsActionAgainst, not taken from
                // the team's ActionsAgainst collection.
                return Team.ActionsFor.Where(x => x.IsActionAgainst).ToList();
            }
        }

        public bool AgainstEventExists(ActionBase opponentEv)
        {
            // A match needs the counterpart type from GetAgainstEvent and exactly the same
            // CreatedAt.
            return Team.ActionsFor.Any(x => x.Type == GameEnums.GetAgainstEvent(opponentEv.Type) && x.CreatedAt == opponentEv.CreatedAt);
        }

        public List<ValidEventResult> GetInvalidGoals(GameFile gf)
        {
            List<ValidEventResult> list = new List<ValidEventResult>();
            List<ActionGoalFor> goals = null;
            // The goals are copied into a list while holding the lock on the game. The validation
            // calls below then run on that copy, outside the lock.
            lock (Team.Game)
            {
                goals = Team.ActionsFor.OfType<ActionGoalFor>().ToList();
            }
            foreach (var actionGoal in goals)
            {
                // Validation is handed to the game file's Event helper. The EventId is only filled
                // in on results that fail.
                var validresult = gf.Game.Helper.Event.IsValidGoal(actionGoal);
                if (!validresult.Valid)
                {
                    validresult.EventId = actionGoal.EventId;
                    list.Add(validresult);
                }
            }
            return list;
        }

        public List<ValidEventResult> GetInvalidSaves(GameFile gf)
        {
            List<ValidEventResult> list = new List<ValidEventResult>();
            List<ActionSSGFor> goals = null;
            lock (Team.Game)
            {
                goals = Team.ActionsFor.OfType<ActionSSGFor>().ToList();
            }
            foreach (var actionSaves in goals)
            {
                // Each failing save result is added as the game file's helper returned it.
                var validresult = gf.Game.Helper.Event.IsValidSave(actionSaves);
                if (!validresult.Valid)
                {
                    list.Add(validresult);
                }
            }
            return list;
        }

        /// <summary>
        /// Validates EventIds that both Files has created to validate that nothing has changes since last file validation.
        /// </summary>
        public List<ValidEventResult> GetInvalidSharedEvents(ShotFile otherfile)
        {
            List<ValidEventResult> list = new List<ValidEventResult>();

            List<ActionBase> ourevents;
            ourevents = Team.Helper.Event.ActionsAgainst;

            List<ActionBase> otherevents;
            // The side in the other file comes from otherfile.Game.IsHomeClient. The client name
            // in the message comes from otherfile.IsHomeClient.
            if (otherfile.Game.IsHomeClient)
            {
                otherevents = otherfile.Game.HomeTeam.Helper.Event.ActionsForWithoutAgainst;
            }
            else
            {
                otherevents = otherfile.Game.GuestTeam.Helper.Event.ActionsForWithoutAgainst;
            }
            string clientname = otherfile.IsHomeClient ? "home" : "guest";
            foreach (var ev in ourevents)
            { //kolla om man har skapat connected event hos motståndaren i andra korten. Ha med ev.CreatedAt 
                var actiontype = otherfile.Game.Setup.ActionTypes.SingleOrDefault(x => x.Id == GameEnums.GetForEvent(ev.Type).ToId());
                // An against-event passes only if the other file holds a for-event of the matching
                // type with the same CreatedAt. Each one with no match becomes a failure entry.
                var exists = otherevents.Any(x => x.Type == GameEnums.GetForEvent(ev.Type) && x.CreatedAt == ev.CreatedAt);

                if (!exists)
                {
                    // actiontype comes from SingleOrDefault, so a type missing from the other
                    // file's setup falls back to the enum name when building the message.
                    list.Add(new ValidEventResult { Valid = false, EventId = ev.EventId, ErrorInfo = string.Format("{0} created at {1} is deleted in {2}client", actiontype != null ? actiontype.Name : GameEnums.GetForEvent(ev.Type).ToString(), ev.CreatedAt.ToRENTELIOLongTimeFormat(true), clientname) });
                }
            }

            return list;
        }

        public List<ValidEventResult> GetInvalidByPossessionEvents(FaceOffFile file)
        {
            List<ValidEventResult> list = new List<ValidEventResult>();
            // Only goals, SSG and SPG actions that have a TimeInPeriod are checked.
            Func<ActionBase, bool> filter = x => x.TimeInPeriod.HasValue && (x.Type == GameEnums.ActionType.G || x.Type == GameEnums.ActionType.SSG || x.Type == GameEnums.ActionType.SPG);
            var actioneventlist = Team.ActionsFor.Where(filter);
            // This uses the possession helper for the same side, home or guest, in the face-off
            // file.
            var possessionhelper = (Team.IsHome ? file.Game.HomeTeam : file.Game.GuestTeam).Helper.Possession;
            foreach (var actionevent in actioneventlist)
            {
                var valid = new ValidEventResult();
                valid.EventId = actionevent.EventId;
                valid.Valid = true;
                if (!possessionhelper.HasPossessionAtTime(actionevent.TimeInPeriod.Value, actionevent.PeriodNumber))
                {
                    // When the team had no possession at the action's time, the nearest possession
                    // interval is looked up. An entry is only added if the returned text passes
                    // HasValue().
                    var periodchanged = possessionhelper.GetClosestIntervallTo(actionevent.PeriodNumber, actionevent.TimeInPeriod.Value);
                    if (periodchanged.HasValue())
                    {
                        valid.ErrorInfo = periodchanged;
                        list.Add(valid);
                    }
                }
            }

            return list;
        }
    }

    /// <summary>
    /// Pairs a goal with the number that GoalInfoList gave it.
    /// </summary>
    public class GoalInfo
    {
        public int GoalNumber { get; internal set; }
        public ActionGoalFor Goal { get; internal set; }
    }
}
