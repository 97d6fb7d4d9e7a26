/*
 * Declares ActionBDCKA, an ActionBase subtype with no members of its own.
 */
using System.Xml.Serialization;
using RENTELIO.Selderex.Client.Common.CommonTypes;
using RENTELIO.Selderex.Client.Common.CommonTypes.Positions;

namespace RENTELIO.Selderex.Client.Shots.Types
{
    public class ActionBDCKA : ActionBase
    {
        public ActionBDCKA()
        { }

        /// <summary>
        /// Forwards all four arguments unchanged to ActionBase; pos defaults to null.
        /// </summary>
        public ActionBDCKA(Team team, PeriodLookup period, ActionType at, XYPosition pos=null) : base(team, period, at, pos)
        { }
    }
}
