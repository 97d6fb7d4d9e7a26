/*
 * Turns one Action event element into a linked pair of actions and applies it to the game: one
 * action is recorded for the acting team and a mirror is recorded against its opponent. The
 * constructor checks the element, and Run either deletes by DeleteId or builds a new pair. To
 * build a pair, Run makes sure the period exists, finds the action type in the game setup, and
 * dispatches on the type id to a per-type builder. For an edit, Run then removes the old pair and
 * keeps its creation time. deleteAction clears a given event id from both teams' for and against
 * lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using RENTELIO.Base.Extensions;
using RENTELIO.Statistics.SingleGame.Common.Domain.Setup;
using RENTELIO.Statistics.SingleGame.ShotsLight.Domain;
using RENTELIO.Statistics.SingleGame.ShotsLight.Domain.Actions;
using RENTELIO.Types.Infrastructure.Messages;
using GameActionType = RENTELIO.Base.Enums.GameEnums.ActionType;

namespace RENTELIO.Statistics.SingleGame.ShotsLight.Parser.Events
{
    /// <summary>
    /// Each instance handles one event; Run relies on the values checked in the constructor.
    /// </summary>
    internal class ActionParser : EventParserBase
    {
        /// <summary>
        /// This is the Action child element that every per-type builder parses. It stays null for
        /// delete events.
        /// </summary>
        private XElement actionelement;

        public ActionParser(XElement element)
          : base(ShotLightFileEvent.Action, element)
        {
            // A delete event needs only DeleteId, so the Action child, TeamId and Period are not
            // required and not checked.
            if (DeleteId.HasValue)
                return;
            this.actionelement = element.Element((XName)"Action");
            if (this.actionelement == null)
                throw new ValidationException("Missing Action Element for Action Event");
            // Run reads TeamId.Value and Period.Value without further checks, so these throws are
            // what make those reads valid.
            if (!this.TeamId.HasValue)
                throw new ValidationException("TeamId missing - Action");
            if (!this.Period.HasValue)
                throw new ValidationException("Period missing - Action");
        }

        public override void Run(Domain.Game game)
        {
            if (this.DeleteId.HasValue)
            {
                this.deleteAction(game, this.DeleteId.Value);
            }
            else
            {
                // A period is created on demand. This happens before the type is resolved, so an
                // event that is later skipped can still add a period.
                if (game.Periods.SingleOrDefault<Period>((Func<Period, bool>)(x => x.Number == this.Period.Value)) == null)
                    game.Periods.Add(new Period(game, this.Period.Value));
                // An edit reuses the edited event's id for the new actions, so later edits or
                // deletes that name that id still find them. For example, event 57 with
                // EditEventId 12 builds its pair with id 12.
                int num = this.EditId.HasValue ? this.EditId.Value : this.Id;
                RENTELIO.Statistics.SingleGame.ShotsLight.Domain.Team teamById = game.Helper.GetTeamById(this.TeamId.Value);
                ActionType actionType = (ActionType)null;
                int newid = this.actionelement.ReadAInt("ActionTypeId");
                // Single throws if the ActionTypeId matches no action type across all setup
                // groups, or matches more than one.
                actionType = game.Setup.ActionTypeGroups.SelectMany<ActionTypeGroup, ActionType>((Func<ActionTypeGroup, IEnumerable<ActionType>>)(x => x.ActionTypes)).Single<ActionType>((Func<ActionType, bool>)(x => x.Id == newid));
                // The same numeric id is mapped onto the action type enum, which selects the
                // builder.
                GameActionType typeenum = newid.ToEnum<GameActionType>();
                Tuple<ActionBase, ActionBase> action = this.parseAction(typeenum, num, teamById);
                // Types without a builder give a null pair and are ignored. For an edit, this
                // return also leaves the old actions in place.
                if (action.Item1 == null || action.Item2 == null)
                    return;
                action.Item1.ActionType = actionType;
                action.Item2.ActionType = actionType;
                if (this.EditId.HasValue)
                {
                    // The old pair is removed only after the new one is built, and its creation
                    // time is carried over. If nothing carried the edited id, each new action
                    // keeps its own CreatedAt.
                    DateTime? nullable = this.deleteAction(game, this.EditId.Value);
                    ActionBase actionBase1 = action.Item1;
                    DateTime dateTime = nullable ?? action.Item1.CreatedAt;
                    actionBase1.CreatedAt = dateTime;
                    ActionBase actionBase2 = action.Item2;
                    DateTime createdAt = nullable ?? action.Item2.CreatedAt;
                    actionBase2.CreatedAt = createdAt;
                }
                // The first action of the pair goes to the acting team's ActionsFor, and its
                // mirror goes to the opponent's ActionsAgainst.
                teamById.ActionsFor.Add(action.Item1);
                teamById.Opponent.ActionsAgainst.Add(action.Item2);
            }
        }

        /// <summary>
        /// Returns the creation time of the removed action, looking first in the home team's
        /// ActionsFor, then the guest team's, and returns null if neither held the id.
        /// </summary>
        private DateTime? deleteAction(Domain.Game game, int eventid)
        {
            // The lookups must run before the RemoveWhere calls below, which would otherwise leave
            // nothing to find. SingleOrDefault throws if one list holds two actions with the same
            // EventId.
            ActionBase actionBase1 = game.HomeTeam.ActionsFor.SingleOrDefault<ActionBase>((Func<ActionBase, bool>)(x => x.EventId == eventid));
            ActionBase actionBase2 = game.GuestTeam.ActionsFor.SingleOrDefault<ActionBase>((Func<ActionBase, bool>)(x => x.EventId == eventid));
            // All four lists are cleared, so both the for action and its mirror against the other
            // team are removed whichever team owned them.
            game.HomeTeam.ActionsFor.RemoveWhere((Predicate<ActionBase>)(x => x.EventId == eventid));
            game.HomeTeam.ActionsAgainst.RemoveWhere((Predicate<ActionBase>)(x => x.EventId == eventid));
            game.GuestTeam.ActionsFor.RemoveWhere((Predicate<ActionBase>)(x => x.EventId == eventid));
            game.GuestTeam.ActionsAgainst.RemoveWhere((Predicate<ActionBase>)(x => x.EventId == eventid));
            if (actionBase1 != null)
                return new DateTime?(actionBase1.CreatedAt);
            return actionBase2 != null ? new DateTime?(actionBase2.CreatedAt) : new DateTime?();
        }

        /// <summary>
        /// Every builder below follows one pattern. It creates the for action on the given team and
        /// the against action on team.Opponent, both with the same id and period. Both are parsed
        /// from the same Action element, and then they are linked to each other through Opposite.
        /// </summary>
        private Tuple<ActionBase, ActionBase> parseAction(
          GameActionType typeenum,
          int newid,
          RENTELIO.Statistics.SingleGame.ShotsLight.Domain.Team team)
        {
            switch (typeenum)
            {
                case GameActionType.G:
                    return this.parseGoal(newid, team);
                case GameActionType.SSG:
                    return this.parseSSG(newid, team);
                case GameActionType.BDCK:
                    return this.parseBodyCheck(newid, team);
                case GameActionType.BDCKA:
                    return this.parseBodyCheckAgainst(newid, team);
                case GameActionType.SPG:
                    return this.parseSPG(newid, team);
                case GameActionType.SBL:
                    return this.parseSBP(newid, team);
                case GameActionType.SBLA:
                    return this.parseSBLA(newid, team);
                case GameActionType.GWY:
                    return this.parseGiveaway(newid, team);
                case GameActionType.TWY:
                    return this.parseTakeaway(newid, team);
                // Any other action type yields a pair of nulls, which Run treats as "skip this
                // event".
                default:
                    return new Tuple<ActionBase, ActionBase>((ActionBase)null, (ActionBase)null);
            }
        }

        private Tuple<ActionBase, ActionBase> parseTakeaway(
          int newid,
          RENTELIO.Statistics.SingleGame.ShotsLight.Domain.Team team)
        {
            ActionTakeawayFor actionTakeawayFor = new ActionTakeawayFor(team, newid, this.Period.Value);
            actionTakeawayFor.ParseTWYFor(this.actionelement);
            ActionTakeawayAgainst opposite = new ActionTakeawayAgainst(team.Opponent, newid, this.Period.Value);
            opposite.ParseTWYAgainst(this.actionelement);
            actionTakeawayFor.Opposite = opposite;
            opposite.Opposite = actionTakeawayFor;
            return new Tuple<ActionBase, ActionBase>((ActionBase)actionTakeawayFor, (ActionBase)opposite);
        }

        private Tuple<ActionBase, ActionBase> parseGiveaway(
          int newid,
          RENTELIO.Statistics.SingleGame.ShotsLight.Domain.Team team)
        {
            ActionGiveawayFor actionGiveawayFor = new ActionGiveawayFor(team, newid, this.Period.Value);
            actionGiveawayFor.ParseGWYFor(this.actionelement);
            ActionGiveawayAgainst opposite = new ActionGiveawayAgainst(team.Opponent, newid, this.Period.Value);
            opposite.ParseGWYAgainst(this.actionelement);
            actionGiveawayFor.Opposite = opposite;
            opposite.Opposite = actionGiveawayFor;
            return new Tuple<ActionBase, ActionBase>((ActionBase)actionGiveawayFor, (ActionBase)opposite);
        }

        private Tuple<ActionBase, ActionBase> parseGoal(
          int newid,
          RENTELIO.Statistics.SingleGame.ShotsLight.Domain.Team team)
        {
            ActionGoalFor actionGoalFor = new ActionGoalFor(team, newid, this.Period.Value);
            actionGoalFor.ParseGoalFor(this.actionelement);
            ActionGoalAgainst opposite = new ActionGoalAgainst(team.Opponent, newid, this.Period.Value);
            opposite.ParseGoalAgainst(this.actionelement);
            actionGoalFor.Opposite = opposite;
            opposite.Opposite = actionGoalFor;
            return new Tuple<ActionBase, ActionBase>((ActionBase)actionGoalFor, (ActionBase)opposite);
        }

        private Tuple<ActionBase, ActionBase> parseSSG(
          int newid,
          RENTELIO.Statistics.SingleGame.ShotsLight.Domain.Team team)
        {
            ActionSSGFor actionSsgFor = new ActionSSGFor(team, newid, this.Period.Value);
            actionSsgFor.ParseSSGFor(this.actionelement);
            ActionSSGAgainst opposite = new ActionSSGAgainst(team.Opponent, newid, this.Period.Value);
            opposite.ParseSSGAgainst(this.actionelement);
            actionSsgFor.Opposite = opposite;
            opposite.Opposite = actionSsgFor;
            return new Tuple<ActionBase, ActionBase>((ActionBase)actionSsgFor, (ActionBase)opposite);
        }

        private Tuple<ActionBase, ActionBase> parseSBP(
          int newid,
          RENTELIO.Statistics.SingleGame.ShotsLight.Domain.Team team)
        {
            ActionSBPFor opposite1 = new ActionSBPFor(team, newid, this.Period.Value);
            opposite1.ParseSBPFor(this.actionelement);
            ActionSBPAgainst opposite2 = new ActionSBPAgainst(team.Opponent, newid, this.Period.Value);
            opposite2.ParseSBPAgainst(this.actionelement);
            opposite1.Opposite = opposite2;
            opposite2.Opposite = opposite1;
            return new Tuple<ActionBase, ActionBase>((ActionBase)opposite1, (ActionBase)opposite2);
        }

        private Tuple<ActionBase, ActionBase> parseSBLA(
          int newid,
          RENTELIO.Statistics.SingleGame.ShotsLight.Domain.Team team)
        {
            ActionSBLAFor actionSblaFor = new ActionSBLAFor(team, newid, this.Period.Value);
            actionSblaFor.ParseSBLAFor(this.actionelement);
            ActionSBLAAgainst opposite = new ActionSBLAAgainst(team.Opponent, newid, this.Period.Value);
            opposite.ParseSBLAAgainst(this.actionelement);
            actionSblaFor.Opposite = opposite;
            opposite.Opposite = actionSblaFor;
            return new Tuple<ActionBase, ActionBase>((ActionBase)actionSblaFor, (ActionBase)opposite);
        }

        private Tuple<ActionBase, ActionBase> parseSPG(
          int newid,
          RENTELIO.Statistics.SingleGame.ShotsLight.Domain.Team team)
        {
            ActionSPGFor actionSpgFor = new ActionSPGFor(team, newid, this.Period.Value);
            actionSpgFor.ParseSPGFor(this.actionelement);
            ActionSPGAgainst opposite = new ActionSPGAgainst(team.Opponent, newid, this.Period.Value);
            opposite.ParseSPGAgainst(this.actionelement);
            actionSpgFor.Opposite = opposite;
            opposite.Opposite = actionSpgFor;
            return new Tuple<ActionBase, ActionBase>((ActionBase)actionSpgFor, (ActionBase)opposite);
        }

        /// <summary>
        /// Both body check variants call a shared Parse on each side instead of a side-specific
        /// parse method.
        /// </summary>
        private Tuple<ActionBase, ActionBase> parseBodyCheck(
          int newid,
          RENTELIO.Statistics.SingleGame.ShotsLight.Domain.Team team)
        {
            ActionBodyCheckFor bodyCheckFor = new ActionBodyCheckFor(team, newid, this.Period.Value);
            bodyCheckFor.Parse(this.actionelement);
            ActionBodyCheckAgainst opposite = new ActionBodyCheckAgainst(team.Opponent, newid, this.Period.Value);
            opposite.Parse(this.actionelement);
            bodyCheckFor.Opposite = opposite;
            opposite.Opposite = bodyCheckFor;
            return new Tuple<ActionBase, ActionBase>((ActionBase)bodyCheckFor, (ActionBase)opposite);
        }

        private Tuple<ActionBase, ActionBase> parseBodyCheckAgainst(
          int newid,
          RENTELIO.Statistics.SingleGame.ShotsLight.Domain.Team team)
        {
            ActionBDCKAFor actionBdckaFor = new ActionBDCKAFor(team, newid, this.Period.Value);
            actionBdckaFor.Parse(this.actionelement);
            ActionBDCKAAgainst opposite = new ActionBDCKAAgainst(team.Opponent, newid, this.Period.Value);
            opposite.Parse(this.actionelement);
            actionBdckaFor.Opposite = opposite;
            opposite.Opposite = actionBdckaFor;
            return new Tuple<ActionBase, ActionBase>((ActionBase)actionBdckaFor, (ActionBase)opposite);
        }
    }
}
