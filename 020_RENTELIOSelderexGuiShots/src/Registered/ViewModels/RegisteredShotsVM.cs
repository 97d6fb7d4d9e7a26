/*
 * Backs the list of registered actions for the current period. On navigation it subscribes to
 * settings, shot and player changes, each of which reloads the list from the shot service, and to
 * rink clicks, which select a nearby shot of the client's team. Commands act on the selected row
 * only after checking that it belongs to the client team, then open dialogs or publish events for
 * other views. The id of the last selected row is remembered through the view model's own
 * PropertyChanged handler, so a reload can reselect the same action.
 */
using Prism.Commands;
using Prism.Events;
using Prism.Regions;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Client.Common.CommonTypes.Positions;
using RENTELIO.Selderex.Client.Common.Events;
using RENTELIO.Selderex.Client.Shots.Contracts;
using RENTELIO.Selderex.Client.Shots.Events;
using RENTELIO.Selderex.Client.Shots.Types;
using RENTELIO.Selderex.Gui.Infrastructure.Base;
using RENTELIO.Selderex.Gui.Infrastructure.Constants;
using RENTELIO.Selderex.Gui.Shots.Register;
using RENTELIO.Selderex.Gui.Shots.Utility;
using RENTELIO.Selderex.Types.Utility;
using RENTELIO.Types.Infrastructure.Messages;
using RENTELIO.Selderex.Client.Infrastructure.Base;

namespace RENTELIO.Selderex.Gui.Shots.Registered.ViewModels
{
    /// <summary>
    /// Carries the row the view should scroll into view after a rink click selects it.
    /// </summary>
    public class ScrollToObjectEventArgs: EventArgs
    {
        public ActionDisplay Action { get; internal set; }
    }

    public class RegisteredShotsVM : ViewModelBase, INavigationAware
    {
        /// <summary>
        /// Raised after a rink click finds a nearby shot; the Action it carries is null when that
        /// shot has no matching client-team row in DataSource.
        /// </summary>
        public event ScrollToObject ScrollToActionDisplay;

        public RegisteredShotsVM(IEventAggregator ea, IIntermissionService iis, ISelectTeamService sts, ISettingsService ses, IShotsDialogService sds, IShotService shs)
        {
            _EventAggregator = ea;
            _DialogService = sds;

            _IntermissionService = iis;
            _SelectTeamService = sts;
            _SettingsService = ses;
            _ShotService = shs;

            // Hooks the override below, so every SelectedItem change records the id that
            // resetDataSourceSelection later uses.
            PropertyChanged += Me_PropertyChanged;

            // The left-arrow button edits the pass position of the selected action.
            ArrowLeftCommand = new DelegateCommand(performPassPositionCommand);
            EditCommand = new DelegateCommand(performEditCommand);
            DeleteCommand = new DelegateCommand(performDeleteCommand);
            PreviewCommand = new DelegateCommand(performGoalPositionsCommand);
            EditPositionCommand = new DelegateCommand(performEditShotCommand);
            // Double-clicking a row runs the same edit as EditCommand.
            OpenOnDoubleClick = new DelegateCommand(performEditCommand);
        }

        public DelegateCommand ArrowLeftCommand { get; private set; }
        public DelegateCommand DeleteCommand { get; private set; }
        public DelegateCommand EditCommand { get; private set; }
        public DelegateCommand PreviewCommand { get; private set; }
        public DelegateCommand EditPositionCommand { get; private set; }
        public DelegateCommand OpenOnDoubleClick { get; private set; }

        #region Tooltip texts

        /// <summary>
        /// Each tooltip getter calls Translator on every read rather than caching the text.
        /// </summary>
        public string AddButton_ToolTip
        {
            get
            {
                return Translator.Translate("Add an empty event at the current time");
            }
        }
        
        public string ArrowLeftButton_ToolTip
        {
            get
            {
                return Translator.Translate("Edit pass position");
            }
        }

        public string EditButton_ToolTip
        {
            get
            {
                return Translator.Translate("Edit shot info");
            }
        }

        public string DeleteButton_ToolTip
        {
            get
            {
                return Translator.Translate("Delete shot");
            }
        }
        public string PreviewButton_ToolTip
        {
            get
            {
                return Translator.Translate("Edit goalkeeper and puck positions in goal");
            }
        }
        
        public string EditShotPosition_ToolTip
        {
            get
            {
                return Translator.Translate("Edit action position");
            }
        }

        #endregion Tooltip texts

        /// <summary>
        /// Column and menu labels, translated on each read like the tooltips.
        /// </summary>
        public string Edit_Label => Translator.Translate("Edit info");
        public string Delete_Label => Translator.Translate("Delete");
        public string CreatedAt_Label => Translator.Translate("Created At");
        public string GameTime_Label => Translator.Translate("Game Time");
        public string Team_Label => Translator.Translate("Team");
        public string Period_Label => Translator.Translate("Period");
        public string EventName_Label => Translator.Translate("Event");
        public string PlayerJersey_Label => Translator.Translate("Player");
        public string ErrorInfo_Label => Translator.Translate("Description");

        /// <summary>
        /// Asks the shot service for the sorted display rows of the current period under the
        /// current settings, then, in Call's result callback, swaps the list in and restores the
        /// previous selection by id.
        /// </summary>
        private void bind()
        {
            Call(() => _ShotService.SortedDisplayList(_SettingsService.GetSettings(), _IntermissionService.CurrentPeriod.Number),
                (result) => 
                {
                    DataSource = result;
                    resetDataSourceSelection();
                });
        }

        /// <summary>
        /// Handles a rink click: takes the drawn shots for the current period scaled to the rink's
        /// current size, keeps those inside a box around the click, and cycles through them, so
        /// repeated clicks on a cluster step to the next shot.
        /// </summary>
        private void performSelectShot(SelectShotOnRinkEvent ev)
        {
            // Compares IsHome with the client side, so only the client team's shots can be picked.
            var currentWindow = _ShotService.ShotDrawingList(ev.CurrRinkW, ev.CurrRinkH, _SettingsService.GetSettings(), _IntermissionService.CurrentPeriod.Number)
                .Where(x => x.Team.IsHome == _SelectTeamService.IsHomeClient).ToList();

            //construct bounds
            double XLow = ev.Position.XPos - 20;
            double XHigh = ev.Position.XPos + 20;
            double YLow = ev.Position.YPos - 15;
            double YHigh = ev.Position.YPos + 15;

            // The box spans 40 by 30 units around the click; for a click at (100, 50) it accepts
            // shots with X from 80 to 120 and Y from 35 to 65, edges included.
            var matching = currentWindow.Where(x => (x.Position.XPos >= XLow && x.Position.XPos <= XHigh) && (x.Position.YPos >= YLow && x.Position.YPos <= YHigh)).ToList();

            // A click with nothing nearby leaves the selection unchanged and raises no scroll
            // event.
            if (matching.Count == 0)
            { return; }


            int? foundId = null;

            // With no selection, or a selection outside this cluster, start from the first match.
            if (SelectedItem == null || 
                (matching.Exists(x => SelectedItem.Id == x.EventID) == false))
            {
                foundId = matching.First().EventID;
            }
            else
            {
                // Otherwise step to the match after the current one and wrap around: with matches
                // 7, 9, 12 and 12 selected, index+1 is past the end, ElementAtOrDefault gives
                // null, and 7 is chosen.
                int index = matching.FindIndex(x => x.EventID == SelectedItem.Id);
                var next = matching.ElementAtOrDefault(index+1);
                foundId = next == null ? matching.First().EventID : next.EventID;
            }

            if (foundId.HasValue)
            {
                // Looks the id up among the client team's rows in DataSource; if it is absent the
                // selection becomes null, and SingleOrDefault throws if two rows share the id.
                SelectedItem = DataSource.Where(x => x.TeamId == _SelectTeamService.ClientTeam.Id)
                    .ToList().Where(x => x.Id == foundId.Value).SingleOrDefault();
            }
            
            var p = new ScrollToObjectEventArgs { Action = SelectedItem };
            ScrollToActionDisplay?.Invoke(this, p);
        }

        /// <summary>
        /// Guard run inside Call by the edit, delete, pass and position commands: it throws a
        /// MessageException when nothing is selected or the row is the other team's, and otherwise
        /// returns true so it can serve as a Call result.
        /// </summary>
        private bool checkCanEditAction(ActionDisplay ad)
        {
            if (ad == null)
            {
                throw new MessageException("No action is selected");
            }
            if (ad.TeamId != _SelectTeamService.ClientTeam.Id)
            {
                throw new MessageException("You cannot edit actions for the other team");
            }

            return true;
        }

        /// <summary>
        /// Checks the row and fetches the full action by id; only then does the result callback
        /// open the edit dialog with it.
        /// </summary>
        private void performEditCommand()
        {
            Call(() => 
            {
                checkCanEditAction(SelectedItem);
                return _ShotService.Get(SelectedItem.Id);
            },
            (action) =>
            {
                _DialogService.ShowEditShotDialog(action);
            });
        }

        /// <summary>
        /// The guard runs first, so the confirmation appears only for an editable row; any answer
        /// other than Yes cancels, and the delete itself runs in a nested Call.
        /// </summary>
        private void performDeleteCommand()
        {
            Call(() => checkCanEditAction(SelectedItem), (x) =>
            {
                YesNoCancelResult result = MessageBoxService.Confirm(
                string.Format("Do you really want to delete the action for {0} registered at {1}?", SelectedItem.Team, SelectedItem.CreatedAt));

                if (result != YesNoCancelResult.Yes) return;

                Call(() =>
                {
                    _ShotService.Delete(SelectedItem.Id);
                });
            });
        }

        /// <summary>
        /// Publishes RegisterPassEvent with the selected id so the pass position can be edited.
        /// </summary>
        private void performPassPositionCommand()
        {
            Call(() => checkCanEditAction(SelectedItem), (x) => 
            {
                FireEvent(_EventAggregator, new RegisterPassEvent { ActionId = SelectedItem.Id});
            });
        }

        /// <summary>
        /// Opens the goal-position dialog only for actions the shot service reports as having goal
        /// positions; other actions raise "Invalid action type". The dialog receives the action
        /// cast with as, which yields null if it is not an ActionGoal.
        /// </summary>
        private void performGoalPositionsCommand()
        {
            Call(() =>
            {
                checkCanEditAction(SelectedItem);
                ActionBase shot = _ShotService.Get(SelectedItem.Id);

                if (!_ShotService.HasGoalPositions(shot))
                {
                    throw new MessageException("Invalid action type");
                }
                return shot;
            },
            (shot) => { _DialogService.ShowGoalPosDialog(shot as ActionGoal); });
        }

        /// <summary>
        /// Fetches the full action and publishes it in RegisterShotPositionEvent for position
        /// editing.
        /// </summary>
        private void performEditShotCommand()
        {
            Call(() =>
            {
                checkCanEditAction(SelectedItem);
                return _ShotService.Get(SelectedItem.Id);
            },
            (action) => { FireEvent(_EventAggregator, new RegisterShotPositionEvent { Action = action }); });
        }

        /// <summary>
        /// The setter compares references, so notification fires only when a different list
        /// instance is assigned.
        /// </summary>
        public IList<ActionDisplay> DataSource
        {
            get { return _DataSource; }
            set
            {
                if (_DataSource == value) return;
                _DataSource = value;
                RaisePropertyChanged(() => DataSource);
            }
        }
        /// <summary>
        /// The setter compares references; each real change notifies and, through
        /// Me_PropertyChanged, updates _LastSelectedItemId.
        /// </summary>
        public ActionDisplay SelectedItem
        {
            get { return _SelectedItem; }
            set
            {
                if (_SelectedItem == value) return;

                _SelectedItem = value;
                RaisePropertyChanged(() => SelectedItem);
            }
        }

        /// <summary>
        /// Restores the remembered selection after a reload; it does nothing before a list exists
        /// or before any row has been selected.
        /// </summary>
        private void resetDataSourceSelection()
        {
            if (DataSource == null)
            { return; }

            if (_LastSelectedItemId.HasValue == false)
            { return; }
                
            SelectedItem = DataSource.Where(x => x.TeamId == _SelectTeamService.ClientTeam.Id)
                .ToList().Where(x => x.Id == _LastSelectedItemId.Value).SingleOrDefault();
        }

        /// <summary>
        /// Called when value of a property is changed
        /// </summary>
        protected override void Me_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == PropertySupport.ExtractPropertyName(() => SelectedItem))
            {
                // Only non-null selections are recorded, so a reload that clears the selection
                // keeps the earlier id for the next reload.
                if (SelectedItem != null)
                {
                    _LastSelectedItemId = SelectedItem.Id;
                }
            }
        }

        #region INavigationAware

        /// <summary>
        /// Confirm navigation
        /// </summary>
        /// <returns>True if navigation is confirmed</returns>
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            // Returning true lets navigation reuse this instance for every request.
            return true;
        }

        /// <summary>
        /// Navigated from
        /// </summary>
        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }

        /// <summary>
        /// Navigated to
        /// </summary>
        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            // The three change events reload the list on the UI thread, while the rink-click
            // subscription passes no thread option.
            EventSubscriptionsService.Subscribe<SettingsChangedEvent>(x => bind(), ThreadOption.UIThread);
            EventSubscriptionsService.Subscribe<ShotsChangedEvent>(x => bind(), ThreadOption.UIThread);
            EventSubscriptionsService.Subscribe<SelectedPlayersChangedEvent>(x => bind(), ThreadOption.UIThread);
            EventSubscriptionsService.Subscribe<SelectShotOnRinkEvent>(performSelectShot);

            // Loads the list once immediately instead of waiting for the first change event.
            bind();
        }

        #endregion INavigationAware

        #region Private fields

        private IEventAggregator _EventAggregator;
        private IIntermissionService _IntermissionService;
        private ISelectTeamService _SelectTeamService;
        private ISettingsService _SettingsService;
        private IShotsDialogService _DialogService;
        private IShotService _ShotService;
        private IList<ActionDisplay> _DataSource;
        private ActionDisplay _SelectedItem;
        /// <summary>
        /// Stays null until a row is first selected; it keeps its value across reloads and null
        /// selections.
        /// </summary>
        private int? _LastSelectedItemId = null;

        #endregion Private fields
    }
}
