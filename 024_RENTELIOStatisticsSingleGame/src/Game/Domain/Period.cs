/*
 * Represents one numbered period of a game, holding its status, actual length and optional start
 * and end times. Timeline positions come from the owning game's time helper, and setup lookups are
 * forwarded to the game, so a period is only usable once its Game is set.
 */
using System;
using RENTELIO.Base.Enums;
using RENTELIO.Statistics.SingleGame.Common.Domain;

namespace RENTELIO.Statistics.SingleGame.Game.Domain {
  public class Period : PeriodBase {
    #region Constructors (1)

    public Period(Game game, int number) {
      Game = game;
      Number = number;
    }

    #endregion Constructors

    #region Properties (10)

    internal Game Game { get; set; }

    public GameEnums.PeriodStatus Status { get; internal set; }

    public bool IsEnded {
      get { return Status == GameEnums.PeriodStatus.Ended; }
    }

    public int ActualLength { get; internal set; }

    public TimeSpan? Starttime { get; internal set; }

    public TimeSpan? Endtime { get; internal set; }

    /// <summary>
    /// Passes the period number with offset 0 for the start, or ActualLength for the end, to the
    /// game's time helper.
    /// </summary>
    public int TotalStart {
      get { return Game.Helper.Time.GetTotalTime(Number, 0); }
    }

    public int TotalEnd {
      get { return Game.Helper.Time.GetTotalTime(Number, ActualLength); }
    }

    public string DisplayStartEndName {
      get { return ShortName; }
    }

    public string OnlineStatusDisplay {
      get { return FullName; }
    }
    #endregion Properties

    #region Methods (1)

    // Internal Methods (1) 

    internal override GameSetupBase GetGameSetup() {
      return Game.Setup;
    }

    #endregion Methods
  }
}
