namespace RENTELIO.Statistics
{
    /// <summary>
    /// The home team's statistics of one game; a separate type so home and guest cannot be mixed up.
    /// </summary>
    public interface ITeamStatisticsHome : ITeamStatistics
    {
    }

    /// <summary>
    /// The guest team's statistics of one game.
    /// </summary>
    public interface ITeamStatisticsGuest : ITeamStatistics
    {
    }
}
