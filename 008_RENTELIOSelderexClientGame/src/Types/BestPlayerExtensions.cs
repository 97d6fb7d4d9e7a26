/*
 * Converts best-player records from the statistics domain into client DTOs and compares a DTO with
 * a domain record. TranslateBestPlayer maps one Player. The BestPlayerSingle overload maps a home
 * and guest pair. The typed Translate ensures both slots exist for the Single type and throws for
 * any other type. IsDifferent compares each slot by player Id.
 */
using System;
using RENTELIO.Base.Enums;
using RENTELIO.Base.Extensions;
using RENTELIO.Selderex.Client.Common.CommonTypes;
using RENTELIO.Statistics.SingleGame.Game.Domain;

namespace RENTELIO.Selderex.Client.Game.Types
{
  public static class BestPlayerExtensions
  {
    public static BestPlayerDTO TranslateBestPlayer(this Player x)
    {
      if(null == x)
      {
        return null;
      }

      // Object initializers assign in order, so the Player setter runs after JerseyNumber and
      // replaces it with the translated player's number.
      return new BestPlayerDTO()
      {
        IsHomeTeam = x.Team.IsHome,
        JerseyNumber = x.Jerseynumber.ToString(),
        Player = x.TranslatePlayer(),
        Sort = 1
      };
    }

    public static BestPlayerSingleDTO Translate(this BestPlayerSingle x)
    {
      if(null == x)
      {
        return null;
      }

      return new BestPlayerSingleDTO()
      {
        BestPlayerHome = TranslateBestPlayer(x.HomePlayer),
        BestPlayerGuest = TranslateBestPlayer(x.GuestPlayer),
      };
    }

    public static BestPlayerBaseDTO Translate(this BestPlayerBase x, GameEnums.BestPlayerType bptype)
    {
      if(bptype == GameEnums.BestPlayerType.Single)
      {
        // The as-cast yields null when x is null or another subtype, and Translate then returns
        // null, which falls through to the empty-slot branch.
        BestPlayerSingleDTO bpsdto = (x as BestPlayerSingle).Translate();
        if(null == bpsdto)
        {
          // With no record, both slots are still created with IsHomeTeam set, so callers always
          // get a home and a guest object.
          bpsdto = new BestPlayerSingleDTO()
          {
            BestPlayerHome = new BestPlayerDTO() { IsHomeTeam = true },
            BestPlayerGuest = new BestPlayerDTO() { IsHomeTeam = false },
          };
        }
        else
        {
          // A record with only one side filled gets an empty object for the missing side.
          if(null == bpsdto.BestPlayerHome)
          {
            bpsdto.BestPlayerHome = new BestPlayerDTO() { IsHomeTeam = true };
          }
          if (null == bpsdto.BestPlayerGuest)
          {
            bpsdto.BestPlayerGuest = new BestPlayerDTO() { IsHomeTeam = false };
          }
        }

        return bpsdto;
      }
      else
      {
        throw new NotImplementedException("BestPlayerType");
      }
    }

    public static bool IsDifferent(this BestPlayerBaseDTO x, BestPlayerBase y)
    {
      if (x.Type == GameEnums.BestPlayerType.Single)
      {
        BestPlayerSingle bps = y as BestPlayerSingle;
        BestPlayerSingleDTO bpsdto = x as BestPlayerSingleDTO;

        // With no single-type record, a difference exists if either DTO slot currently holds a
        // player.
        if (null == bps)
        {
          return null != bpsdto.BestPlayerHome.Player || null != bpsdto.BestPlayerGuest.Player;
        }
        else if(null == bpsdto)
        {
          return null != bps.HomePlayer || null != bps.GuestPlayer;
        }
        else
        {
          // When both sides are present, each slot is checked against its matching home or guest
          // player.
          return bpsdto.BestPlayerHome.IsDifferent(bps.HomePlayer) || bpsdto.BestPlayerGuest.IsDifferent(bps.GuestPlayer);
        }
      }
      // Every type other than Single throws.
      throw new NotImplementedException("");
    }
  }
}
