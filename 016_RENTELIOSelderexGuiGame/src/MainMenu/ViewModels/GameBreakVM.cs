/*
 * Backs a dialog for entering and editing game-break events. Bind loads the existing break events,
 * the break types and the periods, then either prepares a new event stamped with the running clock
 * time and a default period, or loads a passed-in event into the form. Picking a row and running
 * EditEventCommand reloads that event into CurrentItem, and DeleteEventCommand removes it and
 * resets the form. The Time text, Period and CurrentItemId are edited apart from CurrentItem and
 * are merged into it only by the CurrentItemId setter and by performSave, while SaveValid rechecks
 * the time against the period length whenever Time changes.
 */
#region Using Directives

using Prism.Commands;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using RENTELIO.Base.Enums;
using RENTELIO.Base.Extensions;
using RENTELIO.Selderex.Client.Common.CommonTypes;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Client.Common.Contracts.GameInformation;
using RENTELIO.Selderex.Client.Game.Contracts;
using RENTELIO.Selderex.Client.Game.Types;
using RENTELIO.Selderex.Client.Game.Types.GameEvents;
using RENTELIO.Selderex.Client.Game.Utility;
using RENTELIO.Selderex.Client.Infrastructure.Base;
using RENTELIO.Selderex.Gui.Infrastructure.Base;
using RENTELIO.Types.Infrastructure.Messages;

#endregion using Directives

namespace RENTELIO.Selderex.Gui.Game.MainMenu.ViewModels
{
    public class GameBreakVM : DialogVMBase
    {
        private readonly IGameEventService _GameEventService;
        private readonly IGameBreakService _GameBreakService;
        private readonly IGameTimeService _GameTimeService;
        private readonly IIntermissionService _IntermissionService;
        private readonly IHomeTeamService _HomeTeamService;
        private readonly IGuestTeamService _GuestTeamService;

        private readonly Converters _Converters;

        private IList<Period> _Periods;
        private GameBreakEvent _CurrentItem;
        /// <summary>
        /// Id of the chosen GameBreak type, not of the event itself; its setter copies it into
        /// CurrentItem.GameBreakId and refreshes SelectTeam.
        /// </summary>
        private int? _CurrentItemId;
        private List<GameBreak> _GameBreaks;
        /// <summary>
        /// Time within the period as entered text, converted with _Converters on load and on save.
        /// </summary>
        private string _Time = string.Empty;
        private Period _Period;
        private GameEventDisplay _EventSelectedItem;
        private Telerik.Windows.Data.QueryableCollectionView _EventDataSource;
        private List<Team> _Teams;
        /// <summary>
        /// Mirrors the SelectTeam flag of the chosen GameBreak type, and is false while no type is
        /// chosen.
        /// </summary>
        private bool _SelectTeam = false;


        public GameBreakVM(IGameBreakService gbs, Converters c, IIntermissionService iis, IGameTimeService gts, IGameEventService ges, IGuestTeamService guestTeamService, IHomeTeamService homeTeamService)
        {
            _IntermissionService = iis;
            _Converters = c;
            _GameBreakService = gbs;
            _GameTimeService = gts;
            _GameEventService = ges;
            _GuestTeamService = guestTeamService;
            _HomeTeamService = homeTeamService;
            // Both commands act on EventSelectedItem and do nothing while no row is selected.
            EditEventCommand = new DelegateCommand(EditEvent);
            DeleteEventCommand = new DelegateCommand(PerformDeleteEvent);
        }

        public DelegateCommand EditEventCommand { get; private set; }
        public DelegateCommand DeleteEventCommand { get; private set; }

        public string Header_Label => Translator.Translate("Gamebreak");
        public string Time_Label => Translator.Translate("Time");
        public string Period_Label => Translator.Translate("Period");
        public string GameBreakType_Label => Translator.Translate("Type");
        public string ResumeAt_Label => Translator.Translate("Resumes at");
        public string Events_Label => Translator.Translate("Edit existing gamebreaks");
        public string Team_Label => Translator.Translate("Team");

        public void Bind(GameBreakEvent item = null)
        {
            Call(() =>
                {
                    List<GameEventDisplay> tmp = null;
                    // The three loads run concurrently, and each writes to a different target, so
                    // none depends on another; Teams is built only after all three have finished.
                    Parallel.Invoke(() =>
                        {
                            tmp = _GameEventService.GetAllGameBreaks();
                        }, () =>
                        {
                            GameBreaks = _GameBreakService.GetAllGameBreaks();
                        }, () =>
                        {
                            Periods = _IntermissionService.Periods.ToList();
                        });
                    // Home team first, guest team second.
                    Teams = new List<Team> { _HomeTeamService.Team, _GuestTeamService.Team };
                    return tmp;
                },
                res =>
                {
                    EventDataSource = new Telerik.Windows.Data.QueryableCollectionView(res);
                    // With no event passed in, a new event is prepared from the live game state
                    // instead of from stored data.
                    if (item == null)
                    {
                        if (_GameTimeService.GameClockExists)
                        {
                            Time = _GameTimeService.TimeInPeriod.ToRENTELIOGameTimeFormat();
                        }

                        Period = getCurrentPeriod();

                        // The default break type is the first loaded GameBreak; with an empty list
                        // FirstOrDefault yields 0.
                        var e = new GameBreakEvent()
                        {
                            GameBreakId = GameBreaks.Select(x => x.Id).FirstOrDefault()
                        };

                        // Period number 0 stands in when getCurrentPeriod gave no period.
                        e.PeriodNumber = Period != null ? Period.Number : 0;

                        CurrentItem = e;

                        EventSelectedItem = null;
                    }
                    else
                    {
                        Time = _Converters.TimeToMMSS(item.TimeInPeriod, true);
                        // SingleOrDefault leaves Period null when the event's period number is not
                        // among the loaded Periods.
                        Period = Periods.SingleOrDefault(x => x.Number == item.PeriodNumber);
                        CurrentItem = item;

                        // A row is reselected only if one was already selected, matching the list
                        // entry to the event by Id.
                        if (EventSelectedItem != null && CurrentItem != null)
                        {
                            EventSelectedItem = res.SingleOrDefault(x => x.Id == CurrentItem.Id);
                        }
                    }

                    RaisePropertyChanged(() => SaveValid);
                    RaisePropertyChanged(() => CurrentItem.GameBreakId);
                });
        }

        /// <summary>
        /// Throws for games played only as GWS. When the current period is not GWS, it returns the
        /// highest-numbered loaded period, whatever the current one is. During a GWS it falls back
        /// to the last non-GWS available period; for example, with periods 1 to 3 and GWS 4, period
        /// 3 is returned. First and Single throw when no match exists.
        /// </summary>
        private Period getCurrentPeriod()
        {
            if (_IntermissionService.GamePeriodType.IsGWSOnly)
            {
                throw new MessageException("This event cannot be registered in GWS-only games");
            }

            if (_IntermissionService.CurrentPeriod.Type != GameEnums.PeriodType.GWS)
            {
                return Periods.OrderByDescending(x => x.Number).First();
            }

            var lastNonGWS = _IntermissionService.GetAvailablePeriods()
                        .Where(x => x.Type != GameEnums.PeriodType.GWS)
                        .OrderByDescending(x => x.Number).First();

            return Periods.Single(x => x.Number == lastNonGWS.Number);
        }

        protected override void performSave()
        {
            if (CurrentItem == null)
            {
                return;
            }

            // Period is dereferenced here, so it must be set before saving; the period number is
            // passed so the MM:SS text is read relative to that period.
            CurrentItem.TimeInPeriod = _Converters.MMSSToTimeInPeriod(Time, Period.Number);
            CurrentItem.PeriodNumber = Period.Number;

            _GameBreakService.Save(CurrentItem);
        }

        protected override void Me_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Time edits re-raise SaveValid so the save button state follows the typed text.
            if (e.PropertyName == PropertySupport.ExtractPropertyName(() => Time))
            {
                RaisePropertyChanged(() => SaveValid);
            }
        }

        internal void EditEvent()
        {
            if (EventSelectedItem == null)
            {
                return;
            }

            Call(() =>
            {
                // The full event is fetched by the list entry's Id, since the grid holds only
                // GameEventDisplay rows.
                return _GameEventService.Get(EventSelectedItem.Id, null, null);
            }, res =>
            {
                // The cast leaves CurrentItem null if the fetched event is not a GameBreakEvent,
                // and the form fields are then left unchanged.
                CurrentItem = res as GameBreakEvent;

                if (CurrentItem != null)
                {
                    Time = _Converters.TimeToMMSS(CurrentItem.TimeInPeriod, true);
                    Period = Periods.SingleOrDefault(x => x.Number == CurrentItem.PeriodNumber);
                    // Set after CurrentItem so the setter finds the new item, and this also
                    // refreshes SelectTeam for the event's break type.
                    CurrentItemId = CurrentItem.GameBreakId;
                }
            });
        }

        private void PerformDeleteEvent()
        {
            if (EventSelectedItem == null)
            {
                return;
            }

            Call(() =>
            {
                // The event is fetched by Id again so the service receives a full event object to
                // delete.
                var r = _GameEventService.Get(EventSelectedItem.Id, null, null);
                _GameEventService.Delete(r);
                return true;
            }, res =>
            {
                // After deleting, the list is reloaded and the form is reset much like a new entry
                // in Bind, but CurrentItem is cleared, so SaveValid stays false until a new item
                // is bound.
                Call(() => _GameEventService.GetAllGameBreaks(), update =>
                {
                    // Cleared first so that, without a game clock, the deleted event's time does
                    // not stay in the field.
                    Time = null;

                    if (_GameTimeService.GameClockExists)
                    {
                        Time = _GameTimeService.TimeInPeriod.ToRENTELIOGameTimeFormat();
                    }

                    Period = getCurrentPeriod();
                    CurrentItem = null;
                    EventDataSource = new Telerik.Windows.Data.QueryableCollectionView(update);

                    EventSelectedItem = null;
                });
            });
        }

        /// <summary>
        /// True when the time text is present, an item is loaded, and the parsed time does not
        /// exceed the ActualLength of the item's stored period; a time of 21:30 in a period whose
        /// ActualLength is 20:00 fails. The check uses CurrentItem.PeriodNumber, not the Period
        /// picked in the form.
        /// </summary>
        public bool SaveValid
        {
            get
            {
                return Time.HasValue()
                    && CurrentItem != null
                    && _IntermissionService.GetPeriodByNumber(CurrentItem.PeriodNumber, true).ActualLength >= Time.ParseRENTELIOGameTime();
            }
        }

        public IList<Period> Periods
        {
            get
            {
                return _Periods;
            }
            set
            {
                // Lists compare by reference, so assigning any new list raises the change even
                // when the contents are equal.
                if (_Periods == value)
                    return;

                _Periods = value;
                RaisePropertyChanged(() => Periods);
            }
        }

        public GameBreakEvent CurrentItem
        {
            get
            {
                return _CurrentItem;
            }
            set
            {
                if (_CurrentItem == value)
                    return;

                _CurrentItem = value;
                RaisePropertyChanged(() => CurrentItem);
            }
        }

        public int? CurrentItemId
        {
            get
            {
                return _CurrentItemId;
            }
            set
            {
                if (_CurrentItemId == value)
                    return;

                _CurrentItemId = value;
                RaisePropertyChanged(() => CurrentItemId);

                if (!CurrentItemId.HasValue)
                {
                    SelectTeam = false;
                    return;
                }

                // Single requires the id to appear exactly once among the loaded GameBreaks and
                // throws otherwise, so GameBreaks must be loaded before any id is set.
                var itm = GameBreaks.Single(x => x.Id == _CurrentItemId);
                SelectTeam = itm.SelectTeam;

                // This writes the chosen type into the current item when there is one, so
                // CurrentItem must be set before this id is set for the type to be kept.
                if (_CurrentItem != null)
                {
                    _CurrentItem.GameBreakId = _CurrentItemId.Value;
                }
            }
        }

        public List<GameBreak> GameBreaks
        {
            get
            {
                return _GameBreaks;
            }
            set
            {
                if (_GameBreaks == value)
                {
                    return;
                }

                _GameBreaks = value;
                RaisePropertyChanged(() => GameBreaks);
            }
        }

        public string Time
        {
            get
            {
                return _Time;
            }
            set
            {
                if (_Time == value)
                    return;

                _Time = value;
                RaisePropertyChanged(() => Time);
                RaisePropertyChanged(() => SaveValid);
            }
        }

        public Period Period
        {
            get
            {
                return _Period;
            }
            set
            {
                // Changing Period does not touch CurrentItem; the number is copied over only in
                // performSave.
                if (_Period == value)
                    return;

                _Period = value;

                RaisePropertyChanged(() => Period);
            }
        }

        public GameEventDisplay EventSelectedItem
        {
            get
            {
                return _EventSelectedItem;
            }
            set
            {
                if (_EventSelectedItem == value)
                {
                    return;
                }

                _EventSelectedItem = value;
                RaisePropertyChanged(() => EventSelectedItem);
            }
        }

        public Telerik.Windows.Data.QueryableCollectionView EventDataSource
        {
            get { return _EventDataSource; }
            set
            {
                if (_EventDataSource == value)
                {
                    return;
                }

                _EventDataSource = value;
                RaisePropertyChanged(() => EventDataSource);
            }
        }

        public List<Team> Teams
        {
            get { return _Teams; }
            set
            {
                if (_Teams == value)
                {
                    return;
                }

                _Teams = value;
                RaisePropertyChanged(() => Teams);
            }
        }

        public bool SelectTeam
        {
            get { return _SelectTeam; }
            set
            {
                if (_SelectTeam == value)
                {
                    return;
                }

                _SelectTeam = value;
                RaisePropertyChanged(() => SelectTeam);
            }
        }
    }
}
