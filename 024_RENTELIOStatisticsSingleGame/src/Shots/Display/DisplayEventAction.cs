/*
 * Adapts one parsed shot-statistics action into a display row. The constructor copies the base
 * fields and sets the event name. For goals it also sets the opposing side's goal count, and for
 * giveaways and takeaways the possible flag. JerseyDisplay, IsValid and ErrorInfo test the kept
 * action against a fixed list of concrete action types in order. The first match decides, and a
 * type not listed falls through to an empty jersey, valid, and no error text.
 */
using RENTELIO.Statistics.SingleGame.Shots.Domain.Actions;
using EventType = RENTELIO.Base.Enums.GameEnums.ActionType;

namespace RENTELIO.Statistics.SingleGame.Shots.Display
{
    public class DisplayEventAction : DisplayEvent
    {
        /// <summary>
        /// Kept so the overridden getters read type-specific fields on every call instead of values
        /// taken at construction.
        /// </summary>
        private ActionBase action;

        public DisplayEventAction(ActionBase action) : base(action.Team, action.EventId, action.Period, action.CreatedAt, action.TimeInPeriod)
        {
            this.action = action;
            // The IsGWS flag takes priority over the action type's own name; a missing ActionType
            // object yields "???".
            if (action.IsGWS)
            {
                EventName = "GWS";
            }
            else
            {
                EventName = action.ActionType != null ? action.ActionType.Name : "???";
            }

            IsScoredGWS = action.IsScoredGWS;
            ActionType = action.Type;
            // Each cast assumes the type code matches the concrete class; a G action that is not
            // an ActionGoalFor throws InvalidCastException here.
            if (action.Type == EventType.G)
                OpponentGoals = ((ActionGoalFor)action).Opposite.GoalsFor;
            if (action.Type == EventType.GWY)
                IsPossible = ((ActionGiveawayFor)action).IsPossible;
            if (action.Type == EventType.TWY)
                IsPossible = ((ActionTakeawayFor)action).IsPossible;
        }

        public override string JerseyDisplay
        {
            get
            {
                if (this.action is ActionGoalFor)
                    return ((ActionGoalFor)this.action).ScorerJersey.ToString();
                if (this.action is ActionSSGFor)
                    return ((ActionSSGFor)this.action).ShooterJersey.ToString();
                if (this.action is ActionSPGFor)
                    return ((ActionSPGFor)this.action).ShooterJersey.ToString();
                if (this.action is ActionSBPFor)
                    return ((ActionSBPFor)this.action).ShooterJersey.ToString();
                if (this.action is ActionSBLAFor)
                    return ((ActionSBLAFor)this.action).PlayerJersey.ToString();
                if (this.action is ActionBodyCheckFor)
                    return ((ActionBodyCheckFor)this.action).PlayerJersey.ToString();
                if (this.action is ActionBDCKAFor)
                    return ((ActionBDCKAFor)this.action).PlayerJersey.ToString();
                if (this.action is ActionGiveawayFor)
                {
                    var aex = ((ActionGiveawayFor)this.action);
                    if (!aex.PlayerJersey.HasValue)
                        return string.Empty;
                    return aex.PlayerJersey.ToString();
                }
                if (this.action is ActionTakeawayFor)
                {
                    var aex = ((ActionTakeawayFor)this.action);
                    if (!aex.PlayerJersey.HasValue)
                        return string.Empty;
                    return aex.PlayerJersey.ToString();
                }
                if (this.action is ActionTodoFor)
                {
                    var aex = (ActionTodoFor)this.action;
                    if (!aex.PlayerJersey.HasValue)
                        return string.Empty;
                    return aex.PlayerJersey.Value.ToString();
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Goals, shots and player actions are valid only when their ...OrNull lookup finds a
        /// player for the recorded jersey on the team.
        /// </summary>
        public override bool IsValid
        {
            get
            {
                if (this.action is ActionGoalFor)
                    return ((ActionGoalFor)this.action).ScorerOrNull != null;
                if (this.action is ActionSSGFor)
                {
                    var aex = (ActionSSGFor)this.action;
                    // An SSG also needs the goalkeeper on the linked opposite action, so Opposite
                    // must be set or this throws.
                    return aex.ShooterOrNull != null && aex.Opposite.GoalKeeperOrNull != null;
                }
                if (this.action is ActionSBPFor)
                    return ((ActionSBPFor)this.action).ShooterOrNull != null;
                if (this.action is ActionSPGFor)
                    return ((ActionSPGFor)this.action).ShooterOrNull != null;
                if (this.action is ActionSBLAFor)
                    return ((ActionSBLAFor)this.action).PlayerOrNull != null;
                if (this.action is ActionBDCKAFor)
                    return ((ActionBDCKAFor)this.action).PlayerOrNull != null;
                if (this.action is ActionGiveawayFor)
                {
                    var aex = (ActionGiveawayFor)this.action;
                    // A possible giveaway or takeaway counts as valid even without a player.
                    if (aex.IsPossible)
                        return true;
                    return aex.PlayerOrNull != null;
                }
                if (this.action is ActionTakeawayFor)
                {
                    var aex = (ActionTakeawayFor)this.action;
                    if (aex.IsPossible)
                        return true;
                    return aex.PlayerOrNull != null;
                }
                if (this.action is ActionTodoFor)
                {
                    return false;
                }
                // Anything not matched above, including ActionBodyCheckFor and every against
                // action, is valid.
                return true;
            }
        }

        /// <summary>
        /// Follows the same checks as IsValid and returns the first missing item as text. For
        /// example, an SSG with neither shooter nor goalkeeper reports only "Shooter is missing".
        /// Possible giveaways and takeaways are valid yet still return a note, so non-empty text
        /// here does not by itself mean the row is invalid.
        /// </summary>
        public override string ErrorInfo
        {
            get
            {
                if (this.action is ActionGoalFor)
                    return ((ActionGoalFor)this.action).ScorerOrNull == null ? "Scorer is missing" : string.Empty;
                if (this.action is ActionSSGFor)
                {
                    var aex = (ActionSSGFor)this.action;
                    if (aex.ShooterOrNull == null)
                        return "Shooter is missing";
                    if (aex.Opposite.GoalKeeperOrNull == null)
                        return "Oponent goalkeeper is missing";
                    return string.Empty;
                }
                if (this.action is ActionSBPFor)
                    return ((ActionSBPFor)this.action).ShooterOrNull == null ? "Shooter is missing" : string.Empty;
                if (this.action is ActionSPGFor)
                    return ((ActionSPGFor)this.action).ShooterOrNull == null ? "Shooter is missing" : string.Empty;
                if (this.action is ActionSBLAFor)
                    return ((ActionSBLAFor)this.action).PlayerOrNull == null ? "Player is missing" : string.Empty;
                if (this.action is ActionBDCKAFor)
                    return ((ActionBDCKAFor)this.action).PlayerOrNull == null ? "Player is missing" : string.Empty;
                if (this.action is ActionGiveawayFor)
                {
                    var aex = (ActionGiveawayFor)this.action;
                    if (aex.IsPossible)
                        return "Possible giveaway";
                    return aex.PlayerOrNull == null ? "Player is missing" : string.Empty;
                }
                if (this.action is ActionTakeawayFor)
                {
                    var aex = (ActionTakeawayFor)this.action;
                    if (aex.IsPossible)
                        return "Possible takeaway";
                    return aex.PlayerOrNull == null ? "Player is missing" : string.Empty;
                }
                if (this.action is ActionTodoFor)
                    return "Todo is not valid";
                return string.Empty;
            }
        }
    }
}
