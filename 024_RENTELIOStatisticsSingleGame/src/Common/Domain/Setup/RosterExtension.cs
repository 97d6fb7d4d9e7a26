/*
 * Copies the roster rules from a setup XML element onto a Roster and returns that same object.
 */
using System.Xml.Linq;
using RENTELIO.Base.Extensions;

namespace RENTELIO.Statistics.SingleGame.Common.Domain.Setup
{
    public static class RosterExtension
    {
        public static Roster Parse(this Roster obj, XElement node)
        {
            // The two counts use ReadAInt, and the six flags use nullable reads with defaults. A
            // missing AllowEG or AllowRosterPreRegistration becomes false, and the three Mandatory
            // flags and ShowBirthdate become true.
            obj.AllowedPlayers = node.ReadAInt("AllowedPlayers");
            obj.AllowedGoalkeepers = node.ReadAInt("AllowedGoalkeepers");
            obj.AllowEG = node.ReadABoolNull("AllowEG") ?? false;
            obj.IsAssistantCptMandatory = node.ReadABoolNull("IsAssistantCptMandatory") ?? true;
            obj.IsCaptainMandatory = node.ReadABoolNull("IsCaptainMandatory") ?? true;
            obj.IsStaringGKMandatory = node.ReadABoolNull("IsStaringGKMandatory") ?? true;
            obj.ShowBirthdate = node.ReadABoolNull("ShowBirthdate") ?? true;
            obj.AllowRosterPreRegistration = node.ReadABoolNull("AllowRosterPreRegistration") ?? false;
            return obj;
        }
    }
}
