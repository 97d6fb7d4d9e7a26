/*
 * Parses takeaway XML into both sides; the for side reads IsPossible first and reads the jersey
 * only when the takeaway is not possible.
 */
using System.Xml.Linq;
using RENTELIO.Base.Extensions;

namespace RENTELIO.Statistics.SingleGame.Shots.Domain.Actions
{
    public static class ActionTWYExtensions
    {
        public static ActionTakeawayFor ParseTWYFor(this ActionTakeawayFor action, XElement element)
        {
            // A missing IsPossible attribute means false, and the jersey is then read as a
            // non-nullable int.
            action.IsPossible = element.ReadABoolNull("IsPossible") ?? false;
            if (!action.IsPossible)
                action.PlayerJersey = element.ReadAInt("PlayerJersey");
            action.ParseAction(element);
            return action;
        }

        public static ActionTakeawayAgainst ParseTWYAgainst(this ActionTakeawayAgainst action, XElement element)
        {
            action.ParseAction(element);
            return action;
        }
    }
}
