/*
 * Keys for values passed between during-game views on navigation, such as the selected team and
 * event, the game time and period, and penalty state.
 */
namespace RENTELIO.Selderex.Gui.Game.DuringGame.Constants
{
    public static class NavigationParameters
    {
        /// <summary>
        /// Because of nameof, each key's text equals its constant name, e.g. IsDelayedPenalty; the
        /// last two keys write that same text out as literals.
        /// </summary>
        public const string IsDelayedPenalty = nameof(IsDelayedPenalty);
        public const string IsDelayedPenaltyHome = nameof(IsDelayedPenaltyHome);

        public const string IsPenaltyEnded = nameof(IsPenaltyEnded);
        public const string HasUnendedPenalties = nameof(HasUnendedPenalties);
        public const string TeamWithUnendedPenalties = nameof(TeamWithUnendedPenalties);

        public const string SelectedTeamId = nameof(SelectedTeamId);
        public const string SelectedEventId = nameof(SelectedEventId);
        public const string CurrentGameTimeSeconds = nameof(CurrentGameTimeSeconds);
        public const string GameTime = nameof(GameTime);
        public const string GamePeriod = nameof(GamePeriod);
        public const string SelectedTeam = nameof(SelectedTeam);
        public const string SubscribeToTeamEvent = nameof(SubscribeToTeamEvent);
        public const string IsGKIn = "IsGKIn";
        public const string IsHomeTeam = "IsHomeTeam";
    }
}
