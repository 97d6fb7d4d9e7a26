using System.Collections.Generic;
using System.Linq;
using RENTELIO.Base.Enums;
using SetupPenalty = RENTELIO.Statistics.SingleGame.Game.Domain.Setup.Penalty;

namespace RENTELIO.Selderex.Client.Game.Types;

/// <summary>
/// An offence of the game's penalty group, with the penalty types it can be given as and the
/// accumulated-offence categories it counts in.
/// </summary>
public class Offence {
    public int Id { get; internal set; }
    public int Code { get; internal set; }
    public string Name { get; internal set; }
    public string Description { get; internal set; }
    public bool HasCausedBy { get; internal set; }
    public List<OffenceType> Types { get; internal set; }
    public List<AccumulatedOffenceCateCategory> Categories { get; internal set; }

    /// <summary>
    /// For example: "12 Hooking".
    /// </summary>
    public string DisplayName => $"{Code} {Name}";
}

/// <summary>
/// One way an offence can be penalised: a team penalty or a player penalty, with its minute parts
/// in order.
/// </summary>
public class OffenceType {
    public int Id { get; internal set; }
    public bool IsTeam { get; internal set; }
    public string Description { get; internal set; }
    public List<OffenceMinutes> Minutes { get; internal set; }
}

/// <summary>
/// One minute part of a penalty type, e.g. the 2 of a 2+10.
/// </summary>
public class OffenceMinutes {
    public int Id { get; internal set; }
    public int Sort { get; internal set; }
    public string Text { get; internal set; }
    public int PIS { get; internal set; }
    public GameEnums.PenaltyMinutesType MinuteType { get; internal set; }
    public bool OnGameClock { get; internal set; }
    public bool CancelledByGoal { get; internal set; }
    public bool IsGM { get; internal set; }
    /// <summary>
    /// A player other than the penalized one may be named to serve this part.
    /// </summary>
    public bool HasServedBy { get; internal set; }
}

/// <summary>
/// A category of accumulated offences; a player reaching Allowed offences of the category is
/// suspended.
/// </summary>
public class AccumulatedOffenceCateCategory {
    public int Id { get; internal set; }
    public string Name { get; internal set; }
    public int Allowed { get; internal set; }
}

/// <summary>
/// One part of a registered penalty: the minute it is, its start and end (time in period) and who
/// serves it.
/// </summary>
public class MinutesSave {
    public int Sort { get; set; }
    public OffenceMinutes Minute { get; set; }
    public int StartTime { get; set; }
    public int? EndTime { get; set; }
    public int? ServedBy { get; set; }
    public bool Coincidental { get; set; }

    /// <summary>
    /// The recorded end if set, otherwise the start plus the minute's length.
    /// </summary>
    public int ExpectedEndTime => EndTime ?? StartTime + Minute.PIS;
}

public static class OffenceExtensions {
    /// <summary>
    /// Minutes that run on the game clock are sat in the penalty box, so someone serves them;
    /// misconducts are not served by anyone. Only a minute of this type counts.
    /// </summary>
    public static bool HasServedBy(this SetupPenalty.Type type, SetupPenalty.Minutes minute) =>
        type.Minutes.Contains(minute) && minute.OnGameClock;

    public static OffenceMinutes Translate(this SetupPenalty.Minutes x, bool hasServedBy) => new OffenceMinutes() {
        Id = x.Id,
        Sort = x.Sort,
        Text = x.Text,
        PIS = x.PIS,
        MinuteType = x.MinuteType,
        OnGameClock = x.OnGameClock,
        CancelledByGoal = x.CancelledByGoal,
        IsGM = x.IsGM,
        HasServedBy = hasServedBy
    };

    public static OffenceType Translate(this SetupPenalty.Type x) => new OffenceType() {
        Id = x.Id,
        IsTeam = x.IsTeam,
        Description = x.Description,
        Minutes = x.Minutes.OrderBy(m => m.Sort).Select(m => m.Translate(x.HasServedBy(m))).ToList()
    };

    /// <summary>
    /// The offence keeps the categories of the given list that it counts in; ids the list does
    /// not hold are left out.
    /// </summary>
    public static Offence Translate(this SetupPenalty.Offence x, List<AccumulatedOffenceCateCategory> categories) => new Offence() {
        Id = x.Id,
        Code = x.Code,
        Name = x.OffenceName,
        Description = x.Description,
        HasCausedBy = x.HasCausedBy,
        Types = x.Types.Select(t => t.Translate()).ToList(),
        Categories = categories.Where(c => x.OffenceCategories.Contains(c.Id)).ToList()
    };
}
