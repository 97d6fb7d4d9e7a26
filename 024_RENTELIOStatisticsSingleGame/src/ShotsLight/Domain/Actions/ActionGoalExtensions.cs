using System;
using System.Linq;
using RENTELIO.Base.Extensions;
using System.Xml.Linq;

namespace RENTELIO.Statistics.SingleGame.ShotsLight.Domain.Actions
{
    public static class ActionGoalExtensions
    {
        /// <summary>
        /// Parses an XML node for info on a 
        /// GameType 1
        /// Goal
        /// </summary>
        /// <param name="action">ActionGoalFor</param>
        /// <param name="element">ActionGoalFor</param>
        /// <returns>ActionGoalFor</returns>
        public static ActionGoalFor ParseGoalFor(this ActionGoalFor action, XElement element)
        {

            // A missing GoalShotType element leaves ShotType unset; an Id with no match sets it to
            // null.
            XElement stnode = element.Element("GoalShotType");
            if (stnode != null)
            {
                // SingleOrDefault throws if the setup lists the same shot type Id twice.
                action.ShotType = action.Team.Game.Setup.GoalShotTypes.Types.SingleOrDefault(x => x.Id == stnode.ReadAIntNull("Id"));
            }

            XElement csnode = element.Element("CausingSituation");
            if (csnode != null)
            {
                // The causing situation is looked up in the game setup by Id, so it must be listed
                // there to be found.
                action.CausingSituation = action.Team.Game.Setup.CausingSituations.Situations.SingleOrDefault(x => x.Id == csnode.ReadAIntNull("Id"));

                // The Type attribute is read only when a matching situation was found and that
                // situation has subtypes.
                if (action.CausingSituation != null && action.CausingSituation.HasTypes)
                {
                    action.SituationType = action.CausingSituation.Types.SingleOrDefault(x => x.Id == csnode.ReadAIntNull("Type"));
                }
            }

            // The scorer jersey is required here, whereas the goalkeeper jersey on the opposing
            // side may be missing.
            action.ScorerJersey = element.ReadAInt("PlayerJersey");

            action.ParseAction(element);
            return action;
            
        }

        /// <summary>
        /// Parses an XML node for info on a 
        /// GameType 2
        /// Number of Goals By Opponent
        /// </summary>
        /// <param name="action">ActionGoalAgainst</param>
        /// <param name="element">XML Element</param>
        /// <returns>ActionGoalAgainst</returns>
        public static ActionGoalAgainst ParseGoalAgainst(this ActionGoalAgainst action, XElement element)
        {
            // The goalkeeper jersey is nullable, so a goal against with no recorded keeper still
            // parses.
            action.GoalKeeperJersey = element.ReadAIntNull("OpponentJersey");
            action.ParseAction(element);

            return action;
        }

    }
}
