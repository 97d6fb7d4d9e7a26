/*
 * Drives a dialog that registers a new face-off or edits an existing one. SetupVM must run first:
 * it loads the periods, builds the commands, subscribes to player selections and prepares the
 * event's zone, period and time. It also creates the home and guest player-selection views, which
 * UpdateTeamSides places into the two regions according to which side each team plays in that
 * period. Changes to the event's period or to the time text recompute sides and validity, and
 * announce the new time. On save, ValidateSave gathers messages, then performSave stores the event
 * and either publishes list and zone changes or updates possession, also correcting stored
 * possession events when editing.
 */
using Prism.Commands;
using Prism.Events;
using Prism.Regions;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows;

using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Client.Common.CommonTypes;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Client.Common.Contracts.GameInformation;
using RENTELIO.Selderex.Client.Common.Extensions;
using RENTELIO.Selderex.Client.FaceOff.Contracts.DuringGame;
using RENTELIO.Selderex.Client.FaceOff.Types;
using RENTELIO.Selderex.Gui.FaceOff.Constants;
using RENTELIO.Selderex.Gui.FaceOff.Events;
using RENTELIO.Selderex.Gui.FaceOff.SelectPlayer.Views;
using RENTELIO.Selderex.Gui.FaceOff.SelectPlayer.ViewModels;
using RENTELIO.Selderex.Gui.Infrastructure.Base;
using RENTELIO.Selderex.Gui.Infrastructure.Extensions;
using RENTELIO.Selderex.Types.Utility;
using RENTELIO.Types.Extensions;
using RENTELIO.Types.Infrastructure.Messages;
using Unity;
using Unity.Resolution;
using RENTELIO.Selderex.Client.FaceOff.Events;
using RENTELIO.Base.Extensions;
using RENTELIO.Selderex.Client.GameClock.Contracts;
using RENTELIO.Selderex.Client.GameClock.Types;

using Side = RENTELIO.Base.Enums.TeamEnums.Side;
using EventBase = RENTELIO.Selderex.Client.FaceOff.Types.EventBase;
using PropertySupport = RENTELIO.Selderex.Client.Infrastructure.Base.PropertySupport;
using Zone = RENTELIO.Base.Enums.GameEnums.Zone;
using HomeGuest = RENTELIO.Base.Enums.GameEnums.HomeGuest;

namespace RENTELIO.Selderex.Gui.FaceOff.Register.ViewModels
{
    /// <summary>
    /// Getters such as LeftTeam_Label, HomeOnLeftSide and CurrentZone read CurrentFaceOff.Period or
    /// CurrentFaceOff.Zone, so SetupVM must have set the event before any of these bindings are
    /// evaluated.
    /// </summary>
    public class RegisterFaceOffViewVM : DialogVMBase, IRegionMemberLifetime
    {
        #region Private Fields

        private IRegionManager _RegionManager;

        private IUnityContainer _Container;

        private IEventAggregator _EventAggregator;

        private IPossessionService _PossessionService;

        private IIntermissionService _IntermissionService;

        private IFaceOffService _FaceOffService;

        /// <summary>
        /// Returned by subscribe and handed back in unsubscribe; every SetupVM call subscribes
        /// again and overwrites the token.
        /// </summary>
        private SubscriptionToken _selectPlayerToken;

        private IGameTimeService _GameTimeService;

        private ITeamService _TeamService;

        /// <summary>
        /// The stored edit flag; the public IsEditing getter reports true only when possession
        /// tracking is also enabled.
        /// </summary>
        private bool _IsEditing;

        private string _GameTime;

        private List<Period> _Periods;

        /// <summary>
        /// The event being registered or edited; SetupVM attaches CurrentFaceOff_PropertyChanged to
        /// it, so period changes made in the dialog reach this view model.
        /// </summary>
        private FaceOffEvent _CurrentFaceOff;

        /// <summary>
        /// The winning side, set by SelectWinner or recomputed in UpdateTeamSides; GetSpecificZone
        /// reads it to phrase the zone from the winner's point of view.
        /// </summary>
        private Side? _Winner;
        #endregion

        #region Public Properties
        /// <summary>
        /// The event's team as it was when SetupVM ran; in edit mode performSave uses its Id to
        /// find the possession team-change event recorded for the earlier winner.
        /// </summary>
        public Team TeamBeforeChange { get; set; }
        #endregion
        #region Constructors

        public RegisterFaceOffViewVM(IUnityContainer c,
                                     IRegionManager reg,
                                     IEventAggregator agg,
                                     IPossessionService poss,
                                     ITeamService t,
                                     IIntermissionService iis,
                                     IFaceOffService fo)
        {
            _RegionManager = reg;
            _Container = c;
            _EventAggregator = agg;
            _PossessionService = poss;
            _TeamService = t;
            _IntermissionService = iis;
            _FaceOffService = fo;
            // Unlike the other services, the game time service is taken from the container instead
            // of being passed in.
            _GameTimeService = c.Resolve<IGameTimeService>();            
        }

        #endregion Constructors

        #region Public Properties

        /// <summary>
        /// The argument is nullable, but the command body reads its Value, so it must be invoked
        /// with a zone.
        /// </summary>
        public DelegateCommand<Nullable<Zone>> ChangeZone { get; set; }

        public DelegateCommand<Window> SetWinnerLeft { get; set; }

        public DelegateCommand<Window> SetWinnerRight { get; set; }

        public DelegateCommand<Window> SetWinnerHome { get; set; }

        public DelegateCommand<Window> SetWinnerGuest { get; set; }

        #endregion

        #region Commands

        /// <summary>
        /// Left and right commands pass a side directly; home and guest commands first map the team
        /// to the side it plays in the face-off's period, so the same button can mean different
        /// sides in different periods.
        /// </summary>
        private void registerCommands()
        {
            ChangeZone = new DelegateCommand<Nullable<Zone>>((x) =>
            {
                // A fresh zone object is built from the matching available zone; CurrentZone and
                // InputIsValid derive from it, so both are raised.
                CurrentFaceOff.Zone = _FaceOffService.AvailableZones.SingleOrDefault(y => y.Enum == x.Value).Construct();
                this.RaisePropertyChanged(() => CurrentZone);
                this.RaisePropertyChanged(() => InputIsValid);
            });

            SetWinnerLeft = new DelegateCommand<Window>(x => SelectWinner(x, Side.Left));

            SetWinnerRight = new DelegateCommand<Window>(x => SelectWinner(x, Side.Right));

            SetWinnerHome = new DelegateCommand<Window>(x => SelectWinner(x, _TeamService.GetSide(HomeGuest.Home, CurrentFaceOff.Period.Number)));
            SetWinnerGuest = new DelegateCommand<Window>(x => SelectWinner(x, _TeamService.GetSide(HomeGuest.Guest, CurrentFaceOff.Period.Number)));
        }

        #endregion


        #region Init


        /// <summary>
        /// Newest period first, e.g. periods numbered 1, 2, 3 are listed as 3, 2, 1.
        /// </summary>
        private void init()
        {
            Periods = _IntermissionService.Periods.OrderByDescending(x => x.Number).ToList();
        }
        
        /// <summary>
        /// Steps run in a fixed order: Periods must be loaded before the period lookup below, and
        /// the old event's handler is removed before the new event is assigned, so a previously
        /// shown event no longer drives this view model.
        /// </summary>
        internal void SetupVM(FaceOffEvent fo,bool edit)
        {
            init();
            registerCommands();
            subscribe();
            if (CurrentFaceOff != null)
            {
                CurrentFaceOff.PropertyChanged -= CurrentFaceOff_PropertyChanged;
            }
            CurrentFaceOff = fo;
            TeamBeforeChange = fo.Team;
            // An event without a zone takes the zone currently tracked by possession; either way,
            // the zone is replaced by a new object built from the matching available zone.
            Zone zoneToGet = CurrentFaceOff.Zone == null ? _PossessionService.GetCurrentZone() : CurrentFaceOff.Zone.Enum;
            CurrentFaceOff.Zone = _FaceOffService.AvailableZones.SingleOrDefault(x => x.Enum == zoneToGet ).Construct();

            // The period is swapped for the instance from Periods with the same number, so the
            // event's period is one of the listed items; without a period, the intermission
            // service's current period is used.
            if (CurrentFaceOff.Period == null)
            {   
                CurrentFaceOff.Period = Periods.SingleOrDefault(x => x.Number == _IntermissionService.CurrentPeriod.Number);
            }
            else
            {
                CurrentFaceOff.Period = Periods.SingleOrDefault(x => x.Number == CurrentFaceOff.Period.Number);
            }
            IsEditing = edit;
            // Editing keeps the stored time; adding in a period that already has face-offs uses
            // the clock's current time in the period; the first face-off of a period starts at 0.
            int timeToUse = 0; 
            if(edit) //on edit
            {
                timeToUse = CurrentFaceOff.GameTime.Value;
            }else if(_FaceOffService.PeriodHasFaceOffs(CurrentFaceOff.Period.Number)) //on add when face off event was registered
            {
                timeToUse = _GameTimeService.TimeInPeriod;
            }

            GameTime = timeToUse.ToRENTELIOGameTimeFormat(true);

            // Player views are built for the same period and time that the dialog shows.
            InitRegions(CurrentFaceOff.Period.Number, timeToUse);
            this.RaisePropertyChanged(() => InputIsValid);
            if (CurrentFaceOff !=null)
            {
                // Attached only after period and zone have been set above, so those assignments do
                // not trigger HandlePeriodChanged.
                CurrentFaceOff.PropertyChanged += CurrentFaceOff_PropertyChanged;
            }
        }

        #endregion


        /// <summary>
        /// Resolves two separate player selectors, home (true) and guest (false), for the given
        /// period and time, and registers their views in the container under the names that
        /// UpdateTeamSides navigates to.
        /// </summary>
        public void InitRegions(int periodno,int timeInPeriod)
        {
            SelectPlayerVM vmh = _Container.Resolve<SelectPlayerVM>();
            vmh.SetTeam(true, periodno, timeInPeriod);
            var spvh = new SelectPlayerView(vmh);
            _Container.RegisterInstance<object>("SelectHomePlayerView", spvh);



            SelectPlayerVM vmg = _Container.Resolve<SelectPlayerVM>();
            vmg.SetTeam(false, periodno, timeInPeriod);
            var spvg = new SelectPlayerView(vmg);
            _Container.RegisterInstance<object>("SelectGuestPlayerView", spvg);
        }
        #region Regions

        /// <summary>
        /// Views are copied to a list first, so removing them does not alter the collection being
        /// enumerated; a region name that is not registered is skipped.
        /// </summary>
        private void removeAllViewsFromRegion(string regionName)
        {
            if(_RegionManager.Regions.Any(x=>x.Name==regionName))
            {
                List<object> toDel = _RegionManager.Regions[regionName].Views.Select(x => x).ToList();
                foreach (var t in toDel)
                {
                    _RegionManager.Regions[regionName].Remove(t);
                }
            }

        }

        #endregion


        #region ViewModel Extensions

        /// <summary>
        /// False, so the region drops this view model when navigation moves away from it.
        /// </summary>
        public override bool KeepAlive { get { return false; } }
        
        /// <summary>
        /// Reads the face-off's period, so it must run after SetupVM has set a period.
        /// </summary>
        internal void UpdateTeamSides()
        {
            Side horside =  _TeamService.HomeTeamSide(CurrentFaceOff.Period.Number);

            //We need to request a void view to really get rid of the views
            _RegionManager.RequestNavigate(RegionNames.HomePlayersView, "EmptyView");
            _RegionManager.RequestNavigate(RegionNames.GuestPlayersView, "EmptyView");

            //unless we clean out the views new views will be added to the old ones
            removeAllViewsFromRegion(RegionNames.HomePlayersView);
            removeAllViewsFromRegion(RegionNames.GuestPlayersView);

            // With home on the left, each view goes to the region of the same name; otherwise the
            // two are swapped, so the HomePlayersView region always shows the left-side team.
            if (_TeamService.HomeTeamSide(CurrentFaceOff.Period.Number) == Side.Left)
            {
                _RegionManager.RequestNavigate(RegionNames.HomePlayersView, "SelectHomePlayerView");
                _RegionManager.RequestNavigate(RegionNames.GuestPlayersView, "SelectGuestPlayerView");
            }
            else
            {
                _RegionManager.RequestNavigate(RegionNames.HomePlayersView, "SelectGuestPlayerView");
                _RegionManager.RequestNavigate(RegionNames.GuestPlayersView, "SelectHomePlayerView");
            }

            this.RaisePropertyChanged(() => LeftTeam_Label);
            this.RaisePropertyChanged(() => HomeOnLeftSide);
            this.RaisePropertyChanged(() => RightTeam_Label);
            
            // Sides can change between periods, so the winning side is derived again from the
            // winning team for the current period.
            if (CurrentFaceOff.Team != null)
            {
                Winner = _TeamService.GetSide(CurrentFaceOff.Team.IsHome ? HomeGuest.Home : HomeGuest.Guest, CurrentFaceOff.Period.Number);
            }

        }

        #endregion


        #region Private Methods

        /// <summary>
        /// SelectedPlayerEvent is routed to HandleSelectedPlayer; the token is kept for
        /// unsubscribe.
        /// </summary>
        private void subscribe()
        {
            _selectPlayerToken = EventSubscriptionsService.Subscribe<SelectedPlayerEvent>(HandleSelectedPlayer);
        }

        /// <summary>
        /// Besides dropping the subscription, both player regions are navigated to the empty view.
        /// </summary>
        private void unsubscribe()
        {
            EventSubscriptionsService.Unsubscribe<SelectedPlayerEvent>(_selectPlayerToken);
            _RegionManager.RequestNavigate(RegionNames.HomePlayersView, "EmptyView");
            _RegionManager.RequestNavigate(RegionNames.GuestPlayersView, "EmptyView");
        }

        /// <summary>
        /// A selection is stored as the home or guest player according to the team in the event.
        /// </summary>
        private void HandleSelectedPlayer(SelectedPlayerEvent ev)
        {
            if (ev.Team.IsHome)
            {
                CurrentFaceOff.HomePlayer = ev.Player;
            }
            else
            {
                CurrentFaceOff.GuestPlayer = ev.Player;
            }
            this.RaisePropertyChanged(() => InputIsValid);
        }

        /// <summary>
        /// Records the team on the given side for this period as the winner; a non-null window is
        /// also handed to performOKCommand, while a null window only records the choice.
        /// </summary>
        private void SelectWinner(Window x, Side ts)
        {
            CurrentFaceOff.Team = _TeamService.GetTeam(ts, CurrentFaceOff.Period.Number);
            Winner= ts;
            this.RaisePropertyChanged(() => InputIsValid);

            if (x != null)
                performOKCommand(x);
        }

        #endregion



        #region GUI BINDINGS
        public string RegisterFaceOff_Label
        {
            get
            {
                return IsEditing ? Translator.Translate("Editing Face-Off") : Translator.Translate("Register Face-Off");
            }
        }

        public string LeftTeam_Label
        {
            get { return _TeamService.GetTeam(Side.Left, CurrentFaceOff.Period.Number).Name; }
        }

        public string RightTeam_Label
        {
            get { return _TeamService.GetTeam(Side.Right, CurrentFaceOff.Period.Number).Name; }
        }

        public string Time_Label
        {
            get { return Translator.Translate("Time"); }
        }

        public string Period_Label
        {
            get { return Translator.Translate("Period"); }
        }

        public string Save_Label
        {
            get { return Translator.Translate("Save"); }
        }

        public string HomePlayers_Label
        {
            get { return Translator.Translate("Players"); }
        }

        public string GuestPlayers_Label
        {
            get { return Translator.Translate("Players"); }
        }

        /// <summary>
        /// Key hints follow the team, not the side: K belongs to the home team and L to the guest,
        /// whichever side each is on.
        /// </summary>
        public string SelectLeftKey { get { return HomeOnLeftSide ? "(K)" : "(L)"; } }
        public string SelectRightKey { get { return HomeOnLeftSide ? "(L)" : "(K)"; } }

        public bool IsEditing
        {
            // Reports editing only when the face-off service uses possession, so without
            // possession the dialog title and the IsEditing flag passed to Save both treat the
            // event as new.
            get { return _IsEditing && _FaceOffService.UsePossession; }
            set
            {
                if (_IsEditing == value) return;
                _IsEditing = value;
                this.RaisePropertyChanged(()=>IsEditing);
            }
        }

        /// <summary>
        /// Valid when the time parses, lies between 0 and the period's ActualLength, a winner is
        /// set and a zone other than None is chosen. For example, a time that parses to 1250 in a
        /// period with ActualLength 1200 is invalid. A MessageException from the period lookup is
        /// handled and yields false.
        /// </summary>
        public bool InputIsValid
        {
            get
            {
                Nullable<int> num = GameTime.ParseRENTELIOGameTime();
                if (!num.HasValue) return false;
                else
                {
                    try
                    {
                        if (num.Value < 0 || num.Value > _IntermissionService.GetPeriodByNumber(CurrentFaceOff.Period.Number,true,true).ActualLength) return false;
                    }catch(MessageException ex)
                    {
                        this.HandleException(ex);
                        return false;
                    }
                    
                    return (CurrentFaceOff.Team != null &&  CurrentFaceOff.Zone.Enum!=Zone.None);
                }
                
            }
        }

        public bool HomeOnLeftSide
        {
            get { return _TeamService.GetSide(HomeGuest.Home,CurrentFaceOff.Period.Number)== Side.Left; }
        }

        /// <summary>
        /// Besides raising InputIsValid, a change here reaches Me_PropertyChanged, which announces
        /// the new time.
        /// </summary>
        public string GameTime
        {
            get { return _GameTime; }
            set
            {
                if (value == _GameTime) return;
                _GameTime = value;
                this.RaisePropertyChanged(() => GameTime);
                this.RaisePropertyChanged(() => InputIsValid);
            }
        }

        public List<Period> Periods
        {
            get { return _Periods; }
            set
            {
                if (_Periods == value) return;
                _Periods = value;
                this.RaisePropertyChanged(() => Periods);
            }
        }

        
       
        /// <summary>
        /// Only notifies; attaching and detaching the PropertyChanged handler is left to SetupVM.
        /// </summary>
        public FaceOffEvent CurrentFaceOff
        {
            get { return _CurrentFaceOff; }
            set
            {
                if (_CurrentFaceOff == value) return;
                _CurrentFaceOff = value;
                this.RaisePropertyChanged(() => CurrentFaceOff);
            }
        }

        public Nullable<Side> Winner
        {
            get { return _Winner; }
            set
            {
                if (_Winner == value) return;
                _Winner = value;
                this.RaisePropertyChanged(() => Winner);
            }
        }

        public Zone CurrentZone
        {
            get { return CurrentFaceOff.Zone.Enum; }
        }
        

        /// <summary>
        /// The team named is the winner's: the left team when Winner is Left, otherwise the right
        /// team. Zone.DZ and Zone.OZ are read from the left team's view, so a DZ face-off won by
        /// the left team gives its Defensive Zone, while the same face-off won by the right team
        /// gives the right team's Offensive Zone. Neutral names no team; any other zone gives null.
        /// </summary>
        private string GetSpecificZone()
        {
            StringBuilder theStr = new StringBuilder();
            string team = (Winner == Side.Left ? LeftTeam_Label : RightTeam_Label);
            switch(CurrentFaceOff.Zone.Enum)
            {
                case Zone.DZ:
                    return Winner == Side.Left ? string.Format("{0}:s Defensive Zone", team) : string.Format("{0}:s Offensive Zone", team);
                case Zone.OZ:
                    return Winner == Side.Left ? string.Format("{0}:s Offensive Zone", team) : string.Format("{0}:s Defensive Zone", team); 
                case Zone.Neutral:
                    return string.Format("Neutral Zone");
                default:
                    return null;
            }
        }
        #endregion




        



        #region IManageable Implementation

        

        /// <summary>
        /// All problems are collected before one MessageException carrying every message is thrown.
        /// The time check applies only to periods at or after the current one: a time beyond the
        /// clock's current time in the period is rejected. If the text does not parse, t is null,
        /// the comparison is false and no time message is added.
        /// </summary>
        protected override void ValidateSave()
        {
            List<Message> l = new List<Message>();
            if(CurrentFaceOff.Team == null)
            {
                l.Add(new Message(string.Format("Select Face-Off Winner")));
            }
            if(CurrentFaceOff.Zone.Enum == Zone.None)
            {
                      l.Add(new Message(string.Format("Select Face-Off Zone")));
            }
                       
            Nullable<int> t = GameTime.ParseRENTELIOGameTime();
            int max = _GameTimeService.TimeInPeriod;
            if (t > max && _CurrentFaceOff.Period.Number >= _IntermissionService.CurrentPeriod.Number)
            {
                l.Add(new Message(string.Format("Invalid Time")));
            }

            if (l.Count > 0)
            {
                throw new MessageException(l);
            }
        }
        
         
        /// <summary>
        /// The new possession team is taken from the winner before the save runs, so
        /// CurrentFaceOff.Team must already be set.
        /// </summary>
        protected override void performSave()
        {
            HomeGuest newcurrentteam = CurrentFaceOff.Team.IsHome ? HomeGuest.Home : HomeGuest.Guest;
            base.Call(() =>
            {
                if (CurrentFaceOff.Period == null) throw new MessageException("You must select a period");
                // Parsed again from the text, so the stored time matches what the dialog shows;
                // the event is saved with the editing flag from IsEditing.
                CurrentFaceOff.GameTime =GameTime.ParseRENTELIOGameTime().Value;
                CurrentFaceOff.SpecificZone = GetSpecificZone();
                EventBase result = _FaceOffService.Save(CurrentFaceOff, IsEditing);
                // Without possession tracking, the list change that Save left to this caller is
                // raised, a zone change is published, and the possession updates below are
                // skipped.
                if (!_FaceOffService.UsePossession)
                {
                    // ClearList is set when the face-off has a nonzero Id.
                    _EventAggregator.GetEvent<EventsListChangedEvent>().Publish(new EventsListChangedEvent() { ClearList = CurrentFaceOff.Id != 0 });
                    _EventAggregator.GetEvent<ZoneChangedEvent>().Publish(new ZoneChangedEvent() { NewZone = CurrentFaceOff.Zone.Enum });
                    return true;
                }
                // New face-off with possession: the team change is always recorded, and its last
                // argument tells the possession service whether the zone stays the same. For
                // example, a tracked Neutral zone and a face-off in OZ give differentZone true, so
                // the team is set with false and then the zone is set to OZ at the face-off's
                // time.
                if (!IsEditing)
                {
                    Zone curZone = _PossessionService.GetCurrentZone();
                    bool differentZone = curZone != CurrentFaceOff.Zone.Enum;

                    _PossessionService.SetCurrentTeam(newcurrentteam, CurrentFaceOff.Period, CurrentFaceOff.GameTime, !differentZone);

                    if (differentZone)
                    {
                        _PossessionService.SetCurrentZone(CurrentFaceOff.Zone.Enum, CurrentFaceOff.GameTime);
                    }
                }
                else
                {
                    // In edit mode the possession events are looked up in the period of the
                    // face-off being edited. The team-change event matched is
                    // the one created at or after this face-off, with the same game time and the
                    // old winning team. It is moved to the new winner, so possession stays
                    // consistent with the edited result.
                    IList<PossTeamChanged> pthlist = _FaceOffService.GetEventsByType<PossTeamChanged>(RENTELIO.Base.Enums.GameEnums.EventTypeFO.TeamChange, CurrentFaceOff.Period.Number);
                    IList<PossZoneChanged> pzhlist = _FaceOffService.GetEventsByType<PossZoneChanged>(RENTELIO.Base.Enums.GameEnums.EventTypeFO.ZoneChange, CurrentFaceOff.Period.Number);
                    // At most one event may match each search, since SingleOrDefault throws when
                    // there are more.
                    PossZoneChanged pzhindex = pzhlist.SingleOrDefault(x => x.GameTime == CurrentFaceOff.GameTime && x.CreatedAt >= CurrentFaceOff.CreatedAt);
                    PossTeamChanged pthindex = pthlist.SingleOrDefault(x => x.Team.Id == TeamBeforeChange.Id && x.GameTime == CurrentFaceOff.GameTime && x.CreatedAt >= CurrentFaceOff.CreatedAt);
                    bool noZoneChangeForThis = (pzhindex == null);
                    if (pthindex != null)
                    {
                        // The matching event is loaded again by Id, changed, and saved as a new
                        // entry.
                        EventBase med = _FaceOffService.Get(pthindex.Id);
                        med.Team = CurrentFaceOff.Team;
                        _FaceOffService.Save(med, false);
                    }
                    if (pzhindex != null)
                    {
                        PossZoneChanged med = _FaceOffService.Get(pzhindex.Id) as PossZoneChanged;
                        med.Zone = CurrentFaceOff.Zone;
                        _FaceOffService.Save(med, false);
                    }
                }
                return true;
            }, x =>
            {
                // The completion callback drops the player subscription and empties both player
                // regions.
                unsubscribe();
            });
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Only changes to the event's period are handled, e.g. picking another period in the
        /// dialog.
        /// </summary>
        private void CurrentFaceOff_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (CurrentFaceOff == null)
                return;
            if (e.PropertyName == PropertySupport.ExtractPropertyName(() => CurrentFaceOff.Period))
            {
                HandlePeriodChanged();
            }
        }

        /// <summary>
        /// Reacts only to the time text; other property changes are ignored here.
        /// </summary>
        protected override void Me_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == PropertySupport.ExtractPropertyName(() => GameTime))
            {
                HandleGameTimeChanged();
            }
        }



        private void HandleGameTimeChanged()
        {
            updatePlayersInGame();
        }
        /// <summary>
        /// Builds a FaceOffTimeChangedEvent from the parsed time and the period number and fires
        /// it; when either is missing, the body returns null and nothing is fired.
        /// </summary>
        private void updatePlayersInGame()
        {
            Call<FaceOffTimeChangedEvent>(() =>
            {
                Nullable<int> gameTime = GameTime.ParseRENTELIOGameTime();
                Nullable<int> per = CurrentFaceOff.Period == null ? default(Nullable<int>) : CurrentFaceOff.Period.Number;

                if (per == null || gameTime == null) return null;

                return new FaceOffTimeChangedEvent() { TimeInPeriod = gameTime.Value, PeriodNo = per.Value };

            }, res =>
            {
                if(res!=null)
                    _EventAggregator.FireEvent(res);
            });
        }

        /// <summary>
        /// A new period can change sides, the allowed time range and who is on the ice, so it
        /// updates the views, validity and the announced time in turn.
        /// </summary>
        private void HandlePeriodChanged()
        {
            UpdateTeamSides();
            this.RaisePropertyChanged(() => InputIsValid);
            updatePlayersInGame();
        }


        



        #endregion
    }
}
