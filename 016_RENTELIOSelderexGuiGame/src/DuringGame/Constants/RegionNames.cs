/*
 * Names of the during-game UI regions: the left, center and right content areas, and the team
 * regions of the event forms.
 */
namespace RENTELIO.Selderex.Gui.Game.DuringGame.Constants
{
    public static class RegionNames
    {
        public const string LeftContentRegion = "DuringGameLeftContentRegion";
        public const string CenterContentRegion = "DuringGameCenterContentRegion";
        public const string RightContentRegion = "DuringGameRightContentRegion";

        /// <summary>
        /// These cover every event in GameEvent except the delayed penalty.
        /// </summary>
        public const string GKSubstTeamRegion = "GKSubstTeamRegion";
        public const string GoalTeamRegion = "GoalTeamRegion";
        public const string GWSTeamRegion = "GWSTeamRegion";
        public const string PenaltyTeamRegion = "PenaltyTeamRegion";
        public const string PenaltyShotTeamRegion = "PenaltyShotTeamRegion";
        public const string TimeOutTeamRegion = "TimeOutTeamRegion";
    }
}
