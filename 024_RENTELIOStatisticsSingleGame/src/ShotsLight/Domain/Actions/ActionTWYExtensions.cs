using RENTELIO.Base.Extensions;
using System.Xml.Linq;

namespace RENTELIO.Statistics.SingleGame.ShotsLight.Domain.Actions
{
    public static class ActionTWYExtensions
    {
        /// <summary>
        /// Parses an XML node for info on a 
        /// GameType 15
        /// Team Takeaway
        /// </summary>
        /// <param name="action">ActionTakeawayFor</param>
        /// <param name="element">XML Element</param>
        /// <returns>ActionTakeawayFor</returns>
        public static ActionTakeawayFor ParseTWYFor(this ActionTakeawayFor action, XElement element)
        {
            // The jersey is read first, then the same element is passed to ParseAction for the
            // shared fields.
            action.PlayerJersey = element.ReadAInt("PlayerJersey");

            action.ParseAction(element);

            return action;
        }

        /// <summary>
        /// Parses an XML node for info on a 
        /// GameType 16
        /// Opponent Takeaway
        /// </summary>
        /// <param name="action">ActionTakeawayAgainst</param>
        /// <param name="element">XML Element</param>
        /// <returns>ActionTakeawayAgainst</returns>
        public static ActionTakeawayAgainst ParseTWYAgainst(this ActionTakeawayAgainst action, XElement element)
        {
            // Only the shared fields are read; this side keeps no jersey.
            action.ParseAction(element);
            return action;
        }



    }
}
