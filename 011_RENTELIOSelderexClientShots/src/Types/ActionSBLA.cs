/*
 * Declares ActionSBLA, an ActionBase subtype that adds no members and only relays constructor
 * arguments.
 */
using System.Xml.Serialization;
using RENTELIO.Selderex.Client.Common.CommonTypes;
using RENTELIO.Selderex.Client.Common.CommonTypes.Positions;

namespace RENTELIO.Selderex.Client.Shots.Types
{
    public class ActionSBLA : ActionBase
    {
        public ActionSBLA()
        { }

        /// <summary>
        /// Relays every argument to ActionBase unchanged, with pos null when omitted.
        /// </summary>
        public ActionSBLA(Team team, PeriodLookup period, ActionType at, XYPosition pos=null) : base(team, period, at, pos)
        { }
    }
}
