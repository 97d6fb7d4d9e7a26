using System;
using RENTELIO.Base.Enums;

namespace RENTELIO.Selderex.Client.Game.Types;

/// <summary>
/// A team's staff official. DefaultType is the role the official is registered with; TypeInGame
/// is the role held in this game and is the only part the client changes.
/// </summary>
public class TeamOfficial {
    public int Id { get; internal set; }
    public int? PersonId { get; internal set; }
    public DateTime Birthdate { get; internal set; }
    public string Birthnumber { get; internal set; }
    public string Lastname { get; internal set; }
    public string Firstname { get; internal set; }
    public string Nationality { get; internal set; }
    public TeamEnums.OfficialType DefaultType { get; internal set; }
    public TeamEnums.OfficialType? TypeInGame { get; set; }

    public string DisplayName => $"{Lastname}, {Firstname}";

    /// <summary>
    /// Only the role in the game is saved, so only it counts as a difference.
    /// </summary>
    public bool IsDifferent(TeamOfficial other) => other == null || TypeInGame != other.TypeInGame;
}

public static class TeamOfficialExtensions {
    public static TeamOfficial Translate(this RENTELIO.Statistics.SingleGame.Game.Domain.TeamOfficial x) => new TeamOfficial() {
        Id = x.Id,
        PersonId = x.PersonId,
        Birthdate = x.Birthdate,
        Birthnumber = x.Birthnumber,
        Lastname = x.Lastname,
        Firstname = x.Firstname,
        Nationality = x.Nationality,
        DefaultType = x.DefaultType,
        TypeInGame = x.TypeInGame
    };
}
