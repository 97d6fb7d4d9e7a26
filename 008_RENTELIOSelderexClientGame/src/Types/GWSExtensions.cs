/*
 * Converts a GWS domain event into client types. TranslateDisplays builds display rows that carry
 * the running score after each shot, and TranslateEvent builds a GWSEvent holding the winner and
 * plain shot records with ids.
 */
using System;
using System.Linq;
using RENTELIO.Selderex.Client.Common.CommonTypes;
using RENTELIO.Statistics.SingleGame.Game.Domain.Events;
using GWS = RENTELIO.Statistics.SingleGame.Game.Domain.Events.GWS;

namespace RENTELIO.Selderex.Client.Game.Types
{
  public static class GWSExtensions
  {
    /// <summary>
    /// Copies only ids, Sort and the scored flag. The goalie, shooter and team objects must not be
    /// null.
    /// </summary>
    static private GWSShot Translate(this RENTELIO.Statistics.SingleGame.Game.Domain.Events.GWSShot shot)
    {
      return new GWSShot()
      {
        Sort = shot.Sort,
        OGKId = shot.Goalie.Id,
        Scored = shot.Scored,
        ShooterId = shot.Shooter.Id,
        ShooterTeamId = shot.Team.Id
      };
    }

    static private GWSDisplay Translate(this RENTELIO.Statistics.SingleGame.Game.Domain.Events.GWSShot shot, int homegoals, int guestgoals)
    {
      // A null shot yields a null display row.
      if (null == shot)
        return null;

      return new GWSDisplay()
      {
        OGKJerseyNumber = shot.Goalie.Jerseynumber.ToString(),
        Scored = shot.Scored ? "x" : string.Empty,
        ShooterJerseyNumber = shot.Shooter.Jerseynumber.ToString(),
        Sort = shot.Sort,
        Score = $"{homegoals} - {guestgoals}",
        TeamName = shot.Team.Name
      };
    }

    static public System.Collections.Generic.List<GWSDisplay> TranslateDisplays(this GWS gws)
    {
      // A missing event or shot list yields an empty list, not null.
      if (null == gws || null == gws.Shots)
        return new System.Collections.Generic.List<GWSDisplay>();

      int homegoals = 0;
      int guestgoals = 0;

      // OrderByDescending buffers the Select output, enumerating it once in ascending Sort order,
      // so the counters increase shot by shot. Example: home scores at Sort 1, guest misses at 2
      // and guest scores at 3, giving "1 - 0", "1 - 0", "1 - 1", which are returned in order 3, 2,
      // 1.
      return gws.Shots.OrderBy(x => x.Sort)
        .Select(x => Translate(x, (x.Scored && x.Team.IsHome) ? ++homegoals : homegoals, (x.Scored && x.Team.IsGuest) ? ++guestgoals : guestgoals))
        .OrderByDescending(x => x.Sort).ToList();
    }

    static public GWSEvent TranslateEvent(this GWS gws)
    {
      // A null event yields null.
      if (null == gws)
        return null;

      return new GWSEvent()
      {
        IsDecided = gws.IsDecided,
        WinningTeam = gws.Winner.Translate(),
        Shots = gws.Shots.Select(x => Translate(x)).ToList()
      };
    }

  }
}
