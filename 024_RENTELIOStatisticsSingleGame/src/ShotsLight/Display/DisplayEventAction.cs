/*
 * Adapts a shot-tracking action into a display event. The base receives the team, event id,
 * period, creation time and time in period. This class fills in the event name, action type, goal
 * details and jersey strings. The jersey properties test the action's runtime type and read the
 * matching jersey member.
 */
namespace RENTELIO.Statistics.SingleGame.ShotsLight.Display
{
    using System;
    using RENTELIO.Statistics.SingleGame.ShotsLight.Domain.Actions;
    using RENTELIO.Base.Enums;
    public class DisplayEventAction : DisplayEvent
    {
        /// <summary>
        /// Kept so the jersey properties can inspect the action's concrete type after construction.
        /// </summary>
        ActionBase action;

        public DisplayEventAction(ActionBase action)
            : base(action.Team, action.EventId, action.Period, action.CreatedAt, action.TimeInPeriod)
        {
            this.action = action;
            // An action with IsGWS set is labelled "GWS" whatever its action type. Otherwise the
            // label is ActionType's Name, or "???" when ActionType is null.
            if (action.IsGWS)
                this.EventName = "GWS";
            else
                this.EventName = action.ActionType != null ? action.ActionType.Name : "???";
            ActionType = action.Type;
            IsScoredGWS = action.IsScoredGWS;
            // Goal-only fields: an action whose Type is G must be an ActionGoalFor or the cast
            // throws. OpponentGoals is taken from the opposite side's GoalsFor.
            if (action.Type == GameEnums.ActionType.G)
            {
                var gf = (ActionGoalFor)action;
                OpponentGoals = gf.Opposite.GoalsFor;
                CausingSituationId = gf.CausingSituation?.Id;
                // The situation type id is kept only when a causing situation exists, that
                // situation HasTypes, and a SituationType is set; otherwise it is null.
                CausingSituationTypeId = gf.CausingSituation?.HasTypes == true && gf.SituationType != null ? (int?)gf.SituationType.Id : null; 
            }
        }

        public override string JerseyDisplay
        {
            get
            {
                // The checks run in order and the first matching type wins. Scorers, shooters and
                // other players each use their own jersey member, and any other action yields an
                // empty string.
                if (action is ActionGoalFor) return ((ActionGoalFor)action).ScorerJersey.ToString();
                if (action is ActionSSGFor) return ((ActionSSGFor)action).ShooterJersey.ToString();
                if (action is ActionSPGFor) return ((ActionSPGFor)action).ShooterJersey.ToString();
                if (action is ActionSBPFor) return ((ActionSBPFor)action).ShooterJersey.ToString();
                if (action is ActionSBLAFor) return ((ActionSBLAFor)action).PlayerJersey.ToString();
                if (action is ActionBodyCheckFor) return ((ActionBodyCheckFor)action).PlayerJersey.ToString();
                if (action is ActionBDCKAFor) return ((ActionBDCKAFor)action).PlayerJersey.ToString();
                if (action is ActionGiveawayFor) return ((ActionGiveawayFor)action).PlayerJersey.ToString();
                if (action is ActionTakeawayFor) return ((ActionTakeawayFor)action).PlayerJersey.ToString();
                return string.Empty;
            }
        }

        public override string OpponentJerseyDisplay
        {
            get
            {
                // For goals, a missing goalkeeper jersey gives null rather than an empty string;
                // actions of any other type give an empty string.
                if (action is ActionGoalFor) return ((ActionGoalFor)action).Opposite.GoalKeeperJersey?.ToString();
                if (action is ActionSSGFor) return ((ActionSSGFor)action).Opposite.GoalKeeperJersey.ToString();
                return string.Empty;
            }
        }
    }
}
