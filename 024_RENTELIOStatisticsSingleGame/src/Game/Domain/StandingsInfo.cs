/*
 * Turns one game's goals for and against into a single-game standings row. GP becomes 1, and the
 * outcome path sets W, T or L, with overtime or shootout results also marked in their own
 * counters. The internal constructor takes a period type and a live flag, while the public one
 * maps a result type first and leaves IsLive false. IsSame compares every counter and the live
 * flag.
 */
using RENTELIO.Base.Enums;

namespace RENTELIO.Statistics.SingleGame.Game.Domain {
  public class StandingsInfo {
    #region Properties (12)

    public int GP { get; set; }
    public int W { get; set; }
    public int T { get; set; }
    public int L { get; set; }

    public int OTW { get; set; }
    public int OTL { get; set; }
    public int GWSW { get; set; }
    public int GWSL { get; set; }

    public int GF { get; set; }
    public int GA { get; set; }

    // Only the game is still running, this will set to "true"
    public bool IsLive { get; internal set; }
    #endregion Properties

    #region Methods (6)

    // Private Methods (3)

    private void setData(GameEnums.PeriodType ptype, int gf, int ga) {
      GP = 1;
      GF = gf;
      GA = ga;
      // The sign of gf - ga picks the branch: 3-1 gives 1, 2-2 gives 0 and 1-4 gives -1.
      switch (gf - ga > 0 ? 1 : gf - ga < 0 ? -1 : 0) {
        case 0:
          T = 1;
          break;
        case 1:
          setWin(ptype);
          break;
        case -1:
          setLoss(ptype);
          break;
      }
    }

    // Internal Methods (1) 

    internal StandingsInfo() { }

    internal StandingsInfo(GameEnums.PeriodType ptype, int gf, int ga, bool islive) {
      setData(ptype, gf, ga);
      IsLive = islive;
    }

    // Public Methods (1) 

    public StandingsInfo(GameEnums.ResultType rt, int gf, int ga) {
      setData(ResultType2PeriodType(rt), gf, ga);
    }

    private GameEnums.PeriodType ResultType2PeriodType(GameEnums.ResultType rt) {
      switch (rt) {
        case GameEnums.ResultType.Regular:
          return GameEnums.PeriodType.Regular;
        case GameEnums.ResultType.Overtime:
          return GameEnums.PeriodType.OT;
        case GameEnums.ResultType.GWS:
          return GameEnums.PeriodType.GWS;
        // WO results count as regulation, so a 5-0 WO win sets W = 1.
        case GameEnums.ResultType.WO:
          return GameEnums.PeriodType.Regular;
        default:
          return GameEnums.PeriodType.Regular;
      }
    }
    public bool IsSame(StandingsInfo other) {
      return (GP == other.GP
        && W == other.W
        && T == other.T
        && L == other.L
        && OTW == other.OTW
        && OTL == other.OTL
        && GWSW == other.GWSW
        && GWSL == other.GWSL
        && GF == other.GF
        && GA == other.GA
        && IsLive == other.IsLive);
    }

    private void setWin(GameEnums.PeriodType ptype) {
      switch (ptype) {
        case GameEnums.PeriodType.Regular:
          W = 1;
          break;
        // An overtime win counts as a tie plus OTW, so a 3-2 OT result yields T = 1, OTW = 1 and W
        // = 0; a period type outside these three cases sets no outcome counter.
        case GameEnums.PeriodType.OT:
          T = 1;
          OTW = 1;
          break;
        case GameEnums.PeriodType.GWS:
          T = 1;
          GWSW = 1;
          break;
      }
    }

    private void setLoss(GameEnums.PeriodType ptype) {
      switch (ptype) {
        case GameEnums.PeriodType.Regular:
          L = 1;
          break;
        case GameEnums.PeriodType.OT:
          T = 1;
          OTL = 1;
          break;
        case GameEnums.PeriodType.GWS:
          T = 1;
          GWSL = 1;
          break;
      }
    }

    #endregion Methods
  }
}
