using System.Xml.Linq;
using RENTELIO.Base.Extensions;

namespace RENTELIO.Statistics.SingleGame.ShotsLight.Domain.Actions
{
    public static class ActionSBLAExtensions
    {
        /// <summary>
        /// Parses an XML node for info on a 
        /// GameType 6
        /// Blocked Shot
        /// </summary>
        /// <param name="action">ActionSBLAFor</param>
        /// <param name="element">XML Element</param>
        /// <returns>ActionSBLAFor</returns>
        public static ActionSBLAFor ParseSBLAFor(this ActionSBLAFor action, XElement element)
        {
            // The jersey is read before the shared fields, and the same element is then passed to
            // ParseAction.
            action.PlayerJersey = element.ReadAInt("PlayerJersey");

            action.ParseAction(element);

            return action;
        }

        /// <summary>
        /// Parses an XML node for info on a 
        /// GameType 7
        /// Goalkeeper Blocked Shot
        /// </summary>
        /// <param name="action">ActionSBLAAgainst</param>
        /// <param name="element">XML Element</param>
        /// <returns>ActionSBLAAgainst</returns>
        public static ActionSBLAAgainst ParseSBLAAgainst(this ActionSBLAAgainst action, XElement element)
        {
            // No jersey is read for this side, so only the base fields are filled in.
            action.ParseAction(element);

            return action;
        }
    }
}
