using System.Linq;

namespace RENTELIO.Statistics.SingleGame.Game.Domain.Helpers.Team
{
    /// <summary>
    /// Event queries over one team's goals, penalties, penalty shots, goalkeeper substitutions and
    /// timeout.
    /// </summary>
    public class Event : Base
    {
        internal Event(Domain.Team team) : base(team)
        {
        }

        /// <summary>
        /// True when the team's timeout was taken at this second of this period.
        /// </summary>
        public bool IsTimeOutAtTime(int timeinperiod, int periodnumber)
        {
            return Team.HasTimeout && Team.Timeout.PeriodNumber == periodnumber && Team.Timeout.TimeInPeriod == timeinperiod;
        }

        public bool PeriodHasEvents(int periodnumber)
        {
            return Team.GoalFor.Any(x => x.PeriodNumber == periodnumber)
                || Team.GoalAgainst.Any(x => x.PeriodNumber == periodnumber)
                || Team.Penalties.Any(x => x.PeriodNumber == periodnumber)
                || Team.PenaltyShotFor.Any(x => x.PeriodNumber == periodnumber)
                || Team.PenaltyShotAgainst.Any(x => x.PeriodNumber == periodnumber)
                || Team.Substitutions.Any(x => x.PeriodNumber == periodnumber)
                || (Team.HasTimeout && Team.Timeout.PeriodNumber == periodnumber);
        }

        public bool PlayerHasEvents(int playerid)
        {
            return Team.GoalFor.Any(x => x.PlayerHasEvent(playerid))
                || Team.GoalAgainst.Any(x => x.PlayerHasEvent(playerid))
                || Team.Penalties.Any(x => x.PlayerHasEvent(playerid))
                || Team.PenaltyShotFor.Any(x => x.PlayerHasEvent(playerid))
                || Team.PenaltyShotAgainst.Any(x => x.PlayerHasEvent(playerid))
                || Team.Substitutions.Any(x => x.PlayerHasEvent(playerid));
        }

        /// <summary>
        /// True when the player has an event after the given time: in a later period, or later in
        /// the same period.
        /// </summary>
        public bool PlayerHasFutureEvents(int playerid, int timeinperiod, int periodnumber)
        {
            return Team.GoalFor.Any(x => isAfter(x, timeinperiod, periodnumber) && x.PlayerHasEvent(playerid))
                || Team.GoalAgainst.Any(x => isAfter(x, timeinperiod, periodnumber) && x.PlayerHasEvent(playerid))
                || Team.Penalties.Any(x => isAfter(x, timeinperiod, periodnumber) && x.PlayerHasEvent(playerid))
                || Team.PenaltyShotFor.Any(x => isAfter(x, timeinperiod, periodnumber) && x.PlayerHasEvent(playerid))
                || Team.PenaltyShotAgainst.Any(x => isAfter(x, timeinperiod, periodnumber) && x.PlayerHasEvent(playerid))
                || Team.Substitutions.Any(x => isAfter(x, timeinperiod, periodnumber) && x.PlayerHasEvent(playerid));
        }

        /// <summary>
        /// True when a goal of the team has no players on ice (plus/minus) entered.
        /// </summary>
        public bool GoalsWithoutPosNeg()
        {
            return Team.GoalFor.Any(x => !x.Positive.Any());
        }

        /// <summary>
        /// The team's standing at this second of this period, from the goals and scored penalty
        /// shots before it. A goal at the same second counts only from the next second on.
        /// </summary>
        public RENTELIO.Base.Enums.GameEnums.TeamStandingType GetStanding(int periodnumber, int timeinperiod)
        {
            int goalsfor = Team.GoalFor.Count(x => isBefore(x, timeinperiod, periodnumber))
                + Team.PenaltyShotFor.Count(x => x.Scored && isBefore(x, timeinperiod, periodnumber));
            int goalsagainst = Team.GoalAgainst.Count(x => isBefore(x, timeinperiod, periodnumber))
                + Team.PenaltyShotAgainst.Count(x => x.Scored && isBefore(x, timeinperiod, periodnumber));
            if (goalsfor == goalsagainst) { return RENTELIO.Base.Enums.GameEnums.TeamStandingType.Tied; }
            return goalsfor > goalsagainst ? RENTELIO.Base.Enums.GameEnums.TeamStandingType.Leading : RENTELIO.Base.Enums.GameEnums.TeamStandingType.Trailing;
        }

        private static bool isBefore(Events.EventBase e, int timeinperiod, int periodnumber)
        {
            return e.PeriodNumber < periodnumber || (e.PeriodNumber == periodnumber && e.TimeInPeriod < timeinperiod);
        }

        private static bool isAfter(Events.EventBase e, int timeinperiod, int periodnumber)
        {
            return e.PeriodNumber > periodnumber || (e.PeriodNumber == periodnumber && e.TimeInPeriod > timeinperiod);
        }
    }
}
