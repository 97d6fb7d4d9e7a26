/*
 * Converts statistics-domain events into this client's GameEvent subclasses, and display events
 * into GameEventDisplay rows. The public Translate(EventBase) switches on the runtime type and
 * calls a private per-type Translate. Each of those builds the client object with an object
 * initializer, then calls SetData to copy the id, period and time from the source. The cast on
 * each result is needed because SetData returns the GameEvent base type. Optional player
 * references go through IdOrNull, so a missing player becomes a null id instead of an exception.
 */
using System.Linq;
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Client.Common.CommonTypes;
using RENTELIO.Statistics.SingleGame.Game.Domain;
using RENTELIO.Statistics.SingleGame.Game.Domain.Events;
using RENTELIO.Statistics.SingleGame.Game.Display;

namespace RENTELIO.Selderex.Client.Game.Types;

public static class GameEventExtensions {
    /// <summary>
    /// Used for optional links such as assists, goalie, served-by and penalized player; required
    /// ones such as Scorer or Shooter read .Id directly and need a non-null player.
    /// </summary>
    private static int? IdOrNull(this Player plr) => plr?.Id;

    /// <summary>
    /// Returns the same instance it was given, so the call can close an object initializer; Team is
    /// not copied here and is set by each per-type Translate.
    /// </summary>
    public static GameEvent SetData(this GameEvent x, EventBase from) {
        x.Id = from.EventId;
        x.TimeInPeriod = from.TimeInPeriod;
        x.PeriodNumber = from.PeriodNumber;
        return x;
    }

    /// <summary>
    /// GameTime carries no data of its own, so only the fields from SetData are filled.
    /// </summary>
    private static GameTime Translate(this RENTELIO.Statistics.SingleGame.Game.Domain.Events.GameTime x) => (GameTime)new GameTime().SetData(x);

    private static GKSubst Translate(this GKSubstitution x) =>
        (GKSubst)new GKSubst() {
            Team = x.Team.Translate(),
            GKInId = x.Goalie.IdOrNull()
        }.SetData(x);

    /// <summary>
    /// Positive and negative participants are projected to lists of player ids. CausingSituationId,
    /// CausingSituationTypeId and GoalShotTypeId are always null from this mapping.
    /// </summary>
    private static Goal Translate(this GoalFor x) =>
        (Goal)new Goal() {
            Team = x.Team.Translate(),
            Assistant1 = x.Assist1.IdOrNull(),
            Assistant2 = x.Assist2.IdOrNull(),
            AwardedGoal = x.IsAwarded,
            CausingSituationId = null,
            CausingSituationTypeId = null,
            DelayedPenaltyGoal = x.IsDelayedPenalty,
            EmptyNetGoal = x.IsENG,
            GameSituation = x.GameSituation,
            GoalScoredBy = x.Scorer.Id,
            GoalShotTypeId = null,
            NegativeParticipant = x.Opposite.Negative.Select(p => p.Id).ToList(),
            OpponentGoalKeeper = x.Opposite.Goalkeeper.IdOrNull(),
            PositiveParticipant = x.Positive.Select(p => p.Id).ToList() 
        }.SetData(x);

    /// <summary>
    /// The caller supplies hasServedBy, and it is passed on to the translation of the Minute.
    /// ServedBy stays null when no player served the minutes.
    /// </summary>
    private static MinutesSave Translate(this PenaltyMinute pm, bool hasServedBy) =>
        new MinutesSave() {
            Coincidental = pm.Coincidential,
            EndTime = pm.Endtime,
            Minute = pm.Minute.Translate(hasServedBy),
            ServedBy = pm.ServedBy.IdOrNull(),
            Sort = pm.Sort,
            StartTime = pm.Starttime.Value
        };

    /// <summary>
    /// hasServedBy is worked out separately for each minute by asking the penalty Type about that
    /// minute, so two minutes entries of one penalty can get different flags.
    /// </summary>
    private static Penalty Translate(this RENTELIO.Statistics.SingleGame.Game.Domain.Events.Penalty x) =>
        (Penalty)new Penalty() {
            Team = x.Team.Translate(),
            CausedBy = x.CausedBy.IdOrNull(),
            Minutes = x.Minutes.Select(m => m.Translate(x.Type.HasServedBy(m.Minute))).ToList(),
            OffenceId = x.Offence.Id,
            OffenceTypeId = x.Type.Id,
            PenalizedPlayer = x.PenalizedPlayer.IdOrNull(),
            ChargeableOfficial = x.ChargeableOfficial,
            OffenceCategoryId = x.CategoryId
        }.SetData(x);

    /// <summary>
    /// Unlike Goal, the opposing goalkeeper and the shooter are read with .Id directly, so the
    /// source must have both players set.
    /// </summary>
    private static PenaltyShot Translate(this PenaltyShotFor x) =>
        (PenaltyShot)new PenaltyShot() {
            Team = x.Team.Translate(),
            OpponentGoalKeeper = x.Opposite.Goalkeeper.Id,
            PenaltyShotBy = x.Shooter.Id,
            Scored = x.Scored
        }.SetData(x);

    private static Timeout Translate(this RENTELIO.Statistics.SingleGame.Game.Domain.Events.Timeout x) =>
        (Timeout)new Timeout() {
            Team = x.Team.Translate()
        }.SetData(x);

    /// <summary>
    /// A game break sets no Team; it keeps the source's TeamId and ResumeAt instead.
    /// </summary>
    private static GameEvents.GameBreakEvent Translate(this RENTELIO.Statistics.SingleGame.Game.Domain.Events.GameBreakEvent x) =>
        (GameEvents.GameBreakEvent)new GameEvents.GameBreakEvent {
            GameBreakId = x.GameBreakId,
            ResumeAt = x.ResumeAt,
            TeamId = x.TeamId,
        }.SetData(x);

    /// <summary>
    /// The first matching arm wins, so the order would only matter if one source type derived from
    /// another. Any other event type gives null, and callers must handle that.
    /// </summary>
    public static GameEvent Translate(this RENTELIO.Statistics.SingleGame.Game.Domain.Events.EventBase gameevent) =>
        gameevent switch {
            RENTELIO.Statistics.SingleGame.Game.Domain.Events.GameTime _ => Translate(gameevent as RENTELIO.Statistics.SingleGame.Game.Domain.Events.GameTime),
            GoalFor _ => Translate(gameevent as GoalFor),
            GKSubstitution _ => Translate(gameevent as GKSubstitution),
            RENTELIO.Statistics.SingleGame.Game.Domain.Events.Penalty _ => Translate(gameevent as RENTELIO.Statistics.SingleGame.Game.Domain.Events.Penalty),
            PenaltyShotFor _ => Translate(gameevent as PenaltyShotFor),
            RENTELIO.Statistics.SingleGame.Game.Domain.Events.Timeout _ => Translate(gameevent as RENTELIO.Statistics.SingleGame.Game.Domain.Events.Timeout),
            RENTELIO.Statistics.SingleGame.Game.Domain.Events.GameBreakEvent _ => Translate(gameevent as RENTELIO.Statistics.SingleGame.Game.Domain.Events.GameBreakEvent),
            _ => null
        };

    /// <summary>
    /// Copies the source's display strings one to one. Team takes the long team name, IsGKIn and
    /// IsGoal are compared against DisplayEventType, and DuplicateSort starts as null.
    /// </summary>
    public static GameEventDisplay Translate(this DisplayEventBase display) =>
        new GameEventDisplay() {
            Assistant1 = display.Assistant1Display,
            Assistant2 = display.Assistant2Display,
            EndTime = display.EndTimeDisplay,
            EventName = display.EventName,
            DuplicateSort = null,
            GameSituation = display.GameSituationDisplay,
            GoalScoredBy = display.GoalScoredByDisplay,
            Id = display.EventId,
            IsGKIn = display.Type == DisplayEventType.GKIn,
            IsGoal = display.Type == DisplayEventType.Goal,
            IsHomeTeam = display.TeamIsHome, 
            Minutes = display.MinutesDisplay,
            NegativePart = display.NegativePartDisplay,
            Offence = display.OffenceDisplay,
            Period = display.PeriodNumber,
            PlayerNumber = display.PlayerNumberDisplay,
            PositivePart = display.PositivePartDisplay,
            SetOff = display.SetOffDisplay,
            StartTime = display.StartTimeDisplay,
            Team = display.TeamNameLong,
            Time = display.TimeDisplay 
        };
}
