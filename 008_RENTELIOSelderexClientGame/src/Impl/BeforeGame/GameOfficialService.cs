/*
 * Manages a game's referees and officials before the match, reading them from the local game file
 * and writing changes through the game file writer. Save compares the submitted lists with the
 * game file so only changed assignments and names are written. It then copies new official names
 * into the cached store, recomputes SetupValid and raises BeforeGameValidChangedEvent. Reading the
 * officials also fills the cache with names the game file holds but the store lacks. Referee
 * search uses the server when it is available and the game file's referees otherwise.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Client.Game.Events;
using RENTELIO.Selderex.Client.Game.Types;
using RENTELIO.Selderex.Server.Types.ClientService.Game;
using RENTELIO.Statistics.SingleGame.Game;
using RENTELIO.Selderex.Client.Game.Contracts.BeforeGame;
using RENTELIO.Statistics.SingleGame.Game.Domain;
using RENTELIO.Selderex.Client.Game.Contracts;
using RENTELIO.Types.Infrastructure.Messages;

namespace RENTELIO.Selderex.Client.Game.Impl.BeforeGame
{
  public class GameOfficialService : GameImplementationBase, IGameOfficialService
  {
    ICachedGameOfficialsStore _GameOfficialsStore;

    public GameOfficialService(ICachedGameOfficialsStore store)
    {
      _GameOfficialsStore = store;
    }

    protected override void performInit()
    {
      // Computes the starting validity without raising an event.
      updateSetupValid(false);
    }

    private List<RefereeDTO> refereeServerSearch(string searchstring, bool allreferees)
    {
      return (from x in ServerFunctions.SearchReferee(searchstring, allreferees) select x.Translate()).ToList();
    }

    private List<RefereeDTO> refereeLocalSearch(string searchstring, bool allreferees)
    {
      int searchInt = 0;
      // A numeric search string matches a referee id exactly. Any other string matches a
      // case-insensitive prefix of the last or first name, so "sm" finds "Smith".
      if (Int32.TryParse(searchstring, out searchInt))
      {
        return (from x in GetAllReferees() where x.Id == searchInt select x).ToList();
      }
      else
      {
        return (from x in GetAllReferees() where x.LastName.ToLower().StartsWith(searchstring.ToLower()) || x.FirstName.ToLower().StartsWith(searchstring.ToLower()) select x).ToList();
      }
    }

    /// <summary>
    /// Gibt zurück ob der SetupTab gültig ist (alle Pflichtfelder gesetzt sind) bzw. seine Steuerelemente aktiviert sein sollen.
    /// </summary>
    public bool SetupValid
    {
      get;
      private set;
    }
    
    private void updateSetupValid(bool fireEvent)
    {
      var valResult = ValidateSave(this.GetAllGameOfficials(), this.GetAllRefereesInGame());
      // Any message makes the setup invalid, including the missing-referee warning, not only
      // errors.
      bool newSetupValid = (!valResult.HasMessages && !valResult.HasError);
      setSetupValid(newSetupValid, fireEvent);
    }
    
    private void setSetupValid(bool valid, bool fireEvent)
    {
      SetupValid = valid;

      if (fireEvent)
        FireEvent<BeforeGameValidChangedEvent>(new BeforeGameValidChangedEvent());
    }
    
    public List<RefereeDTO> Search(string searchstring, bool allreferees)
    {
      IList<RefereeDTO> referees;
      if (ServerFunctions.IsAvailable)
      {
        referees = refereeServerSearch(searchstring, allreferees);
      }
      else
        referees = refereeLocalSearch(searchstring, allreferees);

      // Results from both search paths are sorted by last name, then first name, then city.
      return referees.OrderBy(x => x.LastName).ThenBy(x => x.FirstName).ThenBy(x=> x.City).ToList();
    }

    public List<RefereeDTO> GetAllReferees()
    {
      return (from x in LocalGameFile.Game.Referees select x.Translate()).ToList();
    }

    public List<RefereeDTO> GetAllRefereesInGame()
    {
      // A referee counts as in the game when the game file gives it a type.
      var  referees = GetAllReferees().Where(x => x.TypeInGame.HasValue == true).ToList();

      return referees;
    }

    public RefereeDTO GetRefereeInGame(int? sort, RENTELIO.Base.Enums.RefereeEnums.Type type)
    {
      return GetAllReferees().SingleOrDefault(x => x.SortInGame == sort && x.TypeInGame == type);
    }

    List<GameEnums.OfficialType> GameOfficialTypes
    {
      // Every value of the enum, in the order Enum.GetValues returns them.
      get { return Enum.GetValues(typeof(GameEnums.OfficialType)).Cast<GameEnums.OfficialType>().ToList(); }
    }

    public List<GameOfficialDTO> GetAllGameOfficials()
    {
      var ret = new List<GameOfficialDTO>();

      // Builds one entry per official type; a type with no official in the game file keeps an
      // empty name.
      foreach (var type in GameOfficialTypes)
      {
        var off = LocalGameFile.Game.GameOfficials.SingleOrDefault(x => x.Type == type);
        var dto = new GameOfficialDTO { Name = String.Empty, Type = type };
        if (off != null)
        {
          dto.Name = off.Name;
          // A name from the game file that the store does not know is added to it, which rewrites
          // the store's file. A known name is returned as the stored object.
          var stored = _GameOfficialsStore.Get(dto.Name, dto.Type);
          if (stored == null)
          {
            _GameOfficialsStore.Add(dto);
          }
          else
            dto = stored;
        }

        ret.Add(dto);
      }

      return ret;
    }

    public GameOfficialDTO GetGameOfficial(GameEnums.OfficialType type)
    {
      return GetAllGameOfficials().Single(x => x.Type == type);
    }

    public void SetScoreKeeper(string sk)
    {
      var gameEvent = new XElement("GameEvent",
        new XAttribute("Type", GameFileEvent.GameOfficials.ToString()),
        new XElement("GameOfficials",
          new XElement("GameOfficial",
            new XAttribute("Type", GameEnums.OfficialType.ScoreKeeper.ToString()),
            new XAttribute("Name", sk))));

      // The change is recorded as a GameOfficials event in the match file rather than by editing a
      // stored value.
      LocalGameFile.AddEvent(gameEvent, true);
      
      FireEvent<ScoreKeeperChangedEvent>(new ScoreKeeperChangedEvent());
    }

    public ExecutionResult ValidateSave(List<GameOfficialDTO> offSaveList, List<RefereeDTO> refSavelist)
    {
      ExecutionResult ret = new ExecutionResult();

      // Check if at least a mainreferee has been assigned.
      if (!refSavelist.Where(x => x != null && x.TypeInGame == RENTELIO.Base.Enums.RefereeEnums.Type.Referee)
                                      .Select(y => y != null).Any())
      {
        ret.Messages.Add(new Message(string.Format($@"At least one referee is required"), new object[] {Severity.Warning}));
      }

      // Check for referees that were added multiple times.
      List<RefereeDTO> refereesAddedMultipleTimes = new List<RefereeDTO>();
      // Each repeated id is reported once: for ids 5, 7, 5, id 5 has a count of 2 and is listed
      // once, giving one error message.
      foreach (RefereeDTO referee in refSavelist.Where(x => x != null))
      {
        var isReferenceContained = refereesAddedMultipleTimes.Any(x => x.Id == referee.Id);
        if (!isReferenceContained)
        {
          var refCount = refSavelist.Count(x => x != null && x.Id == referee.Id);
          if (refCount > 1) // Referee occured multiple times, add to list.
          {
            refereesAddedMultipleTimes.Add(referee);
          }
        }
      }
      foreach (var refereeAddedMultipleTimes in refereesAddedMultipleTimes)
      {
        ret.Messages.Add(new Message(string.Format("{0} must not be assigned multiple times", refereeAddedMultipleTimes.DisplayName),
          new object[] {Severity.Error}));
      }

      return ret;
    }
    
    public void Save(List<GameOfficialDTO> offSaveList, List<RefereeDTO> refSavelist)
    {
      // Diffs are taken against the game file before anything is written.
      var refereesToSave = getRefereeDiffs(refSavelist);
      LocalGameFileWriter.WriteAddReferees(refereesToSave, GetAllReferees());
      LocalGameFileWriter.WriteAssignReferees(refereesToSave, GetAllReferees());

      var officialsToSave = getOfficialDiffs(offSaveList);

      LocalGameFileWriter.WriteGameOfficials(officialsToSave);

      // Only changed official names reach the store, whose Add ignores empty names and names it
      // already holds.
      foreach (var off in officialsToSave)
      {
        _GameOfficialsStore.Add(off);
      }

      // Recomputed after the writes and announced with BeforeGameValidChangedEvent.
      updateSetupValid(true);
    }

    public List<GameOfficialDTO> GetCachedGameOfficials(GameEnums.OfficialType? type)
    {
      if (type == null)
        return _GameOfficialsStore.GetAll();
      else
        return _GameOfficialsStore.GetAll(type.Value);
    }

    public void DeleteCachedOfficial(GameEnums.OfficialType type, string name)
    {
      _GameOfficialsStore.Delete(type, name);
    }

    #region Hilfsmethoden

    private List<RefereeDTO> getRefereesToUnAssign(List<RefereeDTO> saveList)
    {
      // Referees currently in the game whose id does not appear in the save list.
      return GetAllRefereesInGame().Where(x => saveList.Any(save => save.Id == x.Id) == false).ToList();
    }

    private List<RefereeDTO> getRefereesToAssign(List<RefereeDTO> saveList)
    {
      var currentReferees = GetAllRefereesInGame();

      var refereesToSave = new List<RefereeDTO>();
      refereesToSave.AddRange(saveList.Where(x => currentReferees.Any(y => y.Id == x.Id) == false).ToList());

      // A referee already in the game is included only when its type or sort position differs from
      // the game file.
      foreach (var referee in saveList)
      {
        var currentReferee = currentReferees.SingleOrDefault(x => x.Id == referee.Id);
        if (currentReferee == null)
          refereesToSave.Add(referee);
        else
        {
          if (currentReferee.TypeInGame != referee.TypeInGame || currentReferee.SortInGame != referee.SortInGame)
            refereesToSave.Add(referee);
        }
      }

      return refereesToSave;
    }

    private List<RefereeDTO> getRefereeDiffs(List<RefereeDTO> saveList)
    {
      var target = getRefereesToUnAssign(saveList);
      // Referees being unassigned are returned with type and sort cleared, so they are written
      // without a role or position.
      target.ForEach(x =>
      {
        x.TypeInGame = null;
        x.SortInGame = null;
      });

      return target.Union(getRefereesToAssign(saveList)).ToList();
    }

    private List<GameOfficialDTO> getOfficialDiffs(List<GameOfficialDTO> saveList)
    {
      var allOfficials = GetAllGameOfficials();
      var ret = new List<GameOfficialDTO>();

      foreach (var off in saveList)
      {
        var current = GetGameOfficial(off.Type);
        // An official joins the diff when its name differs from the one in the game file; for
        // example, ScoreKeeper "" in the file and "A" submitted gives one entry.
        if (current == null && !ObvolinStringExtensions.IsNullOrEmpty(off.Name))
          ret.Add(off);
        else if (current != null && current.Name != off.Name)
          ret.Add(off);
      }

      return ret;
    }
    
    #endregion
  }
}
