/*
 * Command parameter strings naming each during-game event: delayed penalty, goalkeeper
 * substitution, GWS, goal, penalty, penalty shot and time-out.
 */
namespace RENTELIO.Selderex.Gui.Game.DuringGame.Constants.CommandArgs
{
    public static class GameEvent
    {
        public const string DelayedPenalty = "DelayedPenaltyEvent";
        public const string GKSubstitution = "GKSubstitutionEvent";
        public const string GWS = "GWSEvent";
        public const string Goal = "GoalEvent";
        public const string Penalty = "PenaltyEvent";
        public const string PenaltyShot = "PenaltyShotEvent";
        public const string TimeOut = "TimeOutEvent";
    }
}
