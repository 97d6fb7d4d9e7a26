/*
 * Extends ActionBase with three goal-specific positions that no constructor sets, so callers
 * assign them through their setters.
 */
using System.Xml.Serialization;
using RENTELIO.Selderex.Client.Common.CommonTypes;
using RENTELIO.Selderex.Client.Common.CommonTypes.Positions;

namespace RENTELIO.Selderex.Client.Shots.Types
{
    public class ActionGoal : ActionBase
    {
        public XYPosition PassPosition { get; set; }
        public XYPosition PuckGoalPosition { get; set; }
        public GoalKeeperPosition GoalKeeperPosition { get; set; }

        public ActionGoal()
        { }

        /// <summary>
        /// Only the base members are initialised here; PassPosition and PuckGoalPosition stay null
        /// until assigned.
        /// </summary>
        public ActionGoal(Team team, PeriodLookup period, ActionType at, XYPosition pos=null) : base(team, period, at, pos)
        { }
    }
}
