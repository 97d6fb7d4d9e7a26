/*
 * Shows and edits one numbered line of players for the team this client plays as. It keeps a
 * LineUpCollection of player buttons in step with the player info services. OnNavigatedTo parses
 * the line number, builds the commands, picks home or guest services, fills the collection with
 * updateLinup, lays on-ice state over it with updatePlayers, and only then subscribes to game
 * events. Later events rerun one of those two refreshes, or rebuild the collection when a period
 * ends. Both refreshes, and the jersey snapshot in handleUpdatePlayer, lock the collection,
 * because some events arrive on a background thread and others on the UI thread.
 */
using prism = Prism;
using pe = RENTELIO.Base.Enums.PlayerEnums;
using System;
using System.Collections.Generic;
using RENTELIO.Selderex.Client.Common.Contracts.GameInformation;
using RENTELIO.Selderex.Client.ToI.Contracts.DuringGame;
using Unity;
using Prism.Events;
using Prism.Regions;
using RENTELIO.Selderex.Client.ToI.Types.Events;
using RENTELIO.Selderex.Client.Common.Events;
using RENTELIO.Selderex.Client.ToI.Events;
using RENTELIO.Selderex.Client.ToI.Types.Player;
using RENTELIO.Selderex.Client.Common.CommonTypes;
using RENTELIO.Selderex.Client.ToI;
using RENTELIO.Selderex.Client.Common.Utility;
using Prism.Commands;
using Telerik.Windows.Controls;
using DropFeed = RENTELIO.Selderex.Client.Common.Utility;
using RENTELIO.Selderex.Gui.ToI.Utility;
using System.Linq;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Types.Infrastructure.Messages;
using RENTELIO.Selderex.Gui.Infrastructure.Constants;
using RENTELIO.Selderex.Gui.ToI.Base;
using RENTELIO.Selderex.Gui.ToI.Constants;
using RENTELIO.Types.Common;
using Prism.Unity;

namespace RENTELIO.Selderex.Gui.ToI.Lines.ViewModels
{
    public class LineVM : ToIVMBase, IRegionMemberLifetime
    {

        /// <summary>
        /// The line this view model shows. It is set on each navigation from the parsed line number
        /// and cast to int wherever a service needs the line.
        /// </summary>
        public pe.Line _CurrentLine { get; set; }

        /// <summary>
        /// Most player buttons one line may hold; CanAddPlayer compares the collection size against
        /// it, so 4 buttons allow adding a player and 5 do not.
        /// </summary>
        private const int PLR_LINE_COUNT = 5;


        /// <summary>
        /// The selector and info services are not resolved in the constructor. PerformInit picks
        /// the home or guest variant from IsHomeClient, so both stay null until navigation.
        /// </summary>
        private IPlayerSelectorService _PlayerSelectorService;
        private IPlayerInfoService _PlayerInfoService;
        private readonly ITimeOnIceService _TimeOnIceService;
        private readonly IUnityContainer _Container;
        private readonly IEventAggregator _EventAggregator;
        private readonly IGameTimeService _GameTimeService;
        private readonly IIntermissionService _IntermissionService;
        private readonly IToIDialogService _DialogService;

        private readonly IOutOfGameService _OutOfGameService;
        private readonly IShiftService _ShiftService;

        private ClockUpdateInfo _LastClockUpdate;
        private readonly IRegionManager _RegionManager;

        private bool UpdatingPlayers = false;

        private Shift _CurrentEvent;
        private bool SelectingOut;

        /// <summary>
        /// Resolves the shared services from the container; only the dialog service is passed in
        /// directly.
        /// </summary>
        public LineVM(IUnityContainer c, IToIDialogService tds)
        {
            _Container = c;
            _TimeOnIceService = _Container.Resolve<ITimeOnIceService>();
            _EventAggregator = _Container.Resolve<IEventAggregator>();
            _GameTimeService = _Container.Resolve<IGameTimeService>();
            _IntermissionService = _Container.Resolve<IIntermissionService>();
            _OutOfGameService = _Container.Resolve<IOutOfGameService>();
            _ShiftService = _Container.Resolve<IShiftService>();
            _RegionManager = _Container.Resolve<IRegionManager>();
            _DialogService = tds;
        }

        /// <summary>
        /// False lets the region drop this view model once it is navigated away from, so it does
        /// not survive to the next visit.
        /// </summary>
        public override bool KeepAlive => false;

        /// <summary>
        /// The order matters. updateLinup creates the collection if it is null. updatePlayers locks
        /// on the collection, and locking a null reference throws ArgumentNullException. So the
        /// lineup must be read before on-ice state is laid over it.
        /// </summary>
        private void PerformInit(pe.Line line)
        {
            _CurrentLine = line;

            if (_TimeOnIceService.IsHomeClient)
            {
                _PlayerSelectorService = _Container.Resolve<IPlayerSelectorServiceHome>();
                _PlayerInfoService = _Container.Resolve<IPlayerInfoServiceHome>();
            }
            else
            {
                _PlayerInfoService = _Container.Resolve<IPlayerInfoServiceGuest>();
                _PlayerSelectorService = _Container.Resolve<IPlayerSelectorServiceGuest>();
            }


            updateLinup(CurrentPeriod, CurrentTime);

            updatePlayers(CurrentPeriod, CurrentTime);

        }


        /// <summary>
        /// Maps lines One to Four to a translated ordinal; any other line value throws
        /// NotImplementedException when the label is read.
        /// </summary>
        public string Line_Label
        {
            get
            {
                switch (_CurrentLine)
                {
                    case RENTELIO.Base.Enums.PlayerEnums.Line.One:
                        return Translator.Translate("1st");
                    case RENTELIO.Base.Enums.PlayerEnums.Line.Two:
                        return Translator.Translate("2nd");
                    case RENTELIO.Base.Enums.PlayerEnums.Line.Three:
                        return Translator.Translate("3rd");
                    case RENTELIO.Base.Enums.PlayerEnums.Line.Four:
                        return Translator.Translate("4th");
                    default:
                        throw new NotImplementedException("Line GK OR EG");
                }
            }
        }



        public string Offence_Label => Translator.Translate("Off.");
        public string Penalize_Label => Translator.Translate("Penalize/Injured");

        public string Defence_Label => Translator.Translate("Def.");

        public string All_Label => Translator.Translate("All");

        public string AddPlayer_Label => Translator.Translate("Add player");







        /// <summary>
        /// Called last in OnNavigatedTo, so no handler runs before the collection and commands
        /// exist. A selection change rebuilds the lineup from scratch, a shift or a qualifying
        /// clock step merges it, and an out-of-game change refreshes only on-ice state.
        /// </summary>
        private void subscribeEvents()
        {
            Subscribe<SelectedPlayersChangedEvent>(
                x =>
                {
                    updateLinup(CurrentPeriod, CurrentTime, true);
                },
                ThreadOption.UIThread);


            Subscribe<PlayersShiftedEvent>(
                x =>
                {
                    updateLinup(CurrentPeriod, CurrentTime);
                },
                ThreadOption.BackgroundThread);

            Subscribe<ClockStepEvent>(onClockStep, ThreadOption.BackgroundThread);

            Subscribe<PlayerOutOfGameEvent>((x) => {

                updatePlayers(CurrentPeriod, CurrentTime);

                }, ThreadOption.UIThread);


            Subscribe<PeriodEndedEvent>(handlePeriodEnded);
            Subscribe<UpdatePlayerEvent>(handleUpdatePlayer);


        }

        /// <summary>
        /// Snapshots the jerseys under the lock, then reloads the lineup only when the event names
        /// at least one of them. For example, with jerseys 7, 12 and 21, an event for 12 triggers a
        /// reload and one for 30 does not; an event with an empty list never does.
        /// </summary>
        private void handleUpdatePlayer(UpdatePlayerEvent obj)
        {
            List<int> jersies = new List<int>();
            lock (LinePlayers)
            {
                jersies = LinePlayers.Select(x => x.Player.JerseyNumber).ToList();
            }



            if (jersies.Any(p => obj.Players.Contains(p)))
            {
                updateLinup(CurrentPeriod, CurrentTime);
            }
        }

        /// <summary>
        /// Builds a new collection straight from the service instead of merging into the old one,
        /// so no button object carries over into the next period. The new collection is assigned
        /// before the view is notified.
        /// </summary>
        private void handlePeriodEnded(PeriodEndedEvent obj)
        {

            int line = (int)_CurrentLine;


            List<ToIPlayer> pl = _PlayerInfoService.GetPlayerInfoByLine(line, CurrentPeriod, CurrentTime);

            LinePlayers = new LineUpCollection();
            foreach (ToIPlayer toIPlayer in pl)
            {
                LinePlayers.Add(new SelectPlayerButtonDTO(toIPlayer));
            }
            RaisePropertyChanged(() => LinePlayers);
            

            _LastClockUpdate = null;
        }

        /// <summary>
        /// Reloads only when the recorded time before the step is greater than the time in period,
        /// e.g. 600 before and 590 now. A step that leaves the time equal or larger does nothing,
        /// and so does a step with no recorded previous time.
        /// </summary>
        private void onClockStep(ClockStepEvent obj)
        {
            if (_GameTimeService.TimeBeforeStep.HasValue)
            {
                if (_GameTimeService.TimeBeforeStep.Value>_GameTimeService.TimeInPeriod)
                {
                    updateLinup(CurrentPeriod, CurrentTime);
                }
            }
        }


        /// <summary>
        /// Call every time game time or something else that should alter the gui state happens
        /// </summary>
        private void updatePlayers(int period, int? timeinperiod)
        {
            // Matches each button to the on-ice list by jersey. A match passes the on-ice record
            // to CopyTo; no match clears the button's current position. SingleOrDefault throws if
            // two on-ice players share a jersey. Buttons are only updated here, never added or
            // removed.
            lock (LinePlayers)
            {
                List<ToIPlayer> onIceList = null;

                onIceList = _PlayerInfoService.GetPlayersOnIce(period, timeinperiod);

                foreach (var lp in LinePlayers)
                {

                    var onice = onIceList.SingleOrDefault(x => x.Player.JerseyNumber  == lp.Player.JerseyNumber);
                    if(onice!=null)
                    {
                        lp.ToIPlayer.CopyTo(onice);

                    }
                    else
                    {
                        lp.ToIPlayer.OnIceInfo.CurrentPosition = null;

                    }


                }


                // CanExecute reads on-ice positions, so the shift-by-type buttons must query it
                // again after every refresh.
                ShiftTypesCommand.RaiseCanExecuteChanged();
                RaisePropertyChanged(() => CanAddPlayer);

            }
            
        }


        /// <summary>
        /// Merges this line's players from the service into the collection, keyed by game position.
        /// An occupied slot passes the new record to CopyTo, an empty slot gets a new button, and
        /// buttons whose jersey the service no longer lists are removed. With cleanplayers the
        /// collection is emptied first, so every player gets a new button.
        /// </summary>
        private void updateLinup(int period, int? timeinperiod, bool cleanplayers = false)
        {
            if (LinePlayers == null)
            { LinePlayers = new LineUpCollection(); }
            

            lock (LinePlayers)
            {
                if (cleanplayers)
                {
                                        
                    LinePlayers.Clear();
                }

                List<ToIPlayer> lineplayers = null;

                lineplayers = _PlayerInfoService.GetPlayerInfoByLine((int)_CurrentLine, period, timeinperiod);


                //update from source
                for (int i = 0;
                    i < lineplayers.Count;
                    i++)
                {
                    var updated = lineplayers[i];

                    // The lookup is by position, not jersey: if a different player now holds the
                    // slot, the existing button takes the new record.
                    var current = LinePlayers[updated.Player.PositionInGame];
                    if (current != null)
                    {
                        current.ToIPlayer.CopyTo(updated);
                    }
                    else
                    {
                        LinePlayers.Add(new SelectPlayerButtonDTO(updated));
                    }

                    
                }                    
                    
                //remove not found

                foreach (var lp in 
                    LinePlayers.Where(x => !lineplayers.Any(lp => lp.Jersey == x.Player.JerseyNumber)).ToList()
                    )
                {
                    // The ToList above copies the stale buttons first, so removing them does not
                    // change the sequence being enumerated.
                    LinePlayers.Remove(lp);
                }

                
            }


            // Notifications are raised after the lock is released.
            RaisePropertyChanged(() => LinePlayers);


            RaisePropertyChanged(() => CanAddPlayer);
            ShiftTypesCommand.RaiseCanExecuteChanged();
        }


        

        public void HandleDrop(ToIPlayer dropped, pe.Position targetpos)
        {

            List<ChangedPlayer> ct = new List<ChangedPlayer>();

            var currentOnPosition = LinePlayers[targetpos]?.ToIPlayer;


            if (currentOnPosition!=null)
            {
                if (dropped.Jersey == currentOnPosition.Jersey) { return; }
            }
            
            var f = _PlayerSelectorService.CreateChangePlayer(dropped.Player, dropped.Jersey, (int)_CurrentLine, (int)targetpos);
            
            ct.Add(f);


            if(currentOnPosition!=null)
            {

                f = _PlayerSelectorService.CreateChangePlayer(currentOnPosition.Player, currentOnPosition.Jersey, (int)dropped.Player.Line, (int)dropped.Player.PositionInGame);
                ct.Add(f);
            }


            
            ExecutionResult diff = _PlayerSelectorService.GetDiffs(ct);

            // Nothing is saved unless the user answers Yes to the diff shown; No and Cancel both
            // discard the change list.
            if (MessageBoxService.Confirm(diff, "Accept changes?") == YesNoCancelResult.Yes)
            {
                _PlayerSelectorService.Save(ct, true);

            }




        }






        public DelegateCommand ShowAddPlayerCommand { get; set; }
        public DelegateCommand<pe.Position?> ShiftPositionCommand { get; set; }
        public DelegateCommand<pe.Type?> ShiftTypesCommand { get; set; }


        /// <summary>
        /// Must run before PerformInit, because both refresh methods call RaiseCanExecuteChanged on
        /// ShiftTypesCommand.
        /// </summary>
        private void subscribeCommands()
        {
            ShiftPositionCommand = new DelegateCommand<pe.Position?>(performShiftByPosition);
            ShiftTypesCommand = new DelegateCommand<pe.Type?>(performShiftByTypes, CanExecute);

            ShowAddPlayerCommand = new DelegateCommand(performShowAddPlayer);

        }

        private void performShowAddPlayer()
        {
            _DialogService.ShowAddPlayer((int)_CurrentLine, _TimeOnIceService.IsHomeClient);

        }

        /// <summary>
        /// Allows shifting a player type only when every on-ice player currently in one of that
        /// type's positions also has one of those positions as his game position. One player
        /// standing in from another type blocks the command. CanShiftAny passes a null type. Every
        /// player returned as on ice must carry a CurrentPosition, because its Value is read.
        /// </summary>
        private bool CanExecute(pe.Type? type)
        {

            var pos = ShiftService.GetPositionsByType(type);


            var roster = PlayerInfoService.GetPlayersOnIce(CurrentPeriod, CurrentTime)
                .Where(p => pos.Contains(p.OnIceInfo.CurrentPosition.Value));

            if (roster.Any(p => !pos.Contains(p.Player.PositionInGame)))
            {
                return false;
            }




            return true;

        }

        /// <summary>
        /// The first delegate collects this line's players whose game position belongs to the type
        /// and who are not out of game. The second shifts them together, and only when at least one
        /// was found.
        /// </summary>
        private void performShiftByTypes(pe.Type? obj)
        {
            
            Call(
                
                 () =>
                 {
                     
                     var pos = _ShiftService.GetPositionsByType(obj);



                     var l =
                        
                        LinePlayers
                        .Where(x => pos.Contains(x.Player.PositionInGame) && !x.ToIPlayer.IsOutOfGame)
                        .Select(x => x.Player).ToList();

                     return l;


                 },
    (list) =>
    {
                                   if (list != null && list.Count>0)
                         {
                             
                             ShiftPlayers(list, null);


                         }
                     }
                 );

         

        }

        /// <summary>
        /// A null position is rejected. The button in that slot is shifted, and the callback makes
        /// the shift-by-type command query CanExecute again.
        /// </summary>
        private void performShiftByPosition(pe.Position? obj)
        {
            if (!obj.HasValue) { throw new ArgumentNullException("Playerposition"); }

            var button = LinePlayers[obj.Value];

            ShiftPlayer(button.Player, obj.Value,
                
                () =>
                {
                    ShiftTypesCommand.RaiseCanExecuteChanged();
                     
                    
                },true, true);

        }





        #region props





        public bool CanAddPlayer
        {
            get { return LinePlayers.Count < PLR_LINE_COUNT; }
        }
        


        /// <summary>
        /// These three properties evaluate CanExecute on every read and raise no change
        /// notification of their own.
        /// </summary>
        public bool CanShiftForwards
        {
            get
            {


                return CanExecute(RENTELIO.Base.Enums.PlayerEnums.Type.F);
            }

        }

        public bool CanShiftDefenders
        {
            get
            {
                return CanExecute(RENTELIO.Base.Enums.PlayerEnums.Type.D);
            }
        }

        public bool CanShiftAny
        {
            get
            {
                return CanExecute(null);
            }
        }



        #endregion





        private LineUpCollection _LinePlayers;
        private int _ButtonColumn;

        public LineUpCollection LinePlayers
        {
            get { return _LinePlayers; }
            set { _LinePlayers = value; }
        }
        public int ButtonColumn
        {
            get { return _ButtonColumn; }
            set
            {
                _ButtonColumn = value;
                RaisePropertyChanged(() => ButtonColumn);
            }
        }







        /// <summary>
        /// Returning true lets the region reuse this instance for any navigation to the view,
        /// whatever line number is passed.
        /// </summary>
        public override bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        /// <summary>
        /// Reads the line number as a string parameter; a missing or non-numeric value throws
        /// ArgumentNullException. The number is then cast to the line enum without a range check.
        /// </summary>
        public override void OnNavigatedTo(NavigationContext navigationContext)
        {
            var s = navigationContext.Parameters[Constants.NavigationParameters.LineNumber] as string;
            int f = 0;
            if (!Int32.TryParse(s, out f))
            {
                throw new ArgumentNullException("Linenumber");
            }




            subscribeCommands();

            PerformInit((pe.Line)f);
            RaisePropertyChanged(string.Empty); // the view was bound before these were built: an empty name refreshes all its bindings

            if (f % 2 == 0)
            {
                ButtonColumn = 2;
            }
            else
            {
                ButtonColumn = 0;
            }

            subscribeEvents();






        }
    }

}
