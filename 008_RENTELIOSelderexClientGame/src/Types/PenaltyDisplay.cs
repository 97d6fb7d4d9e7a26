using RENTELIO.Statistics.SingleGame.Game.Domain.Helpers.Team;

namespace RENTELIO.Selderex.Client.Game.Types;

/// <summary>
/// One running penalty minute in the penalty panel; times are total game time. ExpectedEndTime is
/// the recorded end if set, otherwise start plus the minutes.
/// </summary>
public class PenaltyDisplay {
    public int EventId { get; internal set; }
    public int Jersey { get; internal set; }
    public int StartTime { get; internal set; }
    public int? EndTime { get; internal set; }
    public int ExpectedEndTime { get; internal set; }
    public string Name { get; internal set; }
    public int Sort { get; internal set; }
}

public static class PenaltyDisplayExtensions {
    public static PenaltyDisplay Translate(this PenaltyHelper.PenaltyDisplay x) => new PenaltyDisplay() {
        EventId = x.EventId,
        Jersey = x.Jersey,
        StartTime = x.Starttime,
        EndTime = x.EndTime,
        ExpectedEndTime = x.ExpectedEnd,
        Name = x.Name,
        Sort = x.Sort
    };
}
