/*
 * Declares ActionSSG, an ActionBase subtype with no extra members, relaying construction entirely
 * to ActionBase.
 */
using System.Xml.Serialization;
using RENTELIO.Selderex.Client.Common.CommonTypes;
using RENTELIO.Selderex.Client.Common.CommonTypes.Positions;

namespace RENTELIO.Selderex.Client.Shots.Types
{
    public class ActionSSG : ActionBase
    {
        public ActionSSG()
        { }

        /// <summary>
        /// Hands all four arguments to ActionBase; pos is null when omitted.
        /// </summary>
        public ActionSSG(Team team, PeriodLookup period, ActionType at, XYPosition pos=null) : base(team, period, at, pos)
        { }
    }
}
