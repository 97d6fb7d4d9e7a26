/*
 * A Prism view model that lists the registered events of a game and lets the user delete or edit
 * the selected one. Each navigation to the view builds the Delete and Edit commands, subscribes to
 * list-changed and settings-changed events and loads the list. Every load goes through bind, which
 * fetches events from the event service, sorts them and merges them into the existing collection.
 * IsUpdatingList is shared state: it is set while a load runs, and the list-changed subscription
 * is filtered on it. A successful delete publishes list-changed, which leads back into bind.
 */
using Prism.Commands;
using Prism.Events;
using Prism.Regions;

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Prism.Unity;
using Unity;

using RENTELIO.Selderex.Gui.ToI.Base;
using RENTELIO.Selderex.Gui.ToI.Utility;

using RENTELIO.Selderex.Client.Common;
using RENTELIO.Selderex.Client.Common.CommonTypes;
using RENTELIO.Selderex.Client.Common.Events;
using RENTELIO.Selderex.Client.Common.Contracts;

using RENTELIO.Selderex.Client.ToI;
using RENTELIO.Selderex.Client.ToI.Types.Display;
using RENTELIO.Selderex.Client.ToI.Events;

using RENTELIO.Base.Enums;
using RENTELIO.Types.Infrastructure.Messages;


namespace RENTELIO.Selderex.Gui.ToI.Registered.ViewModels
{
    public class RegisteredEventsVM : ToIVMBase
    {
        #region private fields

        private readonly IShiftService _ShiftService;
        private readonly IToIDialogService _DialogService;
        private readonly IEventService _EventService;
        private readonly IIntermissionService _IntermissionService;
        private readonly ISettingsService _SettingsService;

        private readonly IEventAggregator _EventAggregator;

        /// <summary>
        /// True from the start of bind until its merge finishes or its query throws; the
        /// list-changed subscription passes it as a filter, so those events are dropped while it is
        /// true.
        /// </summary>
        public bool IsUpdatingList { get; set; }

        #endregion private fields

        #region constructor

        public RegisteredEventsVM(IUnityContainer c,
            IShiftService ss,
            IEventService es,
            IIntermissionService iis,
            IToIDialogService ds,
            ISettingsService setts)
        {
            _ShiftService = ss;
            _DialogService = ds;
            _EventService = es;
            _IntermissionService = iis;
            _SettingsService = setts;

            // Taken from the container rather than as a constructor parameter; it is used only to
            // publish after a successful delete.
            _EventAggregator = c.Resolve<IEventAggregator>();

            IsUpdatingList = false;
        }

        #endregion constructor

        #region public methods

        /// <summary>
        /// Runs on every navigation to the view, so the commands are rebuilt and the list is
        /// reloaded each time.
        /// </summary>
        public void PerformInit()
        {
            subscribeCommands();
            subscribeEvents();
        }

        public override void OnNavigatedTo(NavigationContext navigationContext)
        {
            PerformInit();
        }

        /// <summary>
        /// Returning true makes Prism reuse this instance for every navigation request to the view
        /// instead of creating a new one.
        /// </summary>
        public override bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        #endregion public methods

        private void subscribeCommands()
        {
            DeleteCommand = new DelegateCommand(performDeleteEvent);
            EditCommand = new DelegateCommand(performEditEvent);
            RaisePropertyChanged(string.Empty); // the view was bound before these were built: an empty name refreshes all its bindings
        }

        #region commands

        public DelegateCommand DeleteCommand { get; set; }
        public DelegateCommand EditCommand { get; set; }

        #endregion commands

        #region command methods

        private void performDeleteEvent()
        {
            // When anything is registered with the shared cancel command, it runs before the
            // delete.
            if (Commands.CancelAction.RegisteredCommands.Any())
                Commands.CancelAction.Execute(null);

            Call(() =>
            {
                // Returning false means neither event below is published.
                if (SelectedEvent == null)
                    return false;

                // The type check comes first, so an event of a non-deletable type is reported as
                // such even when it is also not the latest.
                if (!_EventService.EventTypeIsDeleteable(SelectedEvent.EventType))
                    throw new MessageException("You can't delete events with type {0}", SelectedEvent.EventTypeDisplay);

                if (!_EventService.IsLatestEvent(SelectedEvent.EventId, SelectedEvent.EventType))
                    throw new MessageException("Only the last event of each type is deletable");

                _EventService.Delete(SelectedEvent.EventId);
                return true;
            }, res =>
            {
                if (res)
                {
                    // Published only when the delete went through; this view's own subscription
                    // then reloads the list through bind.
                    _EventAggregator.GetEvent<EventsListChangedEvent>().Publish(new EventsListChangedEvent());
                    _EventAggregator.GetEvent<PlayersShiftedEvent>().Publish(new PlayersShiftedEvent());
                }
            });
        }

        /// <summary>
        /// Opens the edit dialog for the selected shift; the other event types have none.
        /// </summary>
        private void performEditEvent()
        {
            if (SelectedEvent == null || SelectedEvent.EventType != GameEnums.EventTypeTOI.Shift)
                return;

            // The id is copied before Call, so the lookup uses the event selected at click time
            // even if SelectedEvent changes afterwards.
            var eventId = SelectedEvent.EventId;
            Call(() => _ShiftService.GetById(eventId), shift => _DialogService.ShowEditEventDialog(shift));
        }

        #endregion command methods

        #region events

        private void subscribeEvents()
        {
            // ClearList decides whether bind empties the list before merging.
            EventSubscriptionsService.Subscribe<EventsListChangedEvent>(x =>
            {
                bind(x.ClearList);
            }, ThreadOption.UIThread, x => !IsUpdatingList);

            EventSubscriptionsService.Subscribe<SettingsChangedEvent>(x =>
            {
                // Settings can switch between all periods and the current period, so the list is
                // always cleared and rebuilt.
                bind(true);
            }, ThreadOption.UIThread);

            // First load on this navigation, merged without clearing.
            bind(false);
        }

        #endregion events

        #region labels

        public string CreatedAt_Label { get => Translator.Translate("Created at"); }
        public string GameTime_Label { get => Translator.Translate("Gametime"); }
        public string Period_Label { get => Translator.Translate("Period"); }
        public string EventType_Label { get => Translator.Translate("Type"); }
        public string In_Label { get => Translator.Translate("Players in"); }
        public string Out_Label { get => Translator.Translate("Players out"); }

        #endregion labels

        #region properties

        private DisplayEvent _SelectedEvent;
        public DisplayEvent SelectedEvent
        {
            get { return _SelectedEvent; }
            set
            {
                _SelectedEvent = value;
                RaisePropertyChanged(() => SelectedEvent);
            }
        }

        private ObservableCollection<DisplayEvent> _DisplayList;
        public ObservableCollection<DisplayEvent> DisplayList
        {
            get { return _DisplayList; }
            set
            {
                _DisplayList = value;
                RaisePropertyChanged(() => DisplayList);
            }
        }

        #endregion properties

        #region helpers

        /// <summary>
        /// Loads the events and merges them into DisplayList by EventId. Displayed items whose id
        /// is gone are removed, and unseen ids are inserted at index 0. Example: displayed ids
        /// 1,2,3 and fetched 2,3,4 removes 1 and puts 4 on top, while 2 and 3 keep their place.
        /// </summary>
        private void bind(bool clear)
        {
            IsUpdatingList = true;
            
            if (DisplayList == null)
                DisplayList = new ObservableCollection<DisplayEvent>();

            // If clear, clear
            if (clear)
                DisplayList.Clear();

            Call(() =>
            {
                try
                {
                    // With ShowAllPeriodEvents a null period is passed; otherwise only the current
                    // period's events are requested. The four sort keys end with EventId, so ties
                    // on time are still ordered.
                    return
                        (_SettingsService.GetSettings().ShowAllPeriodEvents
                            ? _EventService.GetDisplayList(null)
                            : _EventService.GetDisplayList(_IntermissionService.CurrentPeriod.Number))
                        .OrderBy(x => x.PeriodNumber).ThenBy(x => x.TimeInPeriod).ThenBy(x => x.CreatedAt)
                        .ThenBy(x => x.EventId)
                        .ToList();
                }
                catch
                {
                    // Without this reset a failed query would leave the flag set, and every later
                    // list-changed event would be filtered out.
                    IsUpdatingList = false;
                    throw;
                }
            }, currentList =>
            {
                // Ids of the events currently displayed
                var displays = DisplayList.Select(x => x.EventId).ToList();

                // Remove old events in list
                var toBeRemoved = DisplayList.Where(x => currentList.All(d => d.EventId != x.EventId)).ToList();

                // Add new events to list
                var toBeAdded = currentList.Where(x => !displays.Contains(x.EventId)).ToList();

                toBeRemoved.ForEach(x => DisplayList.Remove(x));
                // Each insert goes to index 0, which reverses the sorted order. After a clear,
                // fetched 4 then 5 ends as 5, 4, with the latest event on top.
                toBeAdded.ForEach(x => DisplayList.Insert(0, x));

                // Reset here, after the list has been updated; if the load fails, the flag is
                // reset when the query throws.
                IsUpdatingList = false;
            });
        }
        #endregion helpers
    }
}
