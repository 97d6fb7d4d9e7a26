namespace RENTELIO.Statistics.SingleGame.Statistics.StatisticsSummary
{
    /// <summary>
    /// The home team's summary; home and guest summaries are separate types, so one team's
    /// figures can't go into the wrong side.
    /// </summary>
    public interface ITeamStatisticsSummaryHome : ITeamStatisticsSummary
    {
    }

    /// <summary>
    /// The guest team's summary.
    /// </summary>
    public interface ITeamStatisticsSummaryGuest : ITeamStatisticsSummary
    {
    }
}
