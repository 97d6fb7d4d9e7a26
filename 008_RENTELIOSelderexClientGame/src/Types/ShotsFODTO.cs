using System.Collections.Generic;
using System.Linq;
using RENTELIO.Selderex.Client.Common.CommonTypes;
using RENTELIO.Selderex.Client.Infrastructure.Base;
using RENTELIO.Types.Infrastructure.Messages;
using GameDomain = RENTELIO.Statistics.SingleGame.Game.Domain;
using GameStat = RENTELIO.Statistics.SingleGame.Game.Statistics;
using ShotsStat = RENTELIO.Statistics.SingleGame.Shots.Statistics;
using ShotsLightStat = RENTELIO.Statistics.SingleGame.ShotsLight.Statistics;
using FaceOffStat = RENTELIO.Statistics.SingleGame.FaceOff.Statistics;
using FOLightStat = RENTELIO.Statistics.SingleGame.FOLight.Statistics;

namespace RENTELIO.Selderex.Client.Game.Types;

/// <summary>
/// Shots on goal and face-offs of one player, for the whole game (Info) or for one period.
/// </summary>
public class PlayerShotsFOInfo : NotificationObject {
    private int _SOG;
    private int _FOWon;
    private int _FOLost;

    /// <summary>
    /// Null for the whole-game figures.
    /// </summary>
    public Period Period { get; private set; }

    public PlayerShotsFOInfo(Period period) {
        Period = period;
    }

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

    public int FOWon {
        get => this._FOWon;
        set {
            if(this._FOWon == value) {
                return;
            }

            this._FOWon = value;
            RaisePropertyChanged(() => FOWon);
        }
    }

    public int FOLost {
        get => this._FOLost;
        set {
            if(this._FOLost == value) {
                return;
            }

            this._FOLost = value;
            RaisePropertyChanged(() => FOLost);
        }
    }

    internal bool IsDifferent(int sog, int fowon, int folost) => SOG != sog || FOWon != fowon || FOLost != folost;
}

/// <summary>
/// One player's shots and face-offs. When the game stores them by period, PeriodStats holds one
/// entry per period and BindObject is the entry of the period shown; otherwise Info is used.
/// </summary>
public class PlayerShotsFODTO {
    public int PlayerId { get; internal set; }
    public int Jersey { get; internal set; }
    public string Name { get; internal set; }
    public bool IsStoredByPeriod { get; internal set; }
    public PlayerShotsFOInfo Info { get; internal set; }
    public List<PlayerShotsFOInfo> PeriodStats { get; internal set; }
    public PlayerShotsFOInfo BindObject { get; private set; }

    public PlayerShotsFODTO() {
        Info = new PlayerShotsFOInfo(null);
        PeriodStats = new List<PlayerShotsFOInfo>();
        BindObject = Info;
    }

    /// <summary>
    /// Whole-game figures bind to Info whatever the period; by period, a period the player has no
    /// entry for also falls back to Info.
    /// </summary>
    public void SetCurrentBindObject(int periodnumber) {
        BindObject = IsStoredByPeriod ? PeriodStats.SingleOrDefault(x => x.Period.Number == periodnumber) ?? Info : Info;
    }

    private PlayerShotsFOInfo periodInfo(int periodnumber) => PeriodStats.SingleOrDefault(x => x.Period.Number == periodnumber);

    /// <summary>
    /// Copies the player's shots on goal from the shot client's statistics of his team; a player
    /// the shot client does not know keeps his values.
    /// </summary>
    public void SetShotClientData(ShotsStat.Team teamstat) {
        var ps = teamstat.PlayerStat.SingleOrDefault(x => x.Player.Id == PlayerId);
        if(ps == null) {
            return;
        }
        Info.SOG = ps.ShotsOnGoal;
        ps.PeriodStat.ForEach(x => {
            var pi = periodInfo(x.Period);
            if(pi != null) {
                pi.SOG = x.ShotsOnGoal;
            }
        });
    }

    public void SetShotClientData(ShotsLightStat.Team teamstat) {
        var ps = teamstat.PlayerStat.SingleOrDefault(x => x.Player.Id == PlayerId);
        if(ps == null) {
            return;
        }
        Info.SOG = ps.ShotsOnGoal;
        ps.PeriodStat.ForEach(x => {
            var pi = periodInfo(x.Period.Number);
            if(pi != null) {
                pi.SOG = x.ShotsOnGoal;
            }
        });
    }

    /// <summary>
    /// Copies the player's face-offs won and lost from the face-off client's statistics of his
    /// team.
    /// </summary>
    public void SetFaceOffClientData(FaceOffStat.Team teamstat) {
        var ps = teamstat.PlayerStat.SingleOrDefault(x => x.Player.Id == PlayerId);
        if(ps == null) {
            return;
        }
        Info.FOWon = ps.TotalFO.Won;
        Info.FOLost = ps.TotalFO.Lost;
        ps.PeriodStat.ForEach(x => {
            var pi = periodInfo(x.Period.Number);
            if(pi != null) {
                pi.FOWon = x.TotalFO.Won;
                pi.FOLost = x.TotalFO.Lost;
            }
        });
    }

    public void SetFaceOffClientData(FOLightStat.Team teamstat) {
        var ps = teamstat.PlayerStat.SingleOrDefault(x => x.Player.Id == PlayerId);
        if(ps == null) {
            return;
        }
        Info.FOWon = ps.TotalFO.Won;
        Info.FOLost = ps.TotalFO.Lost;
        ps.PeriodStat.ForEach(x => {
            var pi = periodInfo(x.Period.Number);
            if(pi != null) {
                pi.FOWon = x.TotalFO.Won;
                pi.FOLost = x.TotalFO.Lost;
            }
        });
    }

    internal int TotalSOG => IsStoredByPeriod ? PeriodStats.Sum(x => x.SOG) : Info.SOG;

    internal IEnumerable<PlayerShotsFOInfo> AllInfos => IsStoredByPeriod ? PeriodStats : new List<PlayerShotsFOInfo> { Info };
}

/// <summary>
/// Shots and face-offs of the players of both teams.
/// </summary>
public class ShotsFODTO {
    public List<PlayerShotsFODTO> PlayerStatisticsHome { get; private set; }
    public List<PlayerShotsFODTO> PlayerStatisticsGuest { get; private set; }

    public ShotsFODTO(List<PlayerShotsFODTO> home, List<PlayerShotsFODTO> guest) {
        PlayerStatisticsHome = home ?? new List<PlayerShotsFODTO>();
        PlayerStatisticsGuest = guest ?? new List<PlayerShotsFODTO>();
    }

    private IEnumerable<PlayerShotsFOInfo> allInfos => PlayerStatisticsHome.Concat(PlayerStatisticsGuest).SelectMany(x => x.AllInfos);

    public int TotalSOG => allInfos.Sum(x => x.SOG);

    public int TotalFO => allInfos.Sum(x => x.FOWon + x.FOLost);

    /// <summary>
    /// Negative figures are errors. A team whose players' shots on goal do not add up to the
    /// team's shots on goal in the game statistics gets an error when the statistics are
    /// mandatory, a warning otherwise. Nothing is checked before the game has periods.
    /// </summary>
    public ExecutionResult Validate(GameStat.Game statistics, bool mandatory, bool noPeriods) {
        var result = new ExecutionResult();
        if(noPeriods) {
            return result;
        }

        foreach(var p in PlayerStatisticsHome.Concat(PlayerStatisticsGuest)) {
            if(p.AllInfos.Any(x => x.SOG < 0 || x.FOWon < 0 || x.FOLost < 0)) {
                result.AddError("#{0} {1}: SOG and face-offs can not be negative", p.Jersey, p.Name);
            }
        }

        var severity = mandatory ? Severity.Error : Severity.Warning;
        checkTeamSOG(result, severity, PlayerStatisticsHome, statistics.HomeStat);
        checkTeamSOG(result, severity, PlayerStatisticsGuest, statistics.GuestStat);

        return result;
    }

    private static void checkTeamSOG(ExecutionResult result, Severity severity, List<PlayerShotsFODTO> players, GameStat.Team teamstat) {
        int sog = players.Sum(x => x.TotalSOG);
        if(sog != teamstat.ShotsOnGoal) {
            result.AddSeverity(severity, "{0}: the players' SOG ({1}) differs from the team's SOG ({2})", teamstat.Team.Name, sog, teamstat.ShotsOnGoal);
        }
    }

    /// <summary>
    /// The players whose figures differ from those the game file holds.
    /// </summary>
    public List<PlayerShotsFODTO> GetDiffs(GameDomain.Game game) =>
        PlayerStatisticsHome.Concat(PlayerStatisticsGuest).Where(p => {
            var player = game.Helper.GetPlayerInGameById(p.PlayerId);
            var saved = player?.Team.PlayerInfo.SingleOrDefault(x => x.Player.Id == p.PlayerId);
            if(p.IsStoredByPeriod) {
                return p.PeriodStats.Any(ps => {
                    var spi = saved?.PeriodInfos?.SingleOrDefault(x => x.Period.Number == ps.Period.Number);
                    return ps.IsDifferent(spi?.SoG ?? 0, spi?.FOPos ?? 0, spi?.FONeg ?? 0);
                });
            }
            return p.Info.IsDifferent(saved?.TotalSoG ?? 0, saved?.TotalFOPos ?? 0, saved?.TotalFONeg ?? 0);
        }).ToList();
}

public static class ShotsFOExtensions {
    private static List<PlayerShotsFODTO> translate(GameDomain.Team team, bool byPeriod, List<GameDomain.Period> periods) =>
        team.Players.Where(x => x.IsPlayingInGame && !x.IsGK).OrderBy(x => x.Jerseynumber).Select(x => {
            var saved = team.PlayerInfo.SingleOrDefault(pi => pi.Player.Id == x.Id);
            var dto = new PlayerShotsFODTO() {
                PlayerId = x.Id,
                Jersey = x.Jerseynumber,
                Name = $"{x.Lastname}, {x.Firstname}",
                IsStoredByPeriod = byPeriod
            };
            dto.Info.SOG = saved?.TotalSoG ?? 0;
            dto.Info.FOWon = saved?.TotalFOPos ?? 0;
            dto.Info.FOLost = saved?.TotalFONeg ?? 0;
            if(byPeriod) {
                foreach(var period in periods) {
                    var spi = saved?.PeriodInfos?.SingleOrDefault(p => p.Period.Number == period.Number);
                    var info = new PlayerShotsFOInfo(period.Translate());
                    info.SOG = spi?.SoG ?? 0;
                    info.FOWon = spi?.FOPos ?? 0;
                    info.FOLost = spi?.FONeg ?? 0;
                    dto.PeriodStats.Add(info);
                }
            }
            return dto;
        }).ToList();

    /// <summary>
    /// The skaters in the line-up of each team with the figures saved in the game file; by period
    /// there is one entry for every period of the game.
    /// </summary>
    public static ShotsFODTO TranslateToShotsFO(this GameDomain.Game game) {
        bool byPeriod = game.Setup.IntermissionStatistics.ShotsFOByPeriod;
        var periods = game.Periods.OrderBy(x => x.Number).ToList();
        return new ShotsFODTO(translate(game.HomeTeam, byPeriod, periods), translate(game.GuestTeam, byPeriod, periods));
    }
}
