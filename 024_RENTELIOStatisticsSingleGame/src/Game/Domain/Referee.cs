/*
 * Describes a referee by a fixed Id with name, city and nationality, plus a nullable type and sort
 * position that stay null until set. Equality and hashing use only Id, so a referee set holds each
 * Id once.
 */
using System;
using RENTELIO.Base.Enums;

namespace RENTELIO.Statistics.SingleGame.Game.Domain {
  public class Referee : IEquatable<Referee> {
    #region Constructors (1) 

    public Referee(int id) {
      Id = id;
    }

    #endregion Constructors

    #region Properties (6)

    public int Id { get; private set; }

    public string Lastname { get; internal set; }

    public string Firstname { get; internal set; }

    public string City { get; internal set; }

    public string Nationality { get; internal set; }

    public RefereeEnums.Type? TypeInGame { get; internal set; }

    public int? SortInGame { get; internal set; }
    #endregion Properties

    #region Methods 

    public bool Equals(Referee other) {
      return Id.Equals(other.Id);
    }

    public override int GetHashCode() {
      return Id.GetHashCode();
    }

    #endregion Methods
  }
}
