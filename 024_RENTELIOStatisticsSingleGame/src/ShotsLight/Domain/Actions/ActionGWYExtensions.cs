using RENTELIO.Base.Extensions;
using System.Xml.Linq;

namespace RENTELIO.Statistics.SingleGame.ShotsLight.Domain.Actions
{
    public static class ActionGWYExtensions
    {
        /// <summary>
        /// Parses an XML node for info on a 
        /// GameType 8
        /// Team Play - Team Giveaway
        /// </summary>
        /// <param name="action">ActionGiveawayFor</param>
        /// <param name="element">XML Element</param>
        /// <returns>ActionGiveawayFor</returns>
        public static ActionGiveawayFor ParseGWYFor(this ActionGiveawayFor action, XElement element)
        {
            // The jersey is read before ParseAction runs, and the base parsing gets the same
            // element afterwards.
            action.PlayerJersey = element.ReadAInt("PlayerJersey");

            action.ParseAction(element);

            return action;
        }

        /// <summary>
        /// Parses an XML node for info on a 
        /// GameType 9
        /// Number of Giveaways By Opponent
        /// </summary>
        /// <param name="action">ActionGiveawayAgainst</param>
        /// <param name="element">XML Element</param>
        /// <returns>ActionGiveawayAgainst</returns>
        public static ActionGiveawayAgainst ParseGWYAgainst(this ActionGiveawayAgainst action, XElement element)
        {
            // Only the shared fields are read, because this side stores no jersey.
            action.ParseAction(element);
            return action;
        }
        


    }
   
}
