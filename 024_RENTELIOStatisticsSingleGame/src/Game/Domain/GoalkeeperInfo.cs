/*
 * Pairs a player and a period with a SoGA count. Equality needs both Player and Period to match,
 * while the hash uses only Player, so one goalkeeper's entries for different periods share a hash
 * but stay distinct.
 */
using System;

namespace RENTELIO.Statistics.SingleGame.Game.Domain {
  public class GoalkeeperInfo : IEquatable<GoalkeeperInfo> {
    #region Properties (3) 

    public Player Player { get; internal set; }
    public Period Period { get; internal set; }

    public int SoGA { get; internal set; }
    #endregion Properties

    #region Methods 

    public override int GetHashCode() {
      return Player.GetHashCode();
    }

    #region IEquatable<GoalkeeperInfo> Members 

    public bool Equals(GoalkeeperInfo other) {
      return Player.Equals(other.Player) && Period.Equals(other.Period);
    }

    #endregion

    #endregion
  }
}
