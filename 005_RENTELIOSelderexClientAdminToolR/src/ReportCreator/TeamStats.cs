/*
 * Keeps per-team shift counters, split into a home part and a guest part. Each part has four
 * counters for the 5, 10, 15 and 20 second buckets. The counters change only through the Inc
 * methods, which add 1 by default.
 */
using RENTELIO.Base.Enums;

// ReSharper disable once CheckNamespace
namespace RENTELIO.Selderex.Client.AdminTool.Reports.ReportCreator;

internal class TeamStats
{
    public string TeamName { get; private set; }
    public int TeamId { get; private set; }

    /// <summary>
    /// Both parts are created here, so Home and Guest are never null unless a caller assigns null
    /// through their public setters.
    /// </summary>
    public TeamStats(int id, string teamName)
    {
        TeamName = teamName;
        TeamId = id;
        Home = new ClientStats(GameEnums.HomeGuest.Home);
        Guest = new ClientStats(GameEnums.HomeGuest.Guest);
    }

    public ClientStats Home { get; set; }

    public ClientStats Guest { get; set; }
}

internal class ClientStats
{
    public GameEnums.HomeGuest ClientType { get; private set; }

    public ClientStats(GameEnums.HomeGuest type)
    {
        ClientType = type;
    }

    public int FiveSeconds { get; private set; }

    /// <summary>
    /// Adds c without any check, so any int is accepted. Each of the four Inc methods behaves the
    /// same way.
    /// </summary>
    public void IncFive(int c = 1)
    {
        FiveSeconds += c;
    }

    public int TenSeconds { get; private set; }

    public void IncTen(int c = 1)
    {
        TenSeconds += c;
    }

    public int FifteenSeconds { get; private set; }

    public void IncFifteen(int c = 1)
    {
        FifteenSeconds += c;
    }

    public int TwentySeconds { get; private set; }

    public void IncTwenty(int c = 1)
    {
        TwentySeconds += c;
    }
}
