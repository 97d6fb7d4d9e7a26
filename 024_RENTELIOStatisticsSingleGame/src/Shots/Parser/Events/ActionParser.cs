/*
 * Turns an Action event from the shot file into a paired For/Against action record for the two
 * teams of a game, or removes such records. Unless the event is a delete, the constructor checks
 * that the Action element, team and period are present. Run then either deletes by event id, or
 * looks up the action type by its code, builds the pair through parseAction and one of the
 * per-type builders, and adds the For half to the team and the Against half to its opponent. An
 * edit reuses the edited event's id and replaces the earlier pair only after the new one is built.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using RENTELIO.Base.Extensions;
using RENTELIO.Statistics.SingleGame.Common.Domain.Setup;
using RENTELIO.Statistics.SingleGame.Shots.Domain;
using RENTELIO.Statistics.SingleGame.Shots.Domain.Actions;
using RENTELIO.Types.Infrastructure.Messages;
using GameEnums = RENTELIO.Base.Enums.GameEnums;

namespace RENTELIO.Statistics.SingleGame.Shots.Parser.Events
{
    class ActionParser : EventParserBase
    {
        /// <summary>
        /// Set only for non-delete events; every builder reads from it, so Run must not reach them
        /// on a delete.
        /// </summary>
        private XElement actionelement;

        public ActionParser(XElement element)
            : base(ShotFileEvent.Action, element)
        {
            // A delete event needs none of the action data, so its element is not checked and
            // actionelement stays null.
            if (!DeleteId.HasValue)
            {
                actionelement = element.Element("Action");
                if (actionelement == null)
                    throw new ValidationException("Missing Action Element for Action Event");

                if (!TeamId.HasValue)
                    throw new ValidationException("TeamId missing - Action");

                if (!Period.HasValue)
                    throw new ValidationException("Period missing - Action");
            }
        }

        public override void Run(Domain.Game game)
        {
            // Removes every action carrying DeleteId from both teams and stops; the event's own Id
            // is not stored anywhere.
            if (DeleteId.HasValue)
            {
                deleteAction(game, DeleteId.Value);
                return;
            }

            // An edit keeps the id of the event it replaces, so a later delete or edit naming that
            // id still finds the new pair. Example: event 15 with EditEventId 9 stores its actions
            // under 9.
            var newid = EditId ?? Id;

            // TeamId.Value cannot be null here, because the constructor required it for every
            // non-delete event.
            var team = game.Helper.GetTeamById(TeamId.Value);

            
            ActionType actionType = null;
            var code = actionelement.ReadAStringNull("Code");
            if (!string.IsNullOrEmpty(code))
            {
                actionType = game.Setup.ActionTypes.SingleOrDefault(x => x.Code == code);
                if (actionType == null)
                    throw new ValidationException("Could not handle Action Type '{0}' ", code);
            }
           
            // The setup entry's Id is converted to the enum value that picks the builder below.
            var typeenum = actionType != null? actionType.Id.ToEnum<GameEnums.ActionType>() : GameEnums.ActionType.Todo;

            var actions = parseAction(typeenum, newid, team);
            // Types with no builder yield a null pair, and the event is ignored. For an edit, the
            // earlier pair is kept because the delete below is not reached.
            if(actions.Item1 == null || actions.Item2 == null)
                return;

            actions.Item1.ActionType = actionType;
            actions.Item2.ActionType = actionType;

            // Deleting only after building means a parse failure throws before the game changes.
            // The new pair already carries EditId but is added after the delete, so it is not
            // removed with the old one.
            if (EditId.HasValue)
                deleteAction(game, EditId.Value);

            // The For half goes to the acting team and the Against half to its opponent, so each
            // team sees the event from its own side.
            team.ActionsFor.Add(actions.Item1);
            team.Opponent.ActionsAgainst.Add(actions.Item2);
        }

        /// <summary>
        /// Scans all four collections because the id may belong to either team, and each pair
        /// spreads one id over a For list and an Against list. RemoveWhere drops every match, so an
        /// unknown id changes nothing.
        /// </summary>
        private void deleteAction(Domain.Game game, int eventid)
        {
            game.HomeTeam.ActionsFor.RemoveWhere(x => x.EventId == eventid);
            game.HomeTeam.ActionsAgainst.RemoveWhere(x => x.EventId == eventid);

            game.GuestTeam.ActionsFor.RemoveWhere(x => x.EventId == eventid);
            game.GuestTeam.ActionsAgainst.RemoveWhere(x => x.EventId == eventid);
        }

        /// <summary>
        /// Each case returns a For/Against pair for the same event id and period.
        /// </summary>
        private Tuple<ActionBase, ActionBase> parseAction(GameEnums.ActionType typeenum, int newid, Domain.Team team )
        {
            // SBL dispatches to parseSBP and SBLA to parseSBLA. Any value not listed returns the
            // null pair that Run ignores.
            switch (typeenum)
            {
                case GameEnums.ActionType.G:
                    return parseGoal(newid, team);
                case GameEnums.ActionType.SSG:
                    return parseSSG(newid, team);
                case GameEnums.ActionType.Todo:
                    return parseTodo(newid, team);
                case GameEnums.ActionType.BDCK:
                    return parseBodyCheck(newid, team);
                case GameEnums.ActionType.BDCKA:
                    return parseBodyCheckAgainst(newid, team);
                case GameEnums.ActionType.SPG:
                    return parseSPG(newid, team);
                case GameEnums.ActionType.SBL:
                    return parseSBP(newid, team);
                case GameEnums.ActionType.SBLA:
                    return parseSBLA(newid, team);
                case GameEnums.ActionType.GWY:
                    return parseGiveaway(newid, team);
                case GameEnums.ActionType.TWY:
                    return parseTakeaway(newid, team);
                default:
                    return Tuple.Create<ActionBase, ActionBase>(null, null);
            }
        }

        /// <summary>
        /// Each builder follows the same steps. It makes the For action for team and the Against
        /// action for team.Opponent, both with the shared id and the event's period. Each half then
        /// reads its own fields from the Action element, and Opposite links the two so either half
        /// can reach the other.
        /// </summary>
        private Tuple<ActionBase, ActionBase> parseTakeaway(int newid, Domain.Team team)
        {
            var newaction = new ActionTakeawayFor(team, newid, Period.Value);
            newaction.ParseTWYFor(actionelement);

            var oppositeaction = new ActionTakeawayAgainst(team.Opponent, newid, Period.Value);
            oppositeaction.ParseTWYAgainst(actionelement);

            newaction.Opposite = oppositeaction;
            oppositeaction.Opposite = newaction;

            return Tuple.Create<ActionBase, ActionBase>(newaction, oppositeaction);
        }
        private Tuple<ActionBase, ActionBase> parseGiveaway(int newid, Domain.Team team)
        {
            var newaction = new ActionGiveawayFor(team, newid, Period.Value);
            newaction.ParseGWYFor(actionelement);

            var oppositeaction = new ActionGiveawayAgainst(team.Opponent, newid, Period.Value);
            oppositeaction.ParseGWYAgainst(actionelement);

            newaction.Opposite = oppositeaction;
            oppositeaction.Opposite = newaction;

            return Tuple.Create<ActionBase, ActionBase>(newaction, oppositeaction);
        }

        private Tuple<ActionBase, ActionBase> parseGoal(int newid, Domain.Team team)
        {
            var newaction = new ActionGoalFor(team, newid, Period.Value);
            newaction.ParseGoalFor(actionelement);

            var oppositeaction = new ActionGoalAgainst(team.Opponent, newid, Period.Value);
            oppositeaction.ParseGoalAgainst(actionelement);

            newaction.Opposite = oppositeaction;
            oppositeaction.Opposite = newaction;

            return Tuple.Create<ActionBase, ActionBase>(newaction, oppositeaction);
        }
        private Tuple<ActionBase, ActionBase> parseSSG(int newid, Domain.Team team)
        {
            var newaction = new ActionSSGFor(team, newid, Period.Value);
            newaction.ParseSSGFor(actionelement);

            var oppositeaction = new ActionSSGAgainst(team.Opponent, newid, Period.Value);
            oppositeaction.ParseSSGAgainst(actionelement);

            newaction.Opposite = oppositeaction;
            oppositeaction.Opposite = newaction;

            return Tuple.Create<ActionBase, ActionBase>(newaction, oppositeaction);
        }
        private Tuple<ActionBase, ActionBase> parseSBP(int newid, Domain.Team team)
        {
            var newaction = new ActionSBPFor(team, newid, Period.Value);
            newaction.ParseSBPFor(actionelement);

            var oppositeaction = new ActionSBPAgainst(team.Opponent, newid, Period.Value);
            oppositeaction.ParseSBPAgainst(actionelement);

            newaction.Opposite = oppositeaction;
            oppositeaction.Opposite = newaction;

            return Tuple.Create<ActionBase, ActionBase>(newaction, oppositeaction);
        }
        private Tuple<ActionBase, ActionBase> parseSBLA(int newid, Domain.Team team)
        {
            var newaction = new ActionSBLAFor(team, newid, Period.Value);
            newaction.ParseSBLAFor(actionelement);

            var oppositeaction = new ActionSBLAAgainst(team.Opponent, newid, Period.Value);
            oppositeaction.ParseSBLAAgainst(actionelement);

            newaction.Opposite = oppositeaction;
            oppositeaction.Opposite = newaction;

            return Tuple.Create<ActionBase, ActionBase>(newaction, oppositeaction);
        }
        private Tuple<ActionBase, ActionBase> parseSPG(int newid, Domain.Team team)
        {
            var newaction = new ActionSPGFor(team, newid, Period.Value);
            newaction.ParseSPGFor(actionelement);

            var oppositeaction = new ActionSPGAgainst(team.Opponent, newid, Period.Value);
            oppositeaction.ParseSPGAgainst(actionelement);

            newaction.Opposite = oppositeaction;
            oppositeaction.Opposite = newaction;

            return Tuple.Create<ActionBase, ActionBase>(newaction, oppositeaction);
        }

        private Tuple<ActionBase, ActionBase> parseTodo(int newid, Domain.Team team)
        {
            var newaction = new ActionTodoFor(team, newid, Period.Value);
            newaction.Parse(actionelement);

            var oppositeaction = new ActionTodoAgainst(team.Opponent, newid, Period.Value);
            oppositeaction.Parse(actionelement);

            newaction.Opposite = oppositeaction;
            oppositeaction.Opposite = newaction;
            
            return Tuple.Create<ActionBase, ActionBase>(newaction, oppositeaction);
        }

        /// <summary>
        /// Reached through the BDCK action type.
        /// </summary>
        private Tuple<ActionBase, ActionBase> parseBodyCheck(int newid, Domain.Team team)
        {
            var newaction = new ActionBodyCheckFor(team, newid, Period.Value);
            newaction.Parse(actionelement);

            var oppositeaction = new ActionBodyCheckAgainst(team.Opponent, newid, Period.Value);
            oppositeaction.Parse(actionelement);

            newaction.Opposite = oppositeaction;
            oppositeaction.Opposite = newaction;

            return Tuple.Create<ActionBase, ActionBase>(newaction, oppositeaction);
        }
        /// <summary>
        /// BDCKA is built as its own For/Against pair for the acting team, with its own action
        /// classes, rather than by swapping the halves of a body check.
        /// </summary>
        private Tuple<ActionBase, ActionBase> parseBodyCheckAgainst(int newid, Domain.Team team)
        {
            var newaction = new ActionBDCKAFor(team, newid, Period.Value);
            newaction.Parse(actionelement);

            var oppositeaction = new ActionBDCKAAgainst(team.Opponent, newid, Period.Value);
            oppositeaction.Parse(actionelement);

            newaction.Opposite = oppositeaction;
            oppositeaction.Opposite = newaction;

            return Tuple.Create<ActionBase, ActionBase>(newaction, oppositeaction);
        }
    }
}
