/*
 * Holds one player's SoG, FOPos and FONeg counts for a single period; with no equality override,
 * sets compare these entries by reference.
 */
namespace RENTELIO.Statistics.SingleGame.Game.Domain {
  public class PlayerPeriodInfo {
    #region Constructors (1) 

    public PlayerPeriodInfo(Period period) {
      Period = period;
    }

    #endregion Constructors

    #region Properties (4) 

    public Period Period { get; internal set; }
    public int SoG { get; internal set; }
    public int FOPos { get; internal set; }
    public int FONeg { get; internal set; }
    #endregion Properties
  }
}
