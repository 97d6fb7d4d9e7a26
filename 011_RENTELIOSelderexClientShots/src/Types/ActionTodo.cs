/*
 * Declares ActionTodo, an ActionBase subtype whose extra constructor lets callers create it
 * without an action type.
 */
using System.Xml.Serialization;
using RENTELIO.Selderex.Client.Common.CommonTypes;
using RENTELIO.Selderex.Client.Common.CommonTypes.Positions;

namespace RENTELIO.Selderex.Client.Shots.Types
{
    public class ActionTodo : ActionBase
    {
        public ActionTodo()
        { }

        public ActionTodo(Team team, PeriodLookup period, ActionType at, XYPosition pos=null) : base(team, period, at, pos)
        { }
        /// <summary>
        /// Chains to the four-argument constructor with null as the action type, so ActionBase
        /// receives null there.
        /// </summary>
        public ActionTodo(Team team, PeriodLookup period, XYPosition pos = null) : this(team, period, null, pos)
        { }

    }
}
