using RENTELIO.Base.Extensions;
using System.Xml.Linq;

namespace RENTELIO.Statistics.SingleGame.ShotsLight.Domain.Actions
{
    public static class ActionSPGExtensions
    {
        /// <summary>
        /// Parses an XML node for info on a 
        /// GameType 3
        /// Shot on Goal
        /// </summary>
        /// <param name="action">ActionSPGFor</param>
        /// <param name="element">XML Element</param>
        /// <returns>ActionSPGFor</returns>
        public static ActionSPGFor ParseSPGFor(this ActionSPGFor action, XElement element)
        {
            // The shooter's jersey is read before the base fields, and the same element is then
            // passed to ParseAction.
            action.ShooterJersey = element.ReadAInt("PlayerJersey");
           
            action.ParseAction(element);
            return action;
        }

        /// <summary>
        /// Parses an XML node for info on a 
        /// GameType 5
        /// Number of Shots by Opponent
        /// </summary>
        /// <param name="action">ActionSPGAgainst</param>
        /// <param name="element">XML Element</param>
        /// <returns>ActionSPGAgainst</returns>
        public static ActionSPGAgainst ParseSPGAgainst(this ActionSPGAgainst action, XElement element)
        {
            // This side keeps no jersey, so only the base fields are read.
            action.ParseAction(element);
            return action;
        }
    }
}
