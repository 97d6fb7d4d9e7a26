/*
 * Answers penalty questions for the local game file: which offences and offence categories the
 * setup defines, which penalties run at a given time, and which game situation holds for a team.
 * Times given as period plus time in period are first turned into a total game time, through the
 * resolved Converters or the game's time helper, and then passed to the team penalty helpers. The
 * isHome flag picks the team whose penalties are read, and the other team is treated as the
 * allowing team. UpdateServedByAndTimes rewrites qualifying penalties of both teams through the
 * game file writer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RENTELIO.Selderex.Client.Game.Contracts;
using RENTELIO.Selderex.Client.Game.Types;
using Unity;
namespace RENTELIO.Selderex.Client.Game.Impl.DuringGame
{
  internal class PenaltyService : GameImplementationBase, IPenaltyService
  {
    #region Constructor
    public PenaltyService()
    {}
    #endregion
    #region Init
    protected override void performInit()
    {}
    #endregion
    #region Helpers
    /// <summary>
    /// Returns the home team when isHome is true and the guest team otherwise; most penalty queries
    /// below read this team's penalties.
    /// </summary>
    private Statistics.SingleGame.Game.Domain.Team getAttackingTeam(bool isHome)
    {
      if (!isHome)
      {
        return LocalGameFile.Game.GuestTeam;
      }
      return LocalGameFile.Game.HomeTeam;
    }
    /// <summary>
    /// Opposite of getAttackingTeam: returns the team not named by isHome.
    /// </summary>
    private Statistics.SingleGame.Game.Domain.Team getAllowingTeam(bool isHome)
    {
      if (!isHome)
      {
        return LocalGameFile.Game.HomeTeam;
      }
      return LocalGameFile.Game.GuestTeam;
    }
    #endregion
    #region Properties
    public bool CoincidentalAllowed
    {
      get
      {
        return LocalGameFile.Game.Setup.PenaltyGroup.CoincidentialAllowed;
      }
    }

    /// <summary>
    /// Null when the setup defines no penalty shot offence; GetOffences then compares ids against
    /// null, so no offence with an id is filtered out for it.
    /// </summary>
    public int? PenaltyShotOffenceId
    {
      get
      {
        if (LocalGameFile.Game.Setup.PenaltyGroup.PenaltyShotOffence == null)
        {
          return new int?();
        }
        return LocalGameFile.Game.Setup.PenaltyGroup.PenaltyShotOffence.Id;
      }
    }
    public int? AWGOffenceId
    {
      get
      {
        if (LocalGameFile.Game.Setup.PenaltyGroup.AwardedGoalOffence == null)
        {
          return new int?();
        }
        return LocalGameFile.Game.Setup.PenaltyGroup.AwardedGoalOffence.Id;
      }
    }
    /// <summary>
    /// Translates every setup offence against the category list and sorts by Name, then Code; the
    /// category list is rebuilt once per offence inside the Select.
    /// </summary>
    private IList<Offence> getAllOffences()
    {
      return LocalGameFile.Game.Setup.PenaltyGroup.Offences.Select(x => x.Translate(getAllPenaltyOffenceCategories())).OrderBy(x => x.Name).ThenBy(x => x.Code).ToList();
    }
    /// <summary>
    /// Builds categories from the setup plus one extra entry with Id 0 for game misconducts, using
    /// DefaultAllowed as its count; the final sort by Name places that entry alphabetically rather
    /// than at the end.
    /// </summary>
    private List<AccumulatedOffenceCateCategory> getAllPenaltyOffenceCategories()
    {
      var _real = LocalGameFile.Game.Setup.PenaltyOffenceCategories.Categories.Select(d => new AccumulatedOffenceCateCategory
      {
        Id = d.Id,
        Name = d.Name,
        Allowed = d.AllowedCount
      }).OrderBy(x => x.Name).ToList();
      _real.Add(new AccumulatedOffenceCateCategory 
      { 
        Id = 0,
        Name = "Game missconducts",
        Allowed = LocalGameFile.Game.Setup.PenaltyOffenceCategories.DefaultAllowed
      });
      return _real.OrderBy(x => x.Name).ToList();
    }
    #endregion
    #region Interface Implementation
    /// <summary>
    /// Starts from the sorted full list and removes the penalty shot and awarded goal offences
    /// unless they are asked for; each call returns a new list.
    /// </summary>
    public IList<Offence> GetOffences(bool includePenaltyShot = false, bool includeAWG = false)
    {
      IList<Offence> _list = getAllOffences();
      if (!includePenaltyShot)
      {
        _list = _list.Where(x => x.Id != PenaltyShotOffenceId).ToList();
      }
      if (!includeAWG)
      {
        _list = _list.Where(x => x.Id != AWGOffenceId).ToList();
      }
      return _list.ToList();
    }
    public List<AccumulatedOffenceCateCategory> GetOffenceCategories()
    {
      return getAllPenaltyOffenceCategories();
    }
    public Offence GetOffence(int offenceId)
    {
      // Returns null for an unknown id; SingleOrDefault throws if two offences share the id.
      return getAllOffences().SingleOrDefault(x => x.Id == offenceId);
    }
    /// <summary>
    /// Converts period time to total game time, then returns the penalties of the team named by
    /// isHome that are current at that time, translated for display.
    /// </summary>
    public IList<PenaltyDisplay> GetCurrentPenalties(int timeInPeriod, int periodNumber, bool isHome)
    {
      int _totalTime = _Container.Resolve<Utility.Converters>().TimeInPeriodToTotalTime(timeInPeriod, periodNumber);
      return getAttackingTeam(isHome)
        .Helper.Penalty.CurrentPenaltiesAtTime(_totalTime).Select(x => x.Translate()).ToList();
    }
    /// <summary>
    /// True if either team has a running penalty that affects the game situation at the converted
    /// total time.
    /// </summary>
    public bool GSAffectingPenaltiesExists(int timeInPeriod, int periodNumber)
    {
      int _totalTime = _Container.Resolve<Utility.Converters>().TimeInPeriodToTotalTime(timeInPeriod, periodNumber);
      return
        LocalGameFile
          .Game
          .HomeTeam
          .Helper
          .Penalty
          .HasGSAffectingRunningPenaltiesAtTime(_totalTime)
        || LocalGameFile
          .Game
          .GuestTeam
          .Helper
          .Penalty
          .HasGSAffectingRunningPenaltiesAtTime(_totalTime);
    }
    /// <summary>
    /// Returns the event id of that team's first unended penalty at gametime, or null when there is
    /// none.
    /// </summary>
    public int? GetFirstUnendedPenaltyId(int gametime, bool isHome)
    {
      var _p = getAttackingTeam(isHome).Helper.Penalty.FirstUnendedPenalty(gametime);
      if (_p == null)
      {
        return null;
      }
      return _p.EventId;
    }
    /// <summary>
    /// Returns false when the game has no current time; otherwise it checks IsOnlyPenaltyAtTime at
    /// the current total time.
    /// </summary>
    public bool IsOnlyPenaltyAtCurrentTime(
      bool isHome)
    {
      if (LocalGameFile.Game.CurrentGameTime == null)
      {
        return false;
      }
      return IsOnlyPenaltyAtTime(
        LocalGameFile.Game.CurrentGameTime.TotalTime, isHome);
    }
    /// <summary>
    /// True only when the team named by isHome has exactly one situation-affecting penalty and the
    /// other team has none; for example, counts of 1 and 0 give true, while 1 and 1 or 2 and 0 give
    /// false.
    /// </summary>
    public bool IsOnlyPenaltyAtTime(
      int totalTime,
      bool isHome)
    {
      bool _attackingTeamPenalY = getAttackingTeam(isHome).Helper.Penalty.GSAffectingPenaltiesAtTime(totalTime) == 1;
      bool _allowingTeamPenalY = getAllowingTeam(isHome).Helper.Penalty.GSAffectingPenaltiesAtTime(totalTime) == 0;
      return _attackingTeamPenalY && _allowingTeamPenalY;
    }
    /// <summary>
    /// Passes allowingIsHome as isHome, so the team required to have the single penalty is the team
    /// that allowed the goal. Returns that team's first unended penalty id, or null when the
    /// one-penalty condition fails.
    /// </summary>
    public int? PenaltyToEndAfterGoal(int totalTime, bool allowingIsHome)
    {
      if (!IsOnlyPenaltyAtTime(totalTime, allowingIsHome))
        return null;
      return GetFirstUnendedPenaltyId(totalTime, allowingIsHome);
    }
    public RENTELIO.Base.Enums.GameEnums.GameSituation GetGameSituation(
      int gametime,
      bool isHome)
    {
      return getAttackingTeam(isHome).Helper.Penalty.GameSituation(gametime, false);
    }
    #endregion
    #region Interface Implementation
    /// <summary>
    /// Converts the time with the game's time helper, then returns true when any penalty returned
    /// for that time is on this player and has a minute entry flagged IsP10.
    /// </summary>
    public bool PlayerHasMiscAlready(int period, int timeInPeriod, int playerId, bool home)
    {
      int _abstime = LocalGameFile.Game.Helper.Time.GetTotalTime(period, timeInPeriod);
      if ((home ? LocalGameFile.Game.HomeTeam.Helper : LocalGameFile.Game.GuestTeam.Helper)
        .Penalty.GetAllPenalties(_abstime).Any(pe =>
        {
          if (pe.PenalizedPlayer != null && pe.PenalizedPlayer.Id == playerId)
            return pe.Type.Minutes.Any(m => m.IsP10);
          return false;
        }))
        return true;
      return false;
    }

    #endregion

    public bool EvenCoincidentalPenalties
    {
      get { return LocalGameFile.Game.Helper.Event.HasEvenCoincientials; }

    }

    /// <summary>
    /// Collects jerseys of players on OutOfGame penalties and jerseys of ServedBy players on GM
    /// minute entries, without duplicates; for example, jerseys 12, 12 and 7 yield 12 and 7.
    /// </summary>
    public List<int> GetPlayerJerseyWithGM(int period, int time, bool ishome)
    {
      int _abstime = LocalGameFile.Game.Helper.Time.GetTotalTime(period, time);
      List<Statistics.SingleGame.Game.Domain.Events.Penalty> _penalties = (ishome ? LocalGameFile.Game.HomeTeam.Helper : LocalGameFile.Game.GuestTeam.Helper).Penalty.GetAllPenalties(_abstime);
      var _gm = _penalties.Where(x => x.OutOfGame && x.PenalizedPlayer != null).Select(p => p.PenalizedPlayer.Jerseynumber).ToList();
      var _servedBy = _penalties.SelectMany(x => x.Minutes).Where(x => x.Minute.IsGM && x.ServedBy != null).Select(x => x.ServedBy.Jerseynumber).ToList();
      List<int> _outOfGamers = new List<int>();
      _outOfGamers.AddRange(_gm);
      _outOfGamers.AddRange(_servedBy);
      return _outOfGamers.Distinct().ToList();
    }

    /// <summary>
    /// Translates all penalties of each team, keeps those of type Types.Penalty and passes them to
    /// UpdatePenalties, home team first and then guest.
    /// </summary>
    public void UpdateServedByAndTimes()
    {
      var _homePenalties = LocalGameFile.Game.HomeTeam.Helper.Penalty.GetAllPenalties().Select(x => x.Translate()).ToList();
      UpdatePenalties(_homePenalties.OfType<Types.Penalty>().ToList());

      var _guestPenalties = LocalGameFile.Game.GuestTeam.Helper.Penalty.GetAllPenalties().Select(x => x.Translate()).ToList();
      UpdatePenalties(_guestPenalties.OfType<Types.Penalty>().ToList());
    }

    /// <summary>
    /// For each penalty after period 1 whose lowest-Sort minute entry starts at or before the
    /// penalty's time in period, converts the start and end of every minute entry that has an end
    /// time into total game time. It also fills an empty ServedBy with the penalized player and
    /// writes the penalty back as a game event.
    /// </summary>
    private void UpdatePenalties(List<Types.Penalty> penalties)
    {
      Utility.Converters _converters = _Container.Resolve<Utility.Converters>();

      foreach (Types.Penalty homePenalty in penalties.OfType<Types.Penalty>())
      {
        //skip 1. period
        if (homePenalty.PeriodNumber == 1)
          continue;
        // Lowest Sort value; a penalty without minute entries gets null here and is skipped.
        MinutesSave _shortestPenalty = homePenalty.Minutes.OrderBy(x => x.Sort).FirstOrDefault();
        if (_shortestPenalty != null && _shortestPenalty.StartTime <= homePenalty.TimeInPeriod)
        {
          // Requires the offence and exactly one matching offence type to exist; Single throws
          // otherwise.
          var _offencen = GetOffence(homePenalty.OffenceId).Types.Single(x => x.Id == homePenalty.OffenceTypeId);
          foreach (var minut in homePenalty.Minutes)
          {
            // Minute entries without an end time keep their in-period times and their ServedBy.
            if (minut.EndTime.HasValue)
            {
              int _starttime = _converters.TimeInPeriodToTotalTime(minut.StartTime, homePenalty.PeriodNumber);
              int _endtime = _converters.TimeInPeriodToTotalTime(minut.EndTime.Value, homePenalty.PeriodNumber);
              minut.StartTime = _starttime;
              minut.EndTime = _endtime;
              if (!minut.ServedBy.HasValue)
              {
                minut.ServedBy = homePenalty.PenalizedPlayer;
              }
            }
          }
          //Store
          LocalGameFileWriter.WriteAddGameEvent(homePenalty);
        }
      }
    }
  }
}
