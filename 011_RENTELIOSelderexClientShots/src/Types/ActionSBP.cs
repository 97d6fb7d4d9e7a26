/*
 * Declares ActionSBP, an ActionBase subtype with no extra state, distinguished from siblings only
 * by its class.
 */
using System.Xml.Serialization;
using RENTELIO.Selderex.Client.Common.CommonTypes;
using RENTELIO.Selderex.Client.Common.CommonTypes.Positions;

namespace RENTELIO.Selderex.Client.Shots.Types
{
    public class ActionSBP : ActionBase
    {
        public ActionSBP()
        { }

        /// <summary>
        /// Relays every argument to ActionBase; pos is null unless supplied.
        /// </summary>
        public ActionSBP(Team team, PeriodLookup period, ActionType at, XYPosition pos=null) : base(team, period, at, pos)
        { }
    }
}
