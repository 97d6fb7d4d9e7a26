/*
 * Keeps a player's TotalSoG, TotalFOPos and TotalFONeg counts, optionally with per-period entries;
 * a null PeriodInfos means no per-period split is stored. Equality and hashing use only Player, so
 * a set holds one entry per player.
 */
using System;
using System.Collections.Generic;

namespace RENTELIO.Statistics.SingleGame.Game.Domain {
  public class PlayerInfo : IEquatable<PlayerInfo> {
    #region Properties (6) 

    public Player Player { get; internal set; }
    public HashSet<PlayerPeriodInfo> PeriodInfos { get; internal set; }

    public bool IsStoredByPeriod {
      get { return PeriodInfos != null; }
    }

    public int TotalSoG { get; internal set; }
    public int TotalFOPos { get; internal set; }
    public int TotalFONeg { get; internal set; }
    #endregion Properties

    #region Methods 

    public override int GetHashCode() {
      return Player.GetHashCode();
    }

    public bool Equals(PlayerInfo other) {
      return Player.Equals(other.Player);
    }

    #endregion Methods
  }
}
