/*
 * A giveaway action that adds nothing to ActionBase; one constructor takes no arguments and the
 * other passes team, period, type and optional position to the base.
 */
using RENTELIO.Selderex.Client.Common.CommonTypes;
using RENTELIO.Selderex.Client.Common.CommonTypes.Positions;

namespace RENTELIO.Selderex.Client.Shots.Types
{
    public class ActionGiveaway : ActionBase
    {
        public ActionGiveaway()
        { }

        public ActionGiveaway(Team team, PeriodLookup period, ActionType at, XYPosition pos=null) : base(team, period, at, pos)
        { }
    }
}
