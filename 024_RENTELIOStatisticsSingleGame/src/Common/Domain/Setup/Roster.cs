/*
 * Roster rules: counts of allowed players and goalkeepers, plus flags for required roles and
 * roster options. Each value is set only within the assembly and stays zero or false until set.
 */
using RENTELIO.Base.Extensions;

namespace RENTELIO.Statistics.SingleGame.Common.Domain.Setup
{
    public class Roster
    {
        public int AllowedPlayers { get; internal set; }
        public int AllowedGoalkeepers { get; internal set; }
        public bool AllowEG { get; internal set; }
        public bool IsAssistantCptMandatory { get; internal set; }
        public bool IsCaptainMandatory { get; internal set; }
        public bool IsStaringGKMandatory { get; internal set; }
        public bool AllowRosterPreRegistration { get; internal set; }
        public bool ShowBirthdate { get; internal set; }
    }
}
