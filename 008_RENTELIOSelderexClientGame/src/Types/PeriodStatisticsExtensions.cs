/*
 * Builds PeriodStatisticsDTO rows from PeriodStat, and checks whether a DTO's times still match a
 * domain Period.
 */
using RENTELIO.Base.Enums;
using RENTELIO.Statistics.SingleGame.Game.Domain;
using RENTELIO.Statistics.SingleGame.Game.Statistics;

namespace RENTELIO.Selderex.Client.Game.Types;

public static class PeriodStatisticsExtensions {
    public static PeriodStatisticsDTO TranslatePeriodStatistics(this PeriodStat x) => new PeriodStatisticsDTO {
            Enabled = x.Period.Status == GameEnums.PeriodStatus.Ended,
            PeriodEndTime = x.Period.Endtime,
            PeriodNumber = x.Period.Number,
            PeriodStartTime = x.Period.Starttime,
            GoalsHome = x.Home.GoalFor,
            ShotsHome= x.Home.ShotsOnGoal,
            GoalsGuest = x.Guest.GoalFor,
            ShotsGuest= x.Guest.ShotsOnGoal
        };

    /// <summary>
    /// Compares only the start and end times, with null-aware equality; goals, shots and Enabled
    /// are ignored. For example, a DTO with an edited end time but a matching start time is still
    /// different.
    /// </summary>
    public static bool IsDifferent(this PeriodStatisticsDTO x, Period p) => 
        x.PeriodStartTime != p.Starttime ||
        x.PeriodEndTime != p.Endtime;
}
