/*
 * Edits a goalkeeper substitution or starting-goalkeeper event on top of DuringGameVMBase. bind
 * reads SelectedEventId, IsHomeTeam and IsGKIn from the navigation parameters. An empty id starts
 * a new GKSubst at the current period and clock time; otherwise the stored event is loaded and
 * copied into a GKChangedDTO. setGK then derives the outgoing goalkeeper from the time and period,
 * and TimeValidAction hands setGK to the base class. Save validates the input and warns when the
 * outgoing goalkeeper has later events. performSave then writes the DTO back into the GKSubst and
 * returns to SelectEventView.
 */
using Prism.Events;
using System.ComponentModel;
using System;
using System.Linq.Expressions;
using RENTELIO.Base.Enums;
using RENTELIO.Base.Extensions;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Client.Common.Events;
using RENTELIO.Selderex.Types.Utility;
using RENTELIO.Selderex.Client.Infrastructure.Base;
using Prism.Regions;
using Unity;
using RENTELIO.Selderex.Gui.Infrastructure.Constants;
using RENTELIO.Selderex.Gui.Game.DuringGame.Utility;
using RENTELIO.Selderex.Client.Game.Contracts;
using RENTELIO.Selderex.Client.Game.Types;
using RENTELIO.Selderex.Gui.Game.DuringGame.Types;

namespace RENTELIO.Selderex.Gui.Game.DuringGame.ViewModels
{
  public class GKSubstitutionVM : DuringGameVMBase
  {
    /// <summary>
    /// The model object being edited. It is created or loaded in bind and updated from
    /// CurrentEventDTO only in performSave.
    /// </summary>
    private GKSubst _CurrentEvent;


    public GKSubstitutionVM()
    {
    }

    protected override string getEventTitle()
    {
      // A null DTO falls through to the substitution title.
      if (CurrentEventDTO != null && CurrentEventDTO.IsFirstGKIn)
      {
        return "Starting Goalkeeper for";
      }
      else
      {
        return "Goalkeeper substitution by";
      }
    }

    public string GKOut_Label
    {
      get { return Translator.Translate("Out"); }
    }

    public string GKOut_ToolTip
    {
      get { return Translator.Translate("Goalkeeper Out"); }
    }

    public string GKIn_Label
    {
      get { return Translator.Translate("In"); }
    }

    public string GKIn_ToolTip
    {
      get { return Translator.Translate("Goalkeeper In"); }
    }

    /// <summary>
    /// Hooks both the DTO and its GKIn member, so GKIn must be non-null. setEvent unsubscribes
    /// before replacing the DTO, so handlers never stay attached to an old object.
    /// </summary>
    private void subscribePropChanged()
    {
      if (CurrentEventDTO == null) return;
      CurrentEventDTO.PropertyChanged += CurrentEventDTO_PropertyChanged;
      CurrentEventDTO.GKIn.PropertyChanged += CurrentEventDTO_PropertyChanged;
    }

    private void unsubscribePropChanged()
    {
      if (CurrentEventDTO == null) return;
      CurrentEventDTO.PropertyChanged -= CurrentEventDTO_PropertyChanged;
      CurrentEventDTO.GKIn.PropertyChanged -= CurrentEventDTO_PropertyChanged;
    }

    /// <summary>
    /// A typed view over the base CurrentGameEventDTO. The as-cast yields null if the base holds
    /// another DTO type.
    /// </summary>
    public GKChangedDTO CurrentEventDTO
    {
      get { return CurrentGameEventDTO as GKChangedDTO; }
      private set
      {
        CurrentGameEventDTO = value;
        RaisePropertyChanged(() => CurrentEventDTO);
      }
    }


    private void setEvent(GKChangedDTO ev)
    {
      unsubscribePropChanged();
      CurrentEventDTO = ev;
      subscribePropChanged();

      updateInputValid();
    }

    /// <summary>
    /// Only the incoming goalkeeper and the IsFirstGKIn flag come from the stored event. GKOut is
    /// left for setGK to derive.
    /// </summary>
    private void createEventSpecificDTO(GKChangedDTO eventdto)
    {
      if (_CurrentEvent.GKInId.HasValue)
      {
        eventdto.GKIn.Player = eventdto.GKIn.SelectionService.GetPlayer(_CurrentEvent.GKInId.Value);

      }

      eventdto.IsFirstGKIn = _CurrentEvent.IsFirstGKIn;

    }

    /// <summary>
    /// The two flags are parsed only when both are present; otherwise null is passed to Get.
    /// Example: IsGKIn "True" and IsHomeTeam "False" give Get(id, true, false). For a new event,
    /// TimeValid is true only when a game clock exists; otherwise the user must enter a time first.
    /// </summary>
    protected override void bind(NavigationParameters navigationQuery)
    {
      string selectedEv = navigationQuery["SelectedEventId"] as string;
      string ishome = navigationQuery["IsHomeTeam"] as string;
      string isgkin = navigationQuery["IsGKIn"] as string;
      unsubscribePropChanged();
      bindPeriods( false);

      GKChangedDTO evdto = new GKChangedDTO();
      NewEvent = selectedEv.IsNullOrEmpty();
      if (NewEvent)
      {
        _CurrentEvent = new GKSubst();

        evdto.Period = getCurrentPeriod(false);
        if (_GameTimeService.GameClockExists)
        {
          evdto.Time = _GameTimeService.TimeInPeriod.ToRENTELIOGameTimeFormat();
          TimeValid = true;
        }
        else
        {
          TimeValid = false;
        }
        updateElementListSelectionServices(evdto);
      }
      else
      {
        int evid = Convert.ToInt32(selectedEv);
        bool? pISHome = null;
        bool? pISGkIn = null;
        if (isgkin.HasValue() && ishome.HasValue())
        {
          pISGkIn = bool.Parse(isgkin);
          pISHome = bool.Parse(ishome);
        }
        _CurrentEvent = _GameEventService.Get(evid, pISGkIn, pISHome) as GKSubst;
        createBaseGameEventDTO(_CurrentEvent, evdto);
        TimeValid = true;
        updateElementListSelectionServices(evdto);
        createEventSpecificDTO(evdto);
      }
      setEvent(evdto);
      setGK();
      updateInputValid();
    }

    /// <summary>
    /// Returning false blocks the save. A missing team blocks it silently. Without an outgoing
    /// goalkeeper, as for a starting goalkeeper, the check passes.
    /// </summary>
    private bool checkGKOutEvents()
    {
      if (!CurrentEventDTO.Team.HasValue)
      {
        return false;
      }

      if (CurrentEventDTO.GKOut != null && CurrentEventDTO.GKOut.Player != null)
      {
        var time = _Converters.MMSSToTimeInPeriod(CurrentEventDTO.Time, CurrentEventDTO.Period);
        var teamServ = CurrentEventDTO.Team == GameEnums.HomeGuest.Home ? _HomeTeamService : _GuestTeamService;

        bool hasFuture = teamServ.PlayerHasFutureEvents(CurrentEventDTO.GKOut.Player.Id, time, CurrentEventDTO.Period.Number);
        if (hasFuture)
        {
          var warnmsg = Translator.Translate("{0} has events registred later than {1} (P. {2}). Save anyways?", CurrentEventDTO.GKOut.Player.DisplayNameFull, CurrentEventDTO.Time, CurrentEventDTO.Period.Number);
          if (MessageBoxService.Confirm(warnmsg) != YesNoCancelResult.Yes)
          {
            return false;
          }
        }
      }

      return true;
    }

    protected override void Save()
    {
      if (!InputValid)
      {
        return;
      }

      if (!checkGKOutEvents())
      {
        return;
      }

      base.Save();
    }

    protected override Uri performSave()
    {
      // The MM:SS text is converted back to a time in the period. Only GKInId is stored, and it
      // becomes null when no incoming goalkeeper is chosen.
      _CurrentEvent.TimeInPeriod = _Converters.MMSSToTimeInPeriod(CurrentEventDTO.Time, CurrentEventDTO.Period);
      _CurrentEvent.PeriodNumber = CurrentEventDTO.Period.Number;

      _CurrentEvent.Team = CurrentEventDTO.Team == Base.Enums.GameEnums.HomeGuest.Home ? _HomeTeamService.Team : _GuestTeamService.Team;
      _CurrentEvent.GKInId = CurrentEventDTO.GKIn.Player == null ? (int?)null : CurrentEventDTO.GKIn.Player.Id;
      _GameEventService.Save(_CurrentEvent);
      return new Uri("SelectEventView", UriKind.Relative);
    }

    /// <summary>
    /// When editing an existing, valid event, focus skips from the time box straight to OKButton.
    /// </summary>
    protected override string nextElementToFocus(string currentElement)
    {
      if (currentElement == "TimeInputBox" && !NewEvent && InputValid)
      {
        return "OKButton";
      }
      return base.nextElementToFocus(currentElement);
    }

    /// <summary>
    /// Returns without changing anything until a valid time and a team exist. For a stored event,
    /// the time is reduced by one (for example 600 to 599) and the event's own id is excluded. The
    /// lookup therefore finds the goalkeeper on the ice just before this event. When no current
    /// goalkeeper is found, GKIn is pre-filled from GetLastPulledGK instead.
    /// </summary>
    private void setGK()
    {
      if (!TimeValid)
      {
        return;
      }

      if (!CurrentEventDTO.Team.HasValue)
      {
        return;
      }

      int time = _Converters.MMSSToTimeInPeriod(CurrentEventDTO.Time, CurrentEventDTO.Period);

      if (!NewEvent)
      {
        time--;
      }

      if (CurrentEventDTO.IsFirstGKIn)
      {
        CurrentEventDTO.GKOut.Player = null;
      }
      else
      {
        int? idToExclude = null;

        if (!NewEvent)
        {
          idToExclude = _CurrentEvent.Id;
        }

        CurrentEventDTO.GKOut.Player = CurrentEventDTO.PosSelectorService(_Container).GetCurrentGK(time, CurrentEventDTO.Period.Number, idToExclude);

        if (CurrentEventDTO.GKOut.Player == null)
        {
          CurrentEventDTO.GKIn.Player = CurrentEventDTO.PosSelectorService(_Container).GetLastPulledGK(time, CurrentEventDTO.Period.Number, idToExclude);
        }
      }
    }

    protected override Action TimeValidAction
    {
      get { return () => setGK(); }
    }

    /// <summary>
    /// Only Time and Period changes are forwarded to the base handlers. Any other property name is
    /// ignored here.
    /// </summary>
    protected override void CurrentEventDTO_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      if (e.PropertyName == PropertySupport.ExtractPropertyName(() => CurrentEventDTO.Time))
      {
        Time_PropertyChanged();
      }
      else if (e.PropertyName == PropertySupport.ExtractPropertyName(() => CurrentEventDTO.Period))
      {
        Period_PropertyChanged();
      }
    }

    /// <summary>
    /// A starting goalkeeper needs GKIn. A substitution needs at least one of GKIn or GKOut, so
    /// GKOut alone with an empty GKIn is valid.
    /// </summary>
    protected override bool getInputValid()
    {
      if (!TimeValid)
      {
        return false;
      }

      if (CurrentEventDTO == null)
      {
        return false;
      }

      if (CurrentEventDTO.Period == null)
      {
        return false;
      }

      if (CurrentEventDTO.GKIn.Player == null && CurrentEventDTO.IsFirstGKIn)
      {
        return false;
      }

      if (CurrentEventDTO.GKIn.Player == null && CurrentEventDTO.GKOut.Player == null)
      {
        return false;
      }

      return true;
    }

    protected override GameEnums.EventType? ThisEventType
    {
      get { return null; }
    }

    protected override bool disableSelectedPlayerButtons()
    {
      return true;
    }

    protected override string teamRegionName
    {
      get { return "GKSubstTeamRegion"; }
    }

    /// <summary>
    /// Focus moves to GKIn after navigation only for a starting goalkeeper. Otherwise no action
    /// runs.
    /// </summary>
    protected override Action navigateToCompleteAction
    {
      get
      {
        if (CurrentEventDTO.IsFirstGKIn)
        {
          return () => SetFocus("GKIn");
        }
        else
        {
          return null;
        }
      }
    }
  }
}
