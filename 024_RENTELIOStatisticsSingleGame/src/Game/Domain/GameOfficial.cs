/*
 * Describes one game official role with an optional name; equality and hashing use only Type, so a
 * set holds at most one official per type.
 */
using System;
using RENTELIO.Base.Enums;

namespace RENTELIO.Statistics.SingleGame.Game.Domain {
  public class GameOfficial : IEquatable<GameOfficial> {
    public GameEnums.OfficialType Type { get; private set; }
    public string Name { get; internal set; }

    public GameOfficial(GameEnums.OfficialType type) {
      Type = type;
    }

    public bool Equals(GameOfficial other) {
      return Type.Equals(other.Type);
    }

    public override int GetHashCode() {
      return Type.GetHashCode();
    }
  }
}
