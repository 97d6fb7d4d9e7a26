/*
 * Measures how one team's regular-period timeout relates to the score, from that team's side. The
 * constructor keeps only regular-period goals and penalty shots for and against, and creates the
 * For outcome. Run then finds the team's timeout and counts events strictly before and strictly
 * after its time. It records goal counts and the standing before the timeout and at the end, then
 * classifies the timeout as improving, worsening or not affecting the standing. Penalty shots
 * count the same as goals, and each Run call adds to For, so calling it twice counts the timeout
 * twice.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RENTELIO.Statistics.SingleGame.Game.Domain;
using RENTELIO.Statistics.SingleGame.Game.Domain.Events;
using RENTELIO.Base.Enums;

namespace RENTELIO.Statistics.SingleGame.Game.Statistics.TimeOut.Calculate
{
    public class TimeOutCalculator
    {
        private Domain.Game _Game;
        private List<GoalFor> _GoalsFor;
        private List<GoalAgainst> _GoalsAgainst;
        private List<PenaltyShotFor> _PenaltyShotsFor;
        private List<PenaltyShotAgainst> _PenaltyShotsAgainst;
        private GameEnums.HomeGuest _CurrentTeam;

        public TeamTimeOutOutcome For;

        public TimeOutCalculator(Domain.Game g, GameEnums.HomeGuest e, List<GoalFor> goalsFor, List<PenaltyShotFor> psFor, List<GoalAgainst> goalsAgainst, List<PenaltyShotAgainst> pShotAgainst)
        {
            this._Game = g;
            // Filtering here means every count in Run covers regular periods only; overtime and
            // shootout events never affect the before/after split.
            this._GoalsAgainst = goalsAgainst.Where(x => x.Period.Type == GameEnums.PeriodType.Regular).ToList();
            this._GoalsFor = goalsFor.Where(x => x.Period.Type == GameEnums.PeriodType.Regular).ToList();
            this._CurrentTeam = e;

            this._PenaltyShotsFor = psFor.Where(x => x.Period.Type == GameEnums.PeriodType.Regular).ToList();
            this._PenaltyShotsAgainst = pShotAgainst.Where(x => x.Period.Type == GameEnums.PeriodType.Regular).ToList();

            this.For = new TeamTimeOutOutcome(this._CurrentTeam);
        }

        public void Run()
        {
            var _team = GameEnums.HomeGuest.Home == this._CurrentTeam ? this._Game.HomeTeam : this._Game.GuestTeam;

            // A missing timeout, or one taken outside regular time, leaves For untouched,
            // including TotalCalled.
            if (!_team.HasTimeout || _team.Timeout.Period.Type != GameEnums.PeriodType.Regular)
            {
                return;
            }

            var _timeout = _team.Timeout;

            this.For.TotalCalled += 1;

            // The comparison is strict < here and > below, so an event whose TotalTime equals the
            // timeout's falls into neither bucket and is also left out of the final score.
            int _GoalsBeforeGoalsFor = this._GoalsFor.Count(x => x.TotalTime < _timeout.TotalTime) + this._PenaltyShotsFor.Count(x => x.TotalTime < _timeout.TotalTime);

            int _GoalsBeforeGoalsAgainst = this._GoalsAgainst.Count(x => x.TotalTime < _timeout.TotalTime) + this._PenaltyShotsAgainst.Count(x => x.TotalTime < _timeout.TotalTime);

            this.For[TeamTimeOutOutcome.TimeoutTimeType.Before, true] += _GoalsBeforeGoalsFor;
            this.For[TeamTimeOutOutcome.TimeoutTimeType.Before, false] += _GoalsBeforeGoalsAgainst;

            var _res1 = _GoalsBeforeGoalsFor == _GoalsBeforeGoalsAgainst ? Base.Enums.GameEnums.TeamStandingType.Tied : (_GoalsBeforeGoalsFor > _GoalsBeforeGoalsAgainst ? Base.Enums.GameEnums.TeamStandingType.Leading : Base.Enums.GameEnums.TeamStandingType.Trailing);

            // Standing indicators are set to 1, not added to, while the goal counts are
            // accumulated.
            this.For[TeamTimeOutOutcome.TimeoutTimeType.Before, _res1] = 1;

            int _GoalsAfterGoalsFor = this._GoalsFor.Count(x => x.TotalTime > _timeout.TotalTime) + this._PenaltyShotsFor.Count(x => x.TotalTime > _timeout.TotalTime);

            int _GoalsAfterGoalsAgainst = this._GoalsAgainst.Count(x => x.TotalTime > _timeout.TotalTime) + this._PenaltyShotsAgainst.Count(x => x.TotalTime > _timeout.TotalTime);

            // The final regular-period score is built from the two buckets: the score at the end
            // of regular time minus any events at the timeout's exact time.
            var _score1 = _GoalsBeforeGoalsFor + _GoalsAfterGoalsFor;
            var _score2 = _GoalsBeforeGoalsAgainst + _GoalsAfterGoalsAgainst;

            var _res2 = _score1 == _score2 ? Base.Enums.GameEnums.TeamStandingType.Tied : (_score1 > _score2 ? Base.Enums.GameEnums.TeamStandingType.Leading : Base.Enums.GameEnums.TeamStandingType.Trailing);
            this.For[TeamTimeOutOutcome.TimeoutTimeType.After, _res2] = 1;

            this.For[TeamTimeOutOutcome.TimeoutTimeType.After, true] += _GoalsAfterGoalsFor;
            this.For[TeamTimeOutOutcome.TimeoutTimeType.After, false] += _GoalsAfterGoalsAgainst;


            // Leading before: still ahead is no impact, and level or behind is worsened. Tied
            // before: ahead improves, level is no impact, and behind worsens. Trailing before:
            // level or ahead improves, and still behind is no impact. Example: 1–2 at the timeout
            // and 2–0 afterwards gives 3–2, so Improven rises by one.
            if (_res1 == Base.Enums.GameEnums.TeamStandingType.Leading)
            {
                if (_score1 > _score2)
                {
                    this.For.NoImpact += 1;
                }
                else if (_score1 < _score2 || _score1 == _score2)
                {
                    this.For.Worsen += 1;
                }
            }
            else if (_res1 == Base.Enums.GameEnums.TeamStandingType.Tied)
            {
                if (_score1 > _score2)
                {
                    this.For.Improven += 1;
                }
                else if (_score1 == _score2)
                {
                    this.For.NoImpact += 1;
                }
                else if (_score1 < _score2)
                {
                    this.For.Worsen += 1;
                }
            }
            else if (_res1 == Base.Enums.GameEnums.TeamStandingType.Trailing)
            {
                if (_score1 > _score2 || _score1 == _score2)
                {
                    this.For.Improven += 1;
                }
                else if (_score1 < _score2)
                {
                    this.For.NoImpact += 1;
                }
            }
        }
    }
}
