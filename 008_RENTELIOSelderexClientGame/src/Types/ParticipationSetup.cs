namespace RENTELIO.Selderex.Client.Game.Types;

/// <summary>
/// Goal participation setup of the game: whether plus/minus participants must be given, and
/// whether the scorer and assistants are put among them by default.
/// </summary>
public class ParticipationSetup {
    public bool IsMandatory { get; internal set; }
    public bool ScorerAndAssistantDefault { get; internal set; }
}
