using RENTELIO.Base.Extensions;
using System.Xml.Linq;

namespace RENTELIO.Statistics.SingleGame.ShotsLight.Domain.Actions
{
    public static class ActionSSGExtensions
    {
        /// <summary>
        /// Parses an XML node for info on a 
        /// GameType 2
        /// Shot on Goal
        /// </summary>
        /// <param name="action">ActionSSGFor</param>
        /// <param name="element">XML Element</param>
        /// <returns>ActionSSGFor</returns>
        public static ActionSSGFor ParseSSGFor(this ActionSSGFor action, XElement element)
        {
            // The shooter's jersey is taken from PlayerJersey, the same attribute the other For
            // parsers use.
            action.ShooterJersey = element.ReadAInt("PlayerJersey");
            
            action.ParseAction(element);
            return action;
        }

        /// <summary>
        /// Parses an XML node for info on a 
        /// GameType 4
        /// Goalkeeper Shot on Goal
        /// </summary>
        /// <param name="action">ActionSSGAgainst</param>
        /// <param name="element">XML Element</param>
        /// <returns>ActionSSGAgainst</returns>
        public static ActionSSGAgainst ParseSSGAgainst(this ActionSSGAgainst action, XElement element)
        {
            // Required, unlike the optional goalkeeper jersey on a goal against.
            action.GoalKeeperJersey = element.ReadAInt("OpponentJersey");
            // Optional, so a missing OpponentGoals attribute leaves GoalsFor null.
            action.GoalsFor = element.ReadAIntNull("OpponentGoals");


            // The shared fields are filled after the action's own attributes.
            action.ParseAction(element);
            return action;
        }
    }
   
}
