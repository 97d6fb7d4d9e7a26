/*
 * View model for a player-selection screen that is filled on each navigation. OnNavigatedTo reads
 * string parameters and parses them, with failures left at 0 or false. PerformInit then picks home
 * or guest services from _TimeOnService.IsHomeClient and subscribes to jersey events. Depending on
 * the players-on-ice flag, the screen shows either a dictionary of on-ice players keyed by
 * position, or fixed lists of 25 skater and 5 goalkeeper buttons. A later PlayerJerseyEvent
 * disables the buttons whose jerseys it lists.
 */
using Prism.Events;
using Prism.Regions;
using System.Collections.Generic;
using RENTELIO.Selderex.Client.Common.CommonTypes;
using RENTELIO.Selderex.Client.ToI;
using RENTELIO.Selderex.Client.ToI.Contracts.DuringGame;
using RENTELIO.Selderex.Client.ToI.Types.Player;
using RENTELIO.Selderex.Gui.ToI.Base;
using RENTELIO.Base.Extensions;
using Unity;
using System.Linq;
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Gui.Common;
using RENTELIO.Types;
using RENTELIO.Selderex.Gui.ToI.Constants;
using System;
using NavigationParameters = RENTELIO.Selderex.Gui.ToI.Constants.NavigationParameters;

namespace RENTELIO.Selderex.Gui.ToI.Player.ViewModels
{
  public class SelectPlayerVM : ToIVMBase, IRegionMemberLifetime
  {
    /// <summary>
    /// Button counts are fixed. Slots without a player get a button with a null player, and players
    /// beyond the count get no button.
    /// </summary>
    private const int PlrBtnCount = 25;
    private const int GKButtonCnt = 5;
    private IPlayerSelectorService _PlayerSelectorService;
    private IPlayerInfoService _PlayerInfoService;
    private IUnityContainer _Container;
    private ITimeOnIceService _TimeOnService;
    private readonly IEventAggregator _EventAggregator;
    private string _Description_Text;
    private string _Header;
    private List<SelectPlayerButtonDTO> _GKButtons;
    private List<SelectPlayerButtonDTO> _PlayerButtons;
    private SelectPlayerButtonDTODictionary _PlayersOnIce;
    private int _TimeInPeriod;
    private int _Period;
    private bool _PlayersOnIceOnly;

    /// <summary>
    /// SetTeam sets this, but PerformInit overwrites it from _TimeOnService.IsHomeClient on every
    /// navigation.
    /// </summary>
    private bool IsHome { get; set; }

    public SelectPlayerVM(IUnityContainer c, ITimeOnIceService tois)
    {
      _Container = c;
      _TimeOnService = tois;
      _EventAggregator = _Container.Resolve<IEventAggregator>();
    }


    public void SetTeam(bool ishome)
    {
      IsHome = ishome;
    }

    public string Description_Text
    {
      get => _Description_Text;
      set { _Description_Text = value; RaisePropertyChanged(() => Description_Text); }
    }

    #region view labels

    public string OnIce_Label
    {
      get => Translator.Translate("On ice ");
    }

    public string Period_Label
    {
      get => Translator.Translate("Period ");
    }

    public string GameTimeDisplay_Label
    {
      // Only TimeInPeriod is formatted here. The Period setter also raises this label even though
      // the period is not part of it.
      get => TimeInPeriod.ToRENTELIOGameTimeFormat();
    }

    public string SelectPlayer_Label
    {
      get => Translator.Translate("Select player");
    }

    public string None_Label
    {
      get => Translator.Translate("None");
    }
    #endregion

    public string Header
    {
      get => _Header;
      set { _Header = value; RaisePropertyChanged(() => Header); }
    }


    private void subscribeEvents()
    {
      EventSubscriptionsService.Subscribe<PlayerJerseyEvent>(setExceptJerseys);
    }

    /// <summary>
    /// In on-ice mode, on-ice entries whose jersey is listed are disabled. Otherwise, empty
    /// placeholder buttons and listed jerseys are disabled. For example, with jerseys {7, 12},
    /// buttons 7, 12 and every null-player slot become disabled. Goalkeeper buttons are not touched
    /// in either mode.
    /// </summary>
    private void setExceptJerseys(PlayerJerseyEvent obj)
    {
      if (PlayersOnIceOnly)
      {
        foreach (KeyValuePair<PlayerEnums.Position, SelectPlayerButtonDTO> x in PlayersOnIce)
        {
          if (obj.jersey.Contains(x.Value.Player.JerseyNumber))
          {
            x.Value.IsEnabled = false;
          }
        }
      }
      else
      {
        foreach (SelectPlayerButtonDTO x in PlayerButtons)
        {
          if (x.Player == null
              || obj.jersey.Contains(x.Player.JerseyNumber))
          {
            x.IsEnabled = false;
          }
        }
      }
    }


    private void PerformInit()
    {

      IsHome = _TimeOnService.IsHomeClient;
      // Services are resolved only on the first navigation. Later navigations keep that home or
      // guest choice even if IsHome changes.
      if (_PlayerSelectorService == null)
      {
        if (IsHome)
        {
          _PlayerSelectorService = _Container.Resolve<IPlayerSelectorServiceHome>();
          _PlayerInfoService = _Container.Resolve<IPlayerInfoServiceHome>();
        }
        else
        {
          _PlayerSelectorService = _Container.Resolve<IPlayerSelectorServiceGuest>();
          _PlayerInfoService = _Container.Resolve<IPlayerInfoServiceGuest>();
        }
      }
      subscribeEvents();
    }

    private void updateView(int? period, int? gametime)
    {
      createButtonList(period, gametime);
    }

    private void createButtonList(int? period, int? gametime)
    {
      List<SelectPlayerButtonDTO> pbList = new List<SelectPlayerButtonDTO>();
      // Players are sorted by jersey, and the i-th sorted player is paired with the i-th
      // translated entry. With 18 players, slots 0 to 17 get players and slots 18 to 24 get
      // null-player buttons.
      List<SelectedPlayer> players = _PlayerSelectorService.GetAllPlayers(period.Value, gametime.Value).OrderBy(x => x.JerseyNumber).ToList();
      List<ToIPlayer> toiPlayers = _PlayerInfoService.TranslateToToIPlayers(players, period.Value, gametime.Value);
      for (int i = 0; i < PlrBtnCount; i++)
      {
        SelectedPlayer p = players.ElementAtOrDefault(i);
        pbList.Add(new SelectPlayerButtonDTO(p != null ? toiPlayers[i] : null));
      }
      List<SelectPlayerButtonDTO> gkList = new List<SelectPlayerButtonDTO>();
      List<SelectedPlayer> gktPlayers = _PlayerSelectorService.GetAllGoalkeepers(period.Value, gametime.Value).OrderBy(x => x.JerseyNumber).ToList();
      List<ToIPlayer> goalkeepers = _PlayerInfoService.TranslateToToIPlayers(gktPlayers, period.Value, gametime.Value);
      // Goalkeepers follow the same pattern with 5 slots. For example, 2 goalkeepers fill slots 0
      // and 1, and slots 2 to 4 stay empty.
      for (int i = 0; i < GKButtonCnt; i++)
      {
        SelectedPlayer p = gktPlayers.ElementAtOrDefault(i);
        gkList.Add(new SelectPlayerButtonDTO(p != null ? goalkeepers[i] : null));
      }

      PlayerButtons = pbList;
      GKButtons = gkList;
    }

    private void getPlayersOnIce(int period, int? timeInPeriod)
    {

      PlayersOnIce = new SelectPlayerButtonDTODictionary();
      // Players without a current position are skipped. addPlayer also drops repeated jerseys and
      // positions that are already taken.
      foreach (ToIPlayer x in _PlayerInfoService.GetPlayersOnIce(period, timeInPeriod).Where(x => x.OnIceInfo.CurrentPosition.HasValue))
      {
        addPlayer(x, x.OnIceInfo.CurrentPosition.Value);
      }
      // Highlight double occupied positions:
      PlayersOnIce.Where(p => p.Value != null).GroupBy(p => p.Value.Player.PositionInGame).Where(x => x.Count() > 1).Select(x => x).ToList().ForEach(g => g.ForEach(x => x.Value.Highlight = true));

      // The setter on the line that creates the dictionary fired while it was still empty. Raising
      // again after filling makes bindings reread the dictionary with its entries.
      RaisePropertyChanged(() => this.PlayersOnIce);
    }

    /// <summary>
    /// Skips a jersey that is already on the ice, so one player fills at most one position. Adding
    /// a position that is already taken keeps its first player, which is highlighted instead.
    /// </summary>
    private void addPlayer(ToIPlayer plr, PlayerEnums.Position pos)
    {
      if (_PlayersOnIce.Any(x => x.Value.Player.JerseyNumber == plr.Player.JerseyNumber))
      {
        return;
      }
      // When the key is absent, FirstOrDefault returns a default pair whose Value is null, so the
      // player is added.
      SelectPlayerButtonDTO existing = _PlayersOnIce.FirstOrDefault(x => x.Key == pos).Value;
      if (existing != null)
      {
        existing.Highlight = true;
        return;
      }
      _PlayersOnIce.Add(pos, new SelectPlayerButtonDTO(plr));
    }

    public List<SelectPlayerButtonDTO> GKButtons
    {
      get => _GKButtons;
      set { _GKButtons = value; RaisePropertyChanged(() => GKButtons); }
    }

    public List<SelectPlayerButtonDTO> PlayerButtons
    {
      get => _PlayerButtons;
      set { _PlayerButtons = value; RaisePropertyChanged(() => PlayerButtons); }
    }

    public SelectPlayerButtonDTODictionary PlayersOnIce
    {
      get => _PlayersOnIce;
      set { _PlayersOnIce = value; RaisePropertyChanged(() => PlayersOnIce); }
    }




    public int TimeInPeriod
    {
      get => _TimeInPeriod;
      // Only the formatted label is announced, not TimeInPeriod itself.
      set { _TimeInPeriod = value; RaisePropertyChanged(() => GameTimeDisplay_Label); }
    }

    public int Period
    {
      get => _Period;
      set { _Period = value; RaisePropertyChanged(() => GameTimeDisplay_Label); }
    }


    public bool PlayersOnIceOnly
    {
      get => _PlayersOnIceOnly;
      // HidePlayerButtons is derived from this flag, so it is raised here too.
      set { _PlayersOnIceOnly = value; RaisePropertyChanged(() => PlayersOnIceOnly); RaisePropertyChanged(() => HidePlayerButtons); }
    }

    public bool HidePlayerButtons => PlayersOnIceOnly == false;

    public override bool IsNavigationTarget(NavigationContext navigationContext)
    {
      // Returning true makes Prism reuse this instance for every navigation request to it, so all
      // state is rebuilt in OnNavigatedTo.
      return true;
    }

    public override void OnNavigatedTo(NavigationContext navigationContext)
    {

      string timeString = navigationContext.Parameters[NavigationParameters.TimeInPeriod] as string;
      string periodString = navigationContext.Parameters[NavigationParameters.Period] as string;

      string playersOnIceOnly = navigationContext.Parameters[NavigationParameters.PlayersOnIce] as string;

      string headerText = navigationContext.Parameters[NavigationParameters.HeaderText] as string;

      string descriptionText = navigationContext.Parameters[NavigationParameters.DescriptionText] as string;

      string enableNoneButtonString = navigationContext.Parameters[NavigationParameters.EnableNoneButton] as string;
      // Without header text, the translated "Select player" label is used.
      if (headerText.HasValue())
      {
        Header = headerText;
      }
      else
      {
        Header = SelectPlayer_Label;
      }
      Description_Text = descriptionText;

      int timeVal = 0;
      int periodVal = 0;
      bool playersOnIceOnlyVal = false;


      // A missing or unparsable parameter leaves its value at 0 or false. For example, no time
      // parameter means time 0.
      bool.TryParse(playersOnIceOnly, out playersOnIceOnlyVal);
      int.TryParse(timeString, out timeVal);
      int.TryParse(periodString, out periodVal);


      // This clears entries left from the previous navigation. In button-list mode the dictionary
      // stays empty.
      PlayersOnIce = new SelectPlayerButtonDTODictionary();
      PerformInit();
      // The mode is set before filling, so a jersey event handled later picks the matching branch
      // in setExceptJerseys.
      PlayersOnIceOnly = playersOnIceOnlyVal;
      TimeInPeriod = timeVal;
      Period = periodVal;
      if (PlayersOnIceOnly)
      {
        getPlayersOnIce(periodVal, timeVal);
      }
      else
      {
        createButtonList(periodVal, timeVal);
      }

    }
  }
}
