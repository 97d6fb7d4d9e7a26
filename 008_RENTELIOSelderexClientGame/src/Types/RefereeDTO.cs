/*
 * Referee view data with two formatted display names, plus extension methods that build it from a
 * domain Referee or from a server AvailableReferee. Both translations copy the same identity
 * fields, and Nationality appears in neither display string.
 */
using System;
using RENTELIO.Base.Enums;
using RENTELIO.Statistics.SingleGame.Game.Domain;
using Srv = RENTELIO.Selderex.Server.Types.ClientService.Game;

namespace RENTELIO.Selderex.Client.Game.Types; 

 public class RefereeDTO {

    public RefereeDTO() {
    }

    public int Id { get; internal set; }
     
    public string LastName { get; internal set; }
     
    public string FirstName { get; internal set; }
     
    public string City { get; internal set; }
     
    public string Nationality { get; internal set; }
     
    /// <summary>
    /// Only the Referee translation fills SortInGame and TypeInGame; when the DTO is built from an
    /// AvailableReferee, both stay null until set, since their setters are public.
    /// </summary>
    public int? SortInGame { get; set; }
     
    public RefereeEnums.Type? TypeInGame { get; set; }
     
    /// <summary>
    /// For example, LastName "L", FirstName "F", City "C" and Id 7 give "L F, C [7]"; a null part
    /// becomes an empty string in the interpolation.
    /// </summary>
    public string DisplayName => $"{LastName} {FirstName}, {City} [{Id}]";
    
    public string DisplayNameShort => $"{LastName}, {FirstName}";
}

public static class GameOfficialExtensions {
    public static RefereeDTO Translate(this Referee x) => new RefereeDTO() {
        Id = x.Id,
        City = x.City,
        Nationality = x.Nationality,
        FirstName = x.Firstname,
        LastName = x.Lastname,            
        SortInGame = x.SortInGame,
        TypeInGame = x.TypeInGame,
    };

     public static RefereeDTO Translate(this Srv.AvailableReferee x) => new RefereeDTO() {
        Id = x.Id,
        City = x.City,
        Nationality = x.Nationality,
        FirstName = x.Firstname,
        LastName = x.Lastname,            
    };

     
}
