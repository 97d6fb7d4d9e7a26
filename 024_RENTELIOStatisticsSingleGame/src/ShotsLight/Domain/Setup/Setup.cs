/*
 * Game setup for this module and its XML parsing. The constructor creates empty ActionTypeGroups,
 * CausingSituations, GoalShotTypes and Events. Parse then fills the common periods and roster
 * first, followed by the custom sections, each from a child element of the setup node.
 */
using System.Xml.Linq;
using RENTELIO.Statistics.SingleGame.Common.Domain.Setup;
using RENTELIO.Statistics.SingleGame.Common.Domain;

namespace RENTELIO.Statistics.SingleGame.ShotsLight.Domain.Setup
{
    public static class SetupExtension
    {
        public static Setup Parse(this Setup setup, XElement node)
        {
            // A null node fails at once with a ValidationException. Child elements are passed on
            // as found, so a missing child reaches its section parser as null.
            if (node == null)
            {
                throw new Types.Infrastructure.Messages.ValidationException("Missing Setup node");
            }



            //Common
            Common.Domain.Setup.Periods.PeriodExtension.Parse(setup.Periods, node.Element("Periods"));
            RosterExtension.Parse(setup.Roster, node.Element("Roster"));


            //Custom
            ActionTypeExtension.Parse(setup.ActionTypeGroups, node.Element("ActionTypeGroups"));
            CausingSituationsExtension.Parse(setup.CausingSituations, node.Element("CausingSituations"));
            GoalShotTypesExtension.Parse(setup.GoalShotTypes, node.Element("GoalShotTypes"));

            return setup;
        }
    }
    public class Setup : GameSetupBase
    {
        #region Statting Situation

        public ActionTypeGroups ActionTypeGroups { get; internal set; }
        public CausingSituations CausingSituations { get; internal set; }
        public GoalShotTypes GoalShotTypes { get; internal set; }

        #endregion

        #region Backend

        public Events Events { get; internal set; }

        #endregion

        public Setup()
        {
            ActionTypeGroups = new ActionTypeGroups();
            CausingSituations = new CausingSituations();
            GoalShotTypes = new GoalShotTypes();

            Events = new Events();
        }

    }

    public class Events
    {
        public bool OnlyShots { get; set; }
    }
}
