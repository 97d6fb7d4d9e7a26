/*
 * Turns one action into a drawable event. When the action is an action against, the event is
 * credited to the opponent team. The constructor finds that team's side in the action's period,
 * flips it when mirrortext is set, and places the jersey number on the side away from the sign.
 * Goals also copy their pass position. JerseyDisplay picks the jersey field that fits the concrete
 * action type.
 */
using RENTELIO.Base.Enums;
using static RENTELIO.Base.Enums.GameEnums;
using RENTELIO.Statistics.SingleGame.Shots.Domain.Actions;

namespace RENTELIO.Statistics.SingleGame.Shots.Display
{
    public class DrawEventAction : DrawEvent
    {
        ActionBase action;

        public DrawEventAction(ActionBase action, bool mirrortext)
            : base(action.EventId, action.IsActionAgainst ? action.Team.Opponent : action.Team, action.PeriodNumber, action.Position, action.Type)
        {
            // Must be set before DrawingText is built, because the JerseyDisplay override reads
            // this field.
            this.action = action;
            // Uses PeriodNumber and Team as the base constructor set them, so the side belongs to
            // the credited team and not necessarily to action.Team.
            var period = this.Game.Helper.Period.GetPeriod(PeriodNumber);
            var side = Team.IsHome ? period.HomeSide : period.GuestSide;
            if (mirrortext)
            {
                side = (side == TeamEnums.Side.Left ? TeamEnums.Side.Right : TeamEnums.Side.Left);
            }
            // Example: sign "G" and jersey "12" give "12G" on the left side and "G12" on the
            // right.
            var format = side == TeamEnums.Side.Left ? "{1}{0}" : "{0}{1}";
            // "TD" stands in as the sign when the action has no ActionType.
            this.DrawingText = string.Format(format, action.ActionType != null ? action.ActionType.Sign : "TD", this.JerseyDisplay);
            if (action as ActionGoalFor != null)
            {
                var goalfor = action as ActionGoalFor;
                this.PassPosition = goalfor.PassPosition;
            }
        }

        public override string JerseyDisplay
        {
            get
            {
                if (action as ActionGoalFor != null)
                    return ((ActionGoalFor)action).ScorerJersey.ToString();
                if (action as ActionSSGFor != null)
                    return ((ActionSSGFor)action).ShooterJersey.ToString();
                if (action as ActionSPGFor != null)
                    return ((ActionSPGFor)action).ShooterJersey.ToString();
                if (action as ActionSBPFor != null)
                    return ((ActionSBPFor)action).ShooterJersey.ToString();
                if (action as ActionSBLAFor != null)
                    return ((ActionSBLAFor)action).PlayerJersey.ToString();
                if (action as ActionBodyCheckFor != null)
                    return ((ActionBodyCheckFor)action).PlayerJersey.ToString();
                if (action as ActionBDCKAFor != null)
                    return ((ActionBDCKAFor)action).PlayerJersey.ToString();
                if (action as ActionTodoFor != null)
                {
                    var todofor = (ActionTodoFor)action;
                    return todofor.PlayerJersey.HasValue ? todofor.PlayerJersey.Value.ToString() : string.Empty;
                }
                if (action as ActionGiveawayFor != null)
                    return ((ActionGiveawayFor)action).PlayerJersey.ToString();
                if (action as ActionTakeawayFor != null)
                    return ((ActionTakeawayFor)action).PlayerJersey.ToString();
                // Action types not matched above have no jersey, so their drawing text is the sign
                // alone.
                return string.Empty;
            }
        }
    }
}
