/*
 * Models a team's player: a fixed Id and Team, personal and roster data, and per-game assignment
 * such as line, position, captaincy and start flag. Several derived flags read those assignments.
 * Equality and hashing use only Id, so sets and dictionaries treat two instances with the same Id
 * as one player, even across teams.
 */
using System;
using System.Collections.Generic;
using RENTELIO.Base.Enums;

namespace RENTELIO.Statistics.SingleGame.Game.Domain {
  public class Player : IEquatable<Player> {
    #region Constructors (1)

    public Player(Team team, int id) {
      this.Team = team;
      Id = id;
    }

    #endregion Constructors

    #region Properties (32)

    public int Id { get; private set; }
    public Team Team { get; private set; }

    public DateTime Birthdate { get; internal set; }

    public string Birthnumber { get; internal set; }

    public int Jerseynumber { get; internal set; }

    public string Lastname { get; set; }

    public string Firstname { get; internal set; }

    public string PreferredName { get; internal set; }

    public PlayerEnums.Position DefaultPosition { get; internal set; }

    public PlayerEnums.Handed Handed { get; internal set; }

    public int Height { get; internal set; }

    public int Weight { get; internal set; }

    public string YouthClubName { get; internal set; }

    public string CurrentClubName { get; internal set; }

    public bool ExemptionPlayer { get; internal set; }

    public bool IsSuspended { get; internal set; }

    /// <summary>
    /// Valid jersey numbers are 1 through 99; both 0 and 100 fail.
    /// </summary>
    public bool IsJerseyValid {
      get { return Jerseynumber > 0 && Jerseynumber < 100; }
    }

    public PlayerEnums.Line? Line { get; internal set; }

    public PlayerEnums.Position? Position { get; internal set; }

    public PlayerEnums.CaptainType? Captain { get; internal set; }

    public bool Starting { get; internal set; }

    public string TagId { get; set; }

    /// <summary>
    /// If the player dress in a game
    /// </summary>
    public bool IsPlayingInGame { get { return Line != null; } }

    /// <summary>
    /// Check position is Goalie or not
    /// </summary>
    public bool IsGK { get { return Position.HasValue && (Position.Value == PlayerEnums.Position.GK || Position.Value == PlayerEnums.Position.EG); } }

    /// <summary>
    /// Display the Linecode of GK by blank
    /// </summary>
    public string LineDisplay {
      get {
        if (Line == null)
          return string.Empty;
        // Goalkeepers show the Blank member's name, while others show the line's numeric value, so
        // a line with value 2 shows "2".
        return IsGK ? PlayerEnums.Line.Blank.ToString() : ((int)Line).ToString();
      }
    }
    #endregion Properties



    /// <summary>
    /// A separate empty dictionary is created for every player instance, and it is publicly
    /// writable.
    /// </summary>
    public Dictionary<int, int> AccumulatedPenalties = new Dictionary<int, int>();

    public bool Equals(Player other) {
      return Id.Equals(other.Id);
    }

    public override int GetHashCode() {
      return Id.GetHashCode();
    }
  }
}
