using System.Xml.Linq;
using RENTELIO.Base.Extensions;

namespace RENTELIO.Statistics.SingleGame.ShotsLight.Domain.Actions
{
    public static class ActionSBPExtensions
    {
        /// <summary>
        /// Parses an XML node for info on a 
        /// GameType 14
        /// Penalty awarded
        /// </summary>
        /// <param name="action">ActionSBPFor</param>
        /// <param name="element">XML Element</param>
        /// <returns>ActionSBPFor</returns>
        public static ActionSBPFor ParseSBPFor(this ActionSBPFor action, XElement element)
        {
            // The shooter's jersey is taken from the PlayerJersey attribute, the same name the
            // other For parsers use.
            action.ShooterJersey = element.ReadAInt("PlayerJersey");
            
            action.ParseAction(element);

            return action;
        }

        /// <summary>
        /// Parses an XML node for info on a 
        /// GameType 17
        /// Penalty is awarded against
        /// </summary>
        /// <param name="action">ActionSBPAgainst</param>
        /// <param name="element">XML Element</param>
        /// <returns>ActionSBPAgainst</returns>
        public static ActionSBPAgainst ParseSBPAgainst(this ActionSBPAgainst action, XElement element)
        {
            // PlayerJersey is not read here, so it stays null after parsing.
            action.ParseAction(element);
            return action;
        }

    }
}
