/*
 * Shows the registered events of the current period and lets the user edit or delete the selected
 * one. bind fetches the service's display list on a background call and works out which rows
 * changed. The UI-side callback then removes and inserts rows in EventDisplays, so the collection
 * is updated in place. Refreshes come from EventsListChangedEvent, which is ignored while a bind
 * is running, and from SettingsChangedEvent, which clears and rebuilds the list. Editing opens a
 * face-off dialog or a time dialog depending on the event's type. Deleting is gated by the rules
 * in EventIsDeleteable.
 */
using Prism.Commands;
using Prism.Events;
using Prism.Regions;
using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Client.Common;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Client.Common.Contracts.GameInformation;
using RENTELIO.Selderex.Client.Common.Events;
using RENTELIO.Selderex.Client.FaceOff.Contracts.DuringGame;
using RENTELIO.Selderex.Client.FaceOff.Events;
using RENTELIO.Selderex.Client.FaceOff.Types;
using EventBase = RENTELIO.Selderex.Client.FaceOff.Types.EventBase;
using RENTELIO.Selderex.Gui.FaceOff.Register;
using RENTELIO.Selderex.Gui.FaceOff.Registred.Views;
using RENTELIO.Selderex.Gui.FaceOff.Utility;
using RENTELIO.Selderex.Gui.Infrastructure.Base;
using Telerik.Windows.Controls.GridView;
using System.Windows;
using RENTELIO.Selderex.Client.Common.CommonTypes;

using Unity;

namespace RENTELIO.Selderex.Gui.FaceOff.Registred.ViewModels
{
    public class RegistredFaceOffsViewVM : ViewModelBase, IRegionMemberLifetime
    {
        #region PRIVATE MEMBERS

        private IRegionManager _RegionManager;

        private IFaceOffService _FaceOffService;
        private IEventAggregator _EventAggregator;
        private IFaceOffDialogService _FaceOffDialogService;
        private IPossessionService _PossessionService;
        private ITeamService _TeamService;
        private IIntermissionService _IntermissionService;

        private IGameTimeService _GameTimeService;

        private ISettingsService _SettingsService;

        private const int _DeleteInterval = 5;

        #endregion

        #region PROPERTIES
        public DelegateCommand EditEvent { get; set; }
        public DelegateCommand DeleteEvent { get; set; }

        public DelegateCommand SetNextTimeCommand { get; set; }
        public DelegateCommand ChangeTeamCommand { get; set; }

        #endregion

        #region CONSTRUCTOR
        public RegistredFaceOffsViewVM(
            IFaceOffService fos,
            IRegionManager reg,
            IEventAggregator agg,
            IFaceOffDialogService fod,
            IPossessionService poss,
            ITeamService ts,
            IUnityContainer c,
            IIntermissionService iis,
            ISettingsService ss
            )
        {
            _FaceOffService = fos;
            _RegionManager = reg;
            _EventAggregator = agg;
            _FaceOffDialogService = fod;
            _PossessionService = poss;
            _TeamService = ts;
            _IntermissionService = iis;
            _SettingsService = ss;

            _GameTimeService = c.Resolve<IGameTimeService>();

            // Initial fill without clearing, since the collection is still empty; this sets
            // IsBinding until the first result arrives.
            bind(false);

            EditEvent = new DelegateCommand(performEdit);
            DeleteEvent = new DelegateCommand(performDelete);

        }

        #endregion

        #region SERVICE SUBSCRIPTIONS  

        protected override void OnServicesSet()
        {
            // Delivered on the UI thread, and the filter drops any EventsListChangedEvent that
            // arrives while IsBinding is true. The ClearList flag of the event decides whether the
            // list is rebuilt from scratch.
            EventSubscriptionsService.Subscribe<
                EventsListChangedEvent>(
                    x => bind(x.ClearList),
                    ThreadOption.UIThread,
                    x => !IsBinding,
                    true);

            EventSubscriptionsService.Subscribe<GameInformationChangedEvent>(x => handleGameInfoChanged());

            // Settings feed into DisplayList, so a settings change clears the rows and fetches
            // them again; this subscription has no IsBinding filter.
            EventSubscriptionsService.Subscribe<SettingsChangedEvent>(x => bind(true), ThreadOption.UIThread);
        }

        #endregion

        #region COMPUTED PROPERTIES
        /// <summary>
        /// The current period number; bind uses it to fetch the display list, and EventIsDeleteable
        /// uses it to compare against the selected event's period.
        /// </summary>
        public int curperno
        {
            get
            {
                return _IntermissionService.CurrentPeriod.Number;
            }
        }
        #endregion
        #region METHODS

        private void editFaceOff(EventBase ev)
        {
            // TeamChangedEvent is published after ShowEditDialog returns, whatever the user did in
            // the dialog.
            _FaceOffDialogService.ShowEditDialog(ev);

            _EventAggregator.
                GetEvent<TeamChangedEvent>().
                Publish(
                    new TeamChangedEvent());
        }

        private void editTime(EventBase ev)
        {
            // The first callback hands the event to the new EditTimeVM, which loads its periods
            // and time. The second builds the window around that view model.
            _FaceOffDialogService.
                ShowDialog<EditTimeVM>(
                    (vm) => vm.SetEvent(ev),
                    (vm) => new EditTimeView(vm),
                    // dialog closed callback. nothing to do
                    () => { });
        }

        private void performEdit()
        {
            if (SelectedEvent == null) return;

            // Loads the full event by Id, because SelectedEvent is only a display row.
            // FaceOffEvent instances go to the face-off editor, and every other type goes to the
            // time editor.
            Call(
                () => _FaceOffService.Get(SelectedEvent.Id),
                (ev) =>
                {

                if (ev is FaceOffEvent)
                {
                    editFaceOff(ev);
                }
                else
                {
                    editTime(ev);
                }
            });
        }

        private void performDelete()
        {
            if (SelectedEvent == null) return;

            // The command has no CanExecute, so the delete rules are checked again here.
            if (!EventIsDeleteable) return;

            // Only the service is asked to delete; this method does not touch EventDisplays.
            Call(() => _FaceOffService.Delete(SelectedEvent.Id));

            return;
        }

        #endregion

        #region BINDING LOGIC

        /// <summary>
        /// Shared between bind's start, its callbacks and the EventsListChangedEvent filter.
        /// </summary>
        private bool IsBinding = false;
        private EventDisplay _EventDisplay;
        private ObservableCollection<EventDisplay> _EventDisplays;

        private void bind(bool clearlist)
        {
            // IsBinding stays true until the UI-side callback runs; if the background part fails,
            // the failure callback clears it, so later EventsListChangedEvent refreshes still run.
            IsBinding = true;

            if (EventDisplays == null)
            {
                EventDisplays = new ObservableCollection<EventDisplay>();
            }

            // Clearing happens on the calling thread before the background fetch, so the diff
            // below then treats every fetched item as new.
            if (clearlist)
            {
                EventDisplays.Clear();
            }

            Call(
                () =>
                {
                    var addable = new List<EventDisplay>();

                    var removable = new List<EventDisplay>();

                    // LOCK ANYTHING RELATED TO THIS SET OF DISPLAYS.
                    lock (EventDisplays)
                    {
                        var currentList = _FaceOffService.DisplayList(_SettingsService.GetSettings(), curperno);

                        var displays = EventDisplays.Select(x => x.Id).ToList();

                        // Despite its name, addable holds shown rows whose Id is missing from the
                        // fetched list; the UI callback removes them. Example: shown Ids 1,2,3 and
                        // fetched 2,3,4 give [1] here.
                        addable =
                            EventDisplays.
                            Where(x => !currentList.Any(d => d.Id == x.Id)).
                            ToList();


                        // Fetched items whose Id is not shown yet; these are inserted. For the
                        // example above this is [4].
                        removable =
                            currentList.
                            Where(x => !displays.Contains(x.Id)).
                            ToList();
                    }

                    var res = new Tuple<List<EventDisplay>, List<EventDisplay>>(addable, removable);

                    return res;
                },
                (res) =>
                {
                    lock (EventDisplays)
                    {
                        res.Item1.ForEach(x => EventDisplays.Remove(x));

                        // Each item is inserted at index 0, so new items end up in reverse of
                        // their fetched order; fetched 4 then 5 gives the rows 5, 4, 2, 3.
                        res.Item2.ForEach(x => EventDisplays.Insert(0, x));

                    }

                    // Cleared only after the rows are applied, so a list-changed event that
                    // arrives meanwhile is dropped rather than starting a second bind.
                    IsBinding = false;
                },
                (ex) =>
                {
                    // Clearing the flag here keeps a failed fetch from blocking every later list
                    // refresh.
                    IsBinding = false;
                    HandleException(ex);
                }
                );
        }

        #endregion

        #region EVENT HANDLERS

        private void handleGameInfoChanged()
        {

        }

        #endregion


        #region LABELS    
        public string CreatedAt_Label
        {
            get { return Translator.Translate("Created At"); }
        }

        public string EventName_Label
        {
            get { return Translator.Translate("Event"); }
        }
        public string GameTime_Label
        {
            get { return Translator.Translate("Time"); }
        }
        public string WonBy_Label
        {
            get { return Translator.Translate("Won By"); }
        }
        public string LostBy_Label
        {
            get { return Translator.Translate("Lost By"); }
        }
        public string Winner_Label
        {
            get { return Translator.Translate("Winner"); }
        }
        public string Team_Label
        {
            get { return Translator.Translate("Team"); }
        }
        public string Zone_Label
        {
            get { return Translator.Translate("Zone"); }
        }
        public string Period_Label
        {
            get { return Translator.Translate("Period"); }
        }
        public string Info_Label
        {
            get { return Translator.Translate("Description"); }
        }

        #endregion

        #region COMPUTED PROPERTIES

        // A boolean telling whether the selected event can be
        // deleted.
        public bool EventIsDeleteable
        {
            get
            {
                if(SelectedEvent == null)
                {
                    return false;
                }

                // Face-offs can be deleted at any time; the remaining checks apply only to other
                // event types.
                if(SelectedEvent.Type == GameEnums.EventTypeFO.FaceOff)
                {
                    return true;
                }

                // NOW THE EVENT IS NOT A FACEOFF AND IT CAN ONLY BE DELETED
                // IF IT IS THE MOST RECENT ONE IN THE CURRENT PERIOD.

                if (SelectedEvent.Period != curperno)
                {
                    return false;
                }

                // The first zone change of a period is locked once the period status is InProgress
                // or later. This relies on the numeric order of the PeriodStatus values.
                if(_FaceOffService.IsFirstZoneChangeInPeriod(SelectedEvent.Id) && (int)_IntermissionService.CurrentPeriod.Status >= (int)GameEnums.PeriodStatus.InProgress)
                {
                    return false;
                }

                // The last zone change is locked once the period has reached Ended or a later
                // status.
                if(_FaceOffService.IsLastZoneChangeInPeriod(SelectedEvent.Id) && (int)_IntermissionService.CurrentPeriod.Status >= (int)GameEnums.PeriodStatus.Ended)
                {
                    return false;
                }

                // Otherwise the event is deleteable only when the service reports it as the last
                // event of its type.
                return _FaceOffService.IsLastEvent(SelectedEvent.Id, SelectedEvent.Type);
                
            }
        }

        public EventDisplay SelectedEvent
        {
            get
            {
                return _EventDisplay;
            }
            set
            {
                if (value == _EventDisplay) return;
                _EventDisplay = value;
                RaisePropertyChanged(() => SelectedEvent);

                // Dependent property
                RaisePropertyChanged(() => EventIsDeleteable);
            }
        }

        public ObservableCollection<EventDisplay> EventDisplays
        {
            get
            {
                return _EventDisplays;
            }
            set
            {
                // No equality guard, so every assignment raises PropertyChanged.
                _EventDisplays = value;

                RaisePropertyChanged(() => EventDisplays);
            }
        }

        #endregion
    }
}
