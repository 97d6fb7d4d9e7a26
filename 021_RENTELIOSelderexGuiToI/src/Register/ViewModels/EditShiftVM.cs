/*
 * Lets a user edit a recorded shift in a dialog: the players coming in and going out, the period
 * and the time in the period. PerformInit copies the shift's player lists into observable
 * collections, and all edits go to those copies. Picking a row opens a player-selection popup in a
 * region. The chosen player comes back through a shared composite command and replaces that row.
 * performSave writes the copies, the parsed time and the period number back to the shift and saves
 * it through the shift service.
 */
using Prism.Commands;
using Prism.Regions;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using RENTELIO.Base.Extensions;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Client.Common.CommonTypes;
using RENTELIO.Selderex.Client.ToI.Contracts.DuringGame;
using RENTELIO.Selderex.Client.ToI.Types.Events;
using RENTELIO.Selderex.Gui.Infrastructure.Base;
using RENTELIO.Selderex.Gui.Infrastructure.Extensions;
using RENTELIO.Selderex.Gui.ToI.Player.Views;
using RENTELIO.Selderex.Gui.ToI.Constants;
using Unity;
using RENTELIO.Selderex.Client.ToI;

namespace RENTELIO.Selderex.Gui.ToI.Register.ViewModels
{
    public class EditShiftVM : DialogVMBase
    {
        readonly IUnityContainer _Container;
        readonly ITimeOnIceService _TimeOnIceService;
        readonly IShiftService _ShiftService;
        readonly IRegionManager _RegionManager;
        readonly IIntermissionService _IntermissionService;
        IPlayerInfoService _PlayerInfoService;
        /// <summary>
        /// True while the open popup is replacing a row in PlayersIn, and false for PlayersOut. Set
        /// before Navigate reads it, and reset by hidePopup.
        /// </summary>
        bool SelectingIn;

        Shift _CurrentShift;
        private ObservableCollection<ShiftPlayer> _PlayersIn;
        private ObservableCollection<ShiftPlayer> _PlayersOut;
        /// <summary>
        /// The row the open popup will replace, matched by IndexOf. It is null whenever no popup is
        /// open.
        /// </summary>
        private ShiftPlayer _ReplacePlayer;
        private RENTELIO.Selderex.Client.Common.CommonTypes.Period _Period;
        private string _TimeInPeriod = string.Empty;
        private bool _ShowPopup;


        /// <summary>
        /// Every service is resolved from the container here, so each must be registered before
        /// this view model is built.
        /// </summary>
        public EditShiftVM(IUnityContainer c)
        {
            _Container = c;
            _TimeOnIceService = c.Resolve<ITimeOnIceService>();
            _ShiftService = _Container.Resolve<IShiftService>();
            _RegionManager = c.Resolve<IRegionManager>();
            _IntermissionService = c.Resolve<IIntermissionService>();
        }

        /// <summary>
        /// Must run before the commands or lists are used, because the commands and collections are
        /// created here. Later edits change only the copied collections, not CurrentShift's own
        /// lists.
        /// </summary>
        public void PerformInit(Shift ev)
        {
            CurrentShift = ev;
            subscribeCommands();
            PlayersIn = new System.Collections.ObjectModel.ObservableCollection<ShiftPlayer>();
            PlayersOut = new System.Collections.ObjectModel.ObservableCollection<ShiftPlayer>();

            CurrentShift.PlayersIn.ForEach(x => PlayersIn.Add(x));
            CurrentShift.PlayersOut.ForEach(x => PlayersOut.Add(x));


            TimeInPeriod = CurrentShift.TimeInPeriod.Value.ToRENTELIOGameTimeFormat(true);

            // Matches the shift's period number against the intermission service's periods.
            // SingleOrDefault gives null when no period has that number.
            Period = _IntermissionService.Periods.SingleOrDefault(x => CurrentShift.Period == x.Number);


        }

        #region Public Properties

        public string Header_Label
        {
            get
            {
                return Translator.Translate("Edit shift");
            }
        }

        public string PlayersIn_Label
        {
            get
            {
                return Translator.Translate("Players In");
            }
        }

        public string PlayersOut_Label
        {
            get
            {
                return Translator.Translate("Players Out");
            }
        }

        public string Period_Label
        {
            get
            {
                return Translator.Translate("Period");
            }
        }

        public string Time_Label
        {
            get
            {
                return Translator.Translate("Time in period");
            }
        }

        public DelegateCommand<ShiftPlayer> NavigateSelectPlayer { get; set; }
        public DelegateCommand<SelectedPlayer> SelectPlayerCommand { get; set; }
        public DelegateCommand CancelAction { get; set; }



        #endregion


        #region Private Methods

        void subscribeCommands()
        {
            NavigateSelectPlayer = new DelegateCommand<ShiftPlayer>(performNavigateSelectPlayer);
            SelectPlayerCommand = new DelegateCommand<SelectedPlayer>(performSelectPlayer);
            CancelAction = new DelegateCommand(performCancelAction);
        }
        private void performCancelAction()
        {
            hidePopup();
        }

        /// <summary>
        /// The row is replaced with a new ShiftPlayer rather than changed in place. A replaced
        /// in-row keeps the old row's ReplacesJerseyNo and Position. A replaced out-row carries
        /// only the jersey number.
        /// </summary>
        private void performSelectPlayer(SelectedPlayer obj)
        {
            if (SelectingIn)
            {
                var index = PlayersIn.IndexOf(_ReplacePlayer);
                PlayersIn[index] = new ShiftPlayer() { JerseyNo = obj.JerseyNumber, ReplacesJerseyNo = _ReplacePlayer.ReplacesJerseyNo, Position = _ReplacePlayer.Position };
            }
            else
            {
                var index = PlayersOut.IndexOf(_ReplacePlayer);
                PlayersOut[index] = new ShiftPlayer() { JerseyNo = obj.JerseyNumber };
            }
            // Must come after the replacement, since hidePopup clears _ReplacePlayer. InputValid
            // is raised afterwards because the new jersey may duplicate another row.
            hidePopup();
            RaisePropertyChanged(() => InputValid);
        }

        /// <summary>
        /// The list to edit is chosen by the item itself: an item found in PlayersIn means the in
        /// list is edited, and any other item means the out list is edited.
        /// </summary>
        private void performNavigateSelectPlayer(ShiftPlayer obj)
        {
            _ReplacePlayer = obj;
            if (PlayersIn.Contains(obj))
            {
                SelectingIn = true;
            }
            else
                SelectingIn = false;

            Navigate();

        }

        /// <summary>
        /// Unregisters both commands from the shared composite commands, so a later selection or
        /// cancel from the popup no longer reaches this dialog. It also empties the popup region by
        /// navigating it to EmptyView.
        /// </summary>
        public void hidePopup()
        {
            ShowPopup = false;
            _RegionManager.RequestNavigate(RegionNamesMainContent.EditShiftPopupRegion, "EmptyView");
            Commands.SelectPlayerCommand.UnregisterCommand(SelectPlayerCommand);
            Commands.CancelAction.UnregisterCommand(CancelAction);
            _ReplacePlayer = null;
            SelectingIn = false;
        }

        #endregion

        #region PUBLIC METHODS 


        /// <summary>
        /// The time is accepted when it is present and does not exceed the period's ActualLength.
        /// With ActualLength 1200: null fails, 1200 passes and 1201 fails.
        /// </summary>
        public bool GameTimeValid(RENTELIO.Selderex.Client.Common.CommonTypes.Period p, int? seconds)
        {
            if (!seconds.HasValue)
                return false;

            if (seconds.Value > p.ActualLength)
                return false;

            return true;
        }
        /// <summary>
        /// Each list must hold each jersey number at most once. For example, in-players 7, 12, 7
        /// fail because 7 counts twice. The same jersey may still appear in both lists, because the
        /// lists are checked separately.
        /// </summary>
        private bool ValidatePlayers()
        {
            if (PlayersIn.Any(x => PlayersIn.Count(p => p.JerseyNo == x.JerseyNo) > 1))
            {
                return false;
            }
            if (PlayersOut.Any(x => PlayersOut.Count(p => p.JerseyNo == x.JerseyNo) > 1))
            {
                return false;
            }

            return true;
        }
        #endregion

        #region Public Properties

        public RENTELIO.Selderex.Client.Common.CommonTypes.Period Period
        {
            get { return _Period; }
            set
            {
                _Period = value;
                RaisePropertyChanged(() => Period);
            }
        }
        /// <summary>
        /// Holds the time as text. Each change re-raises InputValid, so the dialog re-checks the
        /// time as it is edited.
        /// </summary>
        public string TimeInPeriod
        {
            get
            {
                return _TimeInPeriod;
            }
            set
            {
                _TimeInPeriod = value;
                RaisePropertyChanged(() => TimeInPeriod);
                RaisePropertyChanged(() => InputValid);
            }
        }

        public bool ShowPopup
        {
            get
            {
                return _ShowPopup;
            }

            set
            {
                _ShowPopup = value;
                RaisePropertyChanged(() => ShowPopup);
            }
        }

        public Shift CurrentShift
        {
            get
            {
                return _CurrentShift;
            }

            set
            {
                _CurrentShift = value;
                RaisePropertyChanged(() => CurrentShift);
            }
        }


        public ObservableCollection<ShiftPlayer> PlayersIn
        {
            get
            {
                return _PlayersIn;
            }

            set
            {
                _PlayersIn = value;
                RaisePropertyChanged(() => PlayersIn);
            }
        }

        public ObservableCollection<ShiftPlayer> PlayersOut
        {
            get
            {
                return _PlayersOut;
            }

            set
            {
                _PlayersOut = value;
                RaisePropertyChanged(() => PlayersOut);
            }
        }
        #endregion



        #region Navigation


        /// <summary>
        /// The out-selection asks for players on ice at one less than the shift's time, so 305 is
        /// sent as 304. The in-selection sends the shift's own time. Both pass the shift's period
        /// and turn off the None button.
        /// </summary>
        private void Navigate()
        {
            Prism.Regions.NavigationParameters query = new Prism.Regions.NavigationParameters();
            query.Add(RENTELIO.Selderex.Gui.ToI.Constants.NavigationParameters.Period, _CurrentShift.Period.ToString());
            query.Add(RENTELIO.Selderex.Gui.ToI.Constants.NavigationParameters.EnableNoneButton, bool.FalseString);

            if (SelectingIn)
            {
                query.Add(RENTELIO.Selderex.Gui.ToI.Constants.NavigationParameters.HeaderText, "Select player in");
                query.Add(RENTELIO.Selderex.Gui.ToI.Constants.NavigationParameters.TimeInPeriod, _CurrentShift.TimeInPeriod.ToString());
            }
            else
            {
                query.Add(RENTELIO.Selderex.Gui.ToI.Constants.NavigationParameters.PlayersOnIce, bool.TrueString);
                query.Add(RENTELIO.Selderex.Gui.ToI.Constants.NavigationParameters.HeaderText, "Select player out");
                query.Add(RENTELIO.Selderex.Gui.ToI.Constants.NavigationParameters.TimeInPeriod, (_CurrentShift.TimeInPeriod.Value - 1).ToString());
            }



            // SelectPlayerCommand is registered only in the callback, once navigation has
            // completed.
            NavigatePopup(query, typeof(SelectPlayerView).FullName,
            res =>
            {
                Commands.SelectPlayerCommand.RegisterCommand(SelectPlayerCommand);
            });
        }

        /// <summary>
        /// Builds a relative URI from the view name followed by the parameters' query string. The
        /// popup is shown and CancelAction registered only after the region reports the navigation
        /// result. The caller's callback then runs, and it may be null.
        /// </summary>
        public void NavigatePopup(Prism.Regions.NavigationParameters query, string viewname, Action<NavigationResult> callback)
        {
            var uri = new Uri(viewname + query, UriKind.Relative);
            _RegionManager.RequestNavigate(RegionNamesMainContent.EditShiftPopupRegion, uri,
            res =>
            {
                ShowPopup = true;
                Commands.CancelAction.RegisterCommand(CancelAction);
                if (callback != null)
                {
                    callback(res);
                }
            });
        }

        #endregion


        /// <summary>
        /// Parses the TimeInPeriod text with ParseRENTELIOGameTime, then applies both the time
        /// check and the duplicate-player check.
        /// </summary>
        public override bool InputValid
        {
            get
            {
                return
                GameTimeValid(Period, TimeInPeriod.ParseRENTELIOGameTime()) && ValidatePlayers();
            }
        }

        protected override void performSave()
        {
            // The shift's lists are replaced only if some jersey in an edited list is missing from
            // the matching original list. For example, original in-players 7, 12 and edited 7, 19
            // trigger a copy of both lists. Rows replaced by the same jersey number leave the
            // original lists as they are.
            if (PlayersIn.Any(x => !CurrentShift.PlayersIn.Any(p => p.JerseyNo == x.JerseyNo)) || PlayersOut.Any(x => !CurrentShift.PlayersOut.Any(p => p.JerseyNo == x.JerseyNo)))
            {
                CurrentShift.PlayersIn = PlayersIn.Select(x => x).ToList();
                CurrentShift.PlayersOut = PlayersOut.Select(x => x).ToList();
            }

            // The time and period are always written back, whether or not the player lists
            // changed, and then the shift is saved with the true flag.
            CurrentShift.TimeInPeriod = TimeInPeriod.ParseRENTELIOGameTime();
            CurrentShift.Period = Period.Number;
            _ShiftService.Save(CurrentShift, true);
        }
    }
}
