/*
 * Declares ActionBodyCheck, an ActionBase subtype that adds nothing, so only its class sets it
 * apart from sibling subtypes.
 */
using System.Xml.Serialization;
using RENTELIO.Selderex.Client.Common.CommonTypes;
using RENTELIO.Selderex.Client.Common.CommonTypes.Positions;

namespace RENTELIO.Selderex.Client.Shots.Types
{
    public class ActionBodyCheck : ActionBase
    {
        public ActionBodyCheck()
        { }

        /// <summary>
        /// Passes team, period, action type and optional position straight to ActionBase.
        /// </summary>
        public ActionBodyCheck(Team team, PeriodLookup period, ActionType at, XYPosition pos=null) : base(team, period, at, pos)
        { }
    }
}
