/*
 * Turns shot-file XML documents into report data through ShotFile. RunGoalSummary builds one flat
 * GoalSummaryData row per goal. RunChanceSummary merges goals, SSG, SPG and SBL actions from every
 * game, together with their lookup tables, into one ScoringChanceData. Rink positions are
 * rewritten relative to the side the team plays that period: X is mirrored across 60 and Y across
 * 30, depending on the side. Null documents are skipped. The instance keeps no state, and each Run
 * call starts a fresh result.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System;
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Client.AdminTool.Reports.Types;
using RENTELIO.Statistics.SingleGame.Shots;
using RENTELIO.Statistics.SingleGame.Shots.Domain.Actions;

// ReSharper disable once CheckNamespace
namespace RENTELIO.Selderex.Client.AdminTool.Reports.ReportCreator;

public class SummaryReportDataScript
{
    public SummaryReportDataScript()
    {
    }

    /// <summary>
    /// True when the team's side for this goal's period is anything but Left. That includes the
    /// guest team, which reads GuestSide.
    /// </summary>
    private bool invertPos(ActionBase g)
    {
        // Sides are read per period, so the same team can flip between periods. Home teams read
        // HomeSide and all other teams read GuestSide.
        var side = g.Team.IsHome ? g.Period.HomeSide : g.Period.GuestSide;
        return side != TeamEnums.Side.Left;
    }

    /// <summary>
    /// X becomes 60 − X when the side is not Left. For example, X = 45 on Right gives 15, while on
    /// Left it stays 45. A missing position yields null.
    /// </summary>
    private double? getFixedSideXPos(ActionBase g)
    {
        if (g.Position == null) return null;
        return invertPos(g) ? 60.0D - g.Position.X : g.Position.X;
    }

    /// <summary>
    /// Y is flipped in the opposite case to X: it is kept when inverted and mirrored across 30
    /// otherwise. For example, Y = 10 on a Left side gives 20.
    /// </summary>
    private double? getFixedSideYPos(ActionBase g)
    {
        if (g.Position == null) return null;
        return invertPos(g) ? g.Position.Y : 30.0D - g.Position.Y;
    }

    /// <summary>
    /// Appends one row per goal to the shared result list, so rows from several games accumulate.
    /// The game and team fields are repeated on every row.
    /// </summary>
    private void addGoalData(XDocument sfdoc, List<GoalSummaryData> result)
    {
        if (sfdoc == null) return;
        var shots = new ShotFile(sfdoc);

        // The display list gives only the event type and id. The full goal action is then looked
        // up by EventId.
        foreach (var evt in shots.Game.DisplayList.Where(x => x.ActionType == GameEnums.ActionType.G))
        {
            var goal = shots.Game.GetActionById(evt.EventId) as ActionGoalFor;
            var data = new GoalSummaryData
            {
                GameNumber = shots.Game.Information.GameNumber,
                HomeTeamId = shots.Game.HomeTeam.Id,
                HomeTeamName = shots.Game.HomeTeam.Name,
                GuestTeamId = shots.Game.GuestTeam.Id,
                GuestTeamName = shots.Game.GuestTeam.Name,
                ScoringTeamId = goal.Team.Id,
                TimeInPeriod = goal.TimeInPeriod,
                PeriodNumber = goal.PeriodNumber,
                GameSituation = goal.GameSituation,
                
            };
            // When the goal has no position, both rink coordinates stay null.
            if (goal.Position != null)
            {
                data.XPosRink = getFixedSideXPos(goal);
                data.YPosRink = getFixedSideYPos(goal);
            }

            if (goal.PuckPosition != null)
            {
                // Puck-in-goal coordinates are copied as recorded, with no side normalization,
                // unlike the rink coordinates.
                data.XPosPuckInGoal = goal.PuckPosition.X;
                data.YPosPuckInGoal = goal.PuckPosition.Y;
            }
            // The null-conditional operator leaves these ids null when the goal carries no such
            // entry.
            data.CausingSituationId = goal.CausingSituation?.Id;
            data.CausingSituationTypeId = goal.SituationType?.Id;
            data.ShotTypeId = goal.ShotType?.Id;
            // The goal counts as empty-net when the opposing side has no goalkeeper.
            data.IsENG = goal.Opposite.GoalKeeperOrNull == null;
            result.Add(data);
        }
    }

    /// <summary>
    /// Merges one game into a result shared by all games: chances, shot-type names, action types
    /// and group.
    /// </summary>
    private void addShotData(XDocument sfdoc, ScoringChanceData result)
    {
        if (sfdoc == null) return;
        var shots = new ShotFile(sfdoc);
        foreach (var evt in shots.Game.DisplayList.Where(x => x.ActionType == GameEnums.ActionType.G || x.ActionType == GameEnums.ActionType.SSG || x.ActionType == GameEnums.ActionType.SPG || x.ActionType == GameEnums.ActionType.SBL))
        {
            var ch = new ScoringChance { ChanceType = evt.ActionType.Value };
            var e = shots.Game.GetActionById(evt.EventId);

            // These coordinates are normalized for every chance type and become null when the
            // action has no position.
            ch.XPosRink = getFixedSideXPos(e);
            ch.YPosRink = getFixedSideYPos(e);
            // A goal is added only when it has a shot type, while the other three types are always
            // added. A goal without a ShotType therefore never reaches ScoringChances.
            if (ch.ChanceType == GameEnums.ActionType.G)
            {
                var g = e as ActionGoalFor;
                ch.IsEng = g.Opposite.GoalKeeperOrNull == null;
                if (g.ShotType != null)
                {
                    ch.ShotTypeId = g.ShotType.Id;
                    result.ScoringChances.Add(ch);
                }
            }
            else
            {
                result.ScoringChances.Add(ch);
            }
        }
        // The ContainsKey check keeps the first description seen for each id across games. Without
        // it, Dictionary.Add would throw on the second game that has the same shot type.
        foreach (var shotType in shots.Game.Setup.GoalShotTypes.Types)
        {
            if (!result.ShotTypes.ContainsKey(shotType.Id))
                result.ShotTypes.Add(shotType.Id, shotType.Description);
        }

        // Action types are deduplicated by Id, and only the four chance types are kept. Every
        // other type goes to the default branch and is skipped.
        foreach (var actionType in shots.Game.Setup.ActionTypes)
        {
            if (result.ActionTypes.SingleOrDefault(x => x.Id == actionType.Id) == null)
            {
                var at = actionType.Id.ToEnum<GameEnums.ActionType>();
                switch (at)
                {
                    case GameEnums.ActionType.G:
                    case GameEnums.ActionType.SSG:
                    case GameEnums.ActionType.SBL:
                    case GameEnums.ActionType.SPG:
                        result.ActionTypes.Add(actionType);
                        break;
                    default:
                        continue;
                }
            }
        }

        // This is overwritten on each game, so the group of the last non-null document is the one
        // that remains.
        result.Group = shots.Game.Information.Group.DisplayName;
    }

    /// <summary>
    /// Rows come out in game order, then display-list order. GoalSummaryExcel does its own sorting.
    /// </summary>
    internal List<GoalSummaryData> RunGoalSummary(List<XDocument> games)
    {
        var result = new List<GoalSummaryData>();

        foreach (var game in games)
        {
            addGoalData(game, result);
        }

        return result;
    }

    /// <summary>
    /// Every document feeds the same ScoringChanceData, so its lookup tables cover all the games.
    /// </summary>
    internal ScoringChanceData RunChanceSummary(List<XDocument> games)
    {
        var result = new ScoringChanceData();
        foreach (var xDocument in games)
        {
            addShotData(xDocument, result);
        }

        return result;
    }
}
