using System.Collections.Generic;
using System.Linq;
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Client.Infrastructure.Base;
using RENTELIO.Statistics.SingleGame.Game.Statistics;
using RENTELIO.Types.Infrastructure.Messages;
using ShotsStat = RENTELIO.Statistics.SingleGame.Shots.Statistics;
using ShotsLightStat = RENTELIO.Statistics.SingleGame.ShotsLight.Statistics;

namespace RENTELIO.Selderex.Client.Game.Types;

/// <summary>
/// Shots on goal against one goalkeeper in one period, as entered between periods.
/// </summary>
public class GKStatisticsDTO : NotificationObject {
    private int _SOG;

    public int? PlayerId { get; internal set; }
    public int PeriodNumber { get; internal set; }
    public int Jersey { get; internal set; }
    public string Name { get; internal set; }

    /// <summary>
    /// For example: "#30 Smith, John".
    /// </summary>
    public string DisplayName => $"#{Jersey} {Name}";

    public int SOG {
        get => this._SOG;
        set {
            if(this._SOG == value) {
                return;
            }

            this._SOG = value;
            RaisePropertyChanged(() => SOG);
        }
    }

    public void Validate(ExecutionResult result) {
        if(SOG < 0) {
            result.AddError("{0}: SOG in period {1} can not be negative", DisplayName, PeriodNumber);
        }
    }

    /// <summary>
    /// Takes the shots against this goalkeeper in the period from the shot client's statistics of
    /// the goalkeeper's team. A goalkeeper the shot client does not know keeps his value.
    /// </summary>
    public void SetShotClientData(ShotsStat.Team teamstat, int periodnumber) {
        var period = teamstat.PlayerStat.SingleOrDefault(x => x.Player.Id == PlayerId)?.PeriodStat.SingleOrDefault(x => x.Period == periodnumber);
        if(period != null) {
            SOG = period.HasGKStat ? period.GKStat.ShotsOnGoalAgainst : 0;
        }
    }

    public void SetShotClientData(ShotsLightStat.Team teamstat, int periodnumber) {
        var period = teamstat.PlayerStat.SingleOrDefault(x => x.Player.Id == PlayerId)?.PeriodStat.SingleOrDefault(x => x.Period.Number == periodnumber);
        if(period != null) {
            SOG = period.HasGKStat ? period.GKStat.ShotsOnGoalAgainst : 0;
        }
    }
}

/// <summary>
/// The goalkeepers of both teams in one period.
/// </summary>
public class GKPeriodStatisticsDTO {
    public int PeriodNumber { get; internal set; }
    public GameEnums.PeriodType PeriodType { get; internal set; }
    public List<GKStatisticsDTO> HomeGKStats { get; internal set; }
    public List<GKStatisticsDTO> GuestGKStats { get; internal set; }

    public IEnumerable<GKStatisticsDTO> AllGKStats => HomeGKStats.Concat(GuestGKStats);

    public void Validate(ExecutionResult result) {
        AllGKStats.ToList().ForEach(x => x.Validate(result));
    }
}

public static class GKStatisticsExtensions {
    private static List<GKStatisticsDTO> translateGKs(RENTELIO.Statistics.SingleGame.Game.Domain.Team team, RENTELIO.Statistics.SingleGame.Game.Domain.Period period) =>
        team.Players.Where(x => x.IsGK).OrderBy(x => x.Jerseynumber).Select(x => new GKStatisticsDTO() {
            PlayerId = x.Id,
            PeriodNumber = period.Number,
            Jersey = x.Jerseynumber,
            Name = $"{x.Lastname}, {x.Firstname}",
            SOG = team.GoalkeeperInfo.Where(g => g.Player.Id == x.Id && g.Period.Number == period.Number).Sum(g => g.SoGA)
        }).ToList();

    /// <summary>
    /// One row for every goalkeeper in the line-up of each team, with the shots against him saved
    /// in the game file for the period.
    /// </summary>
    public static GKPeriodStatisticsDTO TranslateGKPeriodStatistic(this PeriodStat x) => new GKPeriodStatisticsDTO {
        PeriodNumber = x.Period.Number,
        PeriodType = x.Period.Type,
        HomeGKStats = translateGKs(x.Home.Team, x.Period),
        GuestGKStats = translateGKs(x.Guest.Team, x.Period)
    };

    /// <summary>
    /// The rows whose SOG differs from the row of the same goalkeeper and period in other; rows
    /// other does not hold are left out.
    /// </summary>
    public static List<GKStatisticsDTO> GetDiffs(this List<GKPeriodStatisticsDTO> x, List<GKPeriodStatisticsDTO> other) {
        var others = other.SelectMany(p => p.AllGKStats).ToList();
        return x.SelectMany(p => p.AllGKStats)
            .Where(gk => others.Any(o => o.PlayerId == gk.PlayerId && o.PeriodNumber == gk.PeriodNumber && o.SOG != gk.SOG))
            .ToList();
    }

    /// <summary>
    /// The rows whose SOG differs from what the game file holds for that goalkeeper and period.
    /// </summary>
    public static List<GKStatisticsDTO> GetDiffs(this List<GKPeriodStatisticsDTO> x, RENTELIO.Statistics.SingleGame.Game.Domain.Game game) =>
        x.SelectMany(p => p.AllGKStats)
            .Where(gk => gk.PlayerId.HasValue)
            .Where(gk => {
                var player = game.Helper.GetPlayerInGameById(gk.PlayerId.Value);
                int saved = player == null ? 0 : player.Team.GoalkeeperInfo.Where(g => g.Player.Id == gk.PlayerId && g.Period.Number == gk.PeriodNumber).Sum(g => g.SoGA);
                return saved != gk.SOG;
            })
            .ToList();
}
