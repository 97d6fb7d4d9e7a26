namespace RENTELIO.Statistics.SingleGame.Game.Domain.Setup
{
    /// <summary>
    /// Setup/GoalParticipation: whether the players on ice (plus/minus) must be given with a goal.
    /// </summary>
    public class GoalParticipation
    {
        public bool IsMandatory { get; internal set; }
        public bool ScorerAndAssistantDefault { get; internal set; }
    }
}
