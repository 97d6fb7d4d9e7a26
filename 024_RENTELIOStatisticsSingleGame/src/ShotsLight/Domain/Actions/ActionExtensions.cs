/*
 * Reads the fields common to all actions from an XML element, fills the given action and returns
 * it so calls can be chained.
 */
using System.Xml.Linq;
using RENTELIO.Base.Enums;
using RENTELIO.Base.Extensions;
using GameEnums = RENTELIO.Base.Enums.GameEnums;


namespace RENTELIO.Statistics.SingleGame.ShotsLight.Domain.Actions
{
    public static class ActionExtensions
    {
        public static ActionBase ParseAction(this ActionBase action, XElement element)
        {
            // When the reader yields null, the situation defaults to EQ, so every parsed action
            // has a situation.
            action.GameSituation = element.ReadAEnumNull<GameEnums.GameSituation>("GameSituation") ?? GameEnums.GameSituation.EQ;
            
            action.CreatedAt = element.ReadADateTime("CreatedAt");
            action.TimeInPeriod = element.ReadAIntNull("Time");

            return action;
        }
    }
}
