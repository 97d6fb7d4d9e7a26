/*
 * Goal event record: the scorer id, nullable ids for the assists and the opposing goalkeeper, the
 * game situation, flags for empty-net, awarded and delayed-penalty goals, and participant id
 * lists.
 */
using System.Collections.Generic;
using RENTELIO.Base.Enums;

namespace RENTELIO.Selderex.Client.Game.Types;

public class Goal : GameEvent {
    public int GoalScoredBy { get; set; }
    public int? Assistant1 { get; set; }
    public int? Assistant2 { get; set; }
    public GameEnums.GameSituation GameSituation { get; set; }
    public int? OpponentGoalKeeper { get; set; }
    public bool EmptyNetGoal { get; set; }
    public bool AwardedGoal { get; set; }
    public bool DelayedPenaltyGoal { get; set; }
    /// <summary>
    /// Filled from the source's Positive and Negative player lists, reduced to ids.
    /// </summary>
    public List<int> PositiveParticipant { get; set; }
    public List<int> NegativeParticipant { get; set; }
    public int? GoalShotTypeId { get; set; }
    public int? CausingSituationId { get; set; }
    public int? CausingSituationTypeId { get; set; }
}
