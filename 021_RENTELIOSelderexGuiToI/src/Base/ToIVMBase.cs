/*
 * Tracks player shifts on the ice for one team. Each change is recorded as a shift, a position
 * switch or a shift-out through the shift service, and when a change breaks the allowed on-ice
 * count or leaves unclear who is replaced, a popup asks the user to pick players before the shift
 * is saved. Unity calls SetToIServices during build-up; it resolves the services, picks the home
 * or guest player services and creates the popup commands, so the members that use these must not
 * run before it. The public Shift* methods store an optional completion action and build a shift
 * inside Call, which is then either saved or handed to a popup. The user's pick returns through
 * the Select*Command handlers, which edit CurrentShift, save it, run the completion action and
 * reset state through performCancel, while event subscriptions made with Subscribe are tracked per
 * event and dropped when the view is navigated away from.
 */
using Prism.Commands;
using Prism.Events;
using Prism.Regions;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using RENTELIO.Base.Enums;
using RENTELIO.Base.Extensions;
using RENTELIO.Selderex.Client.Common.CommonTypes;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Client.Common.Contracts.GameInformation;
using RENTELIO.Selderex.Client.Infrastructure.Contracts.Logging;
using RENTELIO.Selderex.Client.ToI;
using RENTELIO.Selderex.Client.ToI.Contracts.DuringGame;
using RENTELIO.Selderex.Client.ToI.Types.Events;
using RENTELIO.Selderex.Client.ToI.Types.Player;
using RENTELIO.Selderex.Gui.Infrastructure.Base;
using RENTELIO.Selderex.Gui.Infrastructure.Extensions;
using RENTELIO.Selderex.Gui.ToI.Constants;
using RENTELIO.Selderex.Gui.ToI.Player.Views;
using RENTELIO.Selderex.Gui.ToI.Utility;
using Unity;
using Unity.Resolution;
using static RENTELIO.Base.Enums.PlayerEnums;
using EventBase = Prism.Events.EventBase;
using Position = RENTELIO.Base.Enums.PlayerEnums.Position;
using NavigationParameters = RENTELIO.Selderex.Gui.ToI.Constants.NavigationParameters;

namespace RENTELIO.Selderex.Gui.ToI.Base
{
    /// <summary>
    /// Derived view models must implement the navigation target checks; OnNavigatedFrom is virtual,
    /// and an override that skips the base call leaves the tracked event subscriptions registered.
    /// </summary>
    public abstract class ToIVMBase : ViewModelBase, INavigationAware
    {
        /// <summary>
        ///     Dependency injected property (UnityInjectionMethod) which services TrackOnIce VM's needs
        /// </summary>
        public IShiftService ShiftService { get; private set; }

        /// <summary>
        /// Resolved in PerformInit rather than with the other services, as the home or guest
        /// implementation depending on TimeOnIceService.IsHomeClient; it answers every
        /// who-is-on-ice query in this class.
        /// </summary>
        public IPlayerInfoService PlayerInfoService { get; private set; }
        /// <summary>
        ///     Dependency injected property (UnityInjectionMethod) which services TrackOnIce VM's needs
        /// </summary>
        public ITimeOnIceService TimeOnIceService { get; private set; }

        /// <summary>
        ///     Dependency injected property (UnityInjectionMethod) which services TrackOnIce VM's needs
        /// </summary>
        public IRegionManager RegionManager { get; private set; }

        /// <summary>
        ///     Dependency injected property (UnityInjectionMethod) which services TrackOnIce VM's needs
        /// </summary>
        public IEventAggregator EventAggregator { get; private set; }

        /// <summary>
        ///     Dependency injected property (UnityInjectionMethod) which services TrackOnIce VM's needs
        /// </summary>
        public IGameTimeService GameTimeService { get; private set; }

        /// <summary>
        ///     Dependency injected property (UnityInjectionMethod) which services TrackOnIce VM's needs
        /// </summary>
        public IUnityContainer Container { get; private set; }

        /// <summary>
        ///     Dependency injected property (UnityInjectionMethod) which services TrackOnIce VM's needs
        /// </summary>
        public IIntermissionService IntermissonService { get; set; }

        /// <summary>
        ///     Dependency injected property (UnityInjectionMethod) which services TrackOnIce VM's needs
        /// </summary>
        public IPlayerSelectorService PlayerSelectorService { get; private set; }

        /// <summary>
        /// Used only to log the context of a failed position lookup in internalShiftPlayers before
        /// the exception is thrown again.
        /// </summary>
        public ILogService _LogService { get; private set; }

        /// <summary>
        /// Unity runs this after construction and passes its container; all services, the player
        /// services and the popup commands are set here, so members reading them before injection
        /// meet null references.
        /// </summary>
        [InjectionMethod]
        public void SetToIServices(IUnityContainer c)
        {
            Container = c;
            ShiftService = Container.Resolve<IShiftService>();
            TimeOnIceService = Container.Resolve<ITimeOnIceService>();
            RegionManager = Container.Resolve<IRegionManager>();
            EventAggregator = Container.Resolve<IEventAggregator>();
            GameTimeService = Container.Resolve<IGameTimeService>();
            IntermissonService = Container.Resolve<IIntermissionService>();
            _LogService = Container.Resolve<ILogService>();

            // The selector that lists selectable players is resolved as the home or guest
            // implementation to match the client side; the same test picks the player-info service
            // in PerformInit.
            if (TimeOnIceService.IsHomeClient)
            {
                PlayerSelectorService = Container.Resolve<IPlayerSelectorServiceHome>();
            }
            else
            {
                PlayerSelectorService = Container.Resolve<IPlayerSelectorServiceGuest>();              
            }
            // PerformInit reads TimeOnIceService and Container, so it must follow the resolves
            // above; subscribeBaseCommands comes last and creates the commands that performCancel
            // later refreshes.
            PerformInit();
            subscribeBaseCommands();

        }

        /// <summary>
        /// Computed on every read from the current period and game time, never cached; setPlayerIn
        /// and HasPowerPlay raise its change notification so bindings read it again.
        /// </summary>
        public bool IsInPPMode 
        {
            get { return TimeOnIceService.HasPowerplay(this.CurrentPeriod, this.CurrentTime); } 
        }


        private void PerformInit()
        {
            if (TimeOnIceService.IsHomeClient)
                PlayerInfoService = Container.Resolve<IPlayerInfoServiceHome>();
            else
                PlayerInfoService = Container.Resolve<IPlayerInfoServiceGuest>();
        }
        /// <summary>
        ///     Custom subscribe(with filter and thread option)
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="ac"></param>
        /// <param name="tp"></param>
        /// <param name="filter"></param>
        public void Subscribe<T>(Action<T> ac, ThreadOption? tp=null, Predicate<T> filter=null) where T : PubSubEvent<T>, new()
        {
            // Captured on the subscribing thread so that a handler failing on a publisher thread
            // still has its exception handled on this dispatcher.
            var uidisp = Dispatcher.CurrentDispatcher;

            // With no option given the handler runs on the thread that publishes, and a missing
            // filter becomes one that accepts every payload.
            var to = tp.HasValue ? tp.Value : ThreadOption.PublisherThread;
            filter = filter ?? (x => { return true; });

            // Created on first use, so the map stays null for a view model that never subscribes;
            // UnSubscribeAllEvents checks for that.
            if (this.Subscriptions == null)
            {
                this.Subscriptions = new Dictionary<EventBase, SubscriptionToken>();
            }

            SubscriptionToken sub = null;
            // The aggregator hands out one event instance per type, and that instance keys the
            // map, so a second Subscribe for the same T before UnSubscribeAllEvents makes Add
            // throw.
            var bas = EventAggregator.GetEvent<T>();
            // The aggregator keeps the wrapper alive (keepref), as nothing else holds it;
            // UnSubscribeAllEvents drops it on navigating away.
            sub = EventSubscriptionsService.Subscribe(new Action<T>((x) =>
            {
                // Exceptions from the handler do not reach the publisher; they are posted to the
                // captured dispatcher at Input priority and handled there later.
                try
                {
                    ac(x);
                }
                catch (Exception ex)
                {
                    uidisp.BeginInvoke(DispatcherPriority.Input, new ThreadStart(() => this.HandleException(ex)));
                }
            }), to, filter, true);
            this.Subscriptions.Add(bas, sub);
        }

        /// <summary>
        /// Each stored token is unsubscribed from the event it came from, then the map is emptied
        /// so the same events can be subscribed again.
        /// </summary>
        public void UnSubscribeAllEvents()
        {
            if (this.Subscriptions == null)
                return;
            foreach (var keyPair in Subscriptions)
            {
                keyPair.Key.Unsubscribe(keyPair.Value);

            }
            this.Subscriptions.Clear();
       }

        /// <summary>
        /// The work passed to Call only returns true; the popup for picking the player going in
        /// opens in Call's result step, and the pick is added to ev through setPlayerIn.
        /// </summary>
        public void ShiftSinglePlayerIn(Shift ev, Action completeA = null)
        {
            CompleteAction = completeA;
            this.Call(() => { return true; }, res =>
            {
                SelectSinglePlayerIn(ev);
            });
        }


        /// <summary>
        /// No position is passed on, so the on-ice lookup in internalShiftPlayer uses the player's
        /// PositionInGame.
        /// </summary>
        public void ShiftPlayer(SelectedPlayer plrin, Action completeA = null, bool checkPP=false)
        {
            CompleteAction = completeA;
            internalShiftPlayer(plrin, null, checkPP);
        }

        /// <summary>
        /// When the target equals the goalie's PositionInGame he is shifted like any player;
        /// otherwise internalShiftGoalie relabels his entry in his latest shift and records a
        /// separate shift at the new position.
        /// </summary>
        public void ShiftGoalie(SelectedPlayer goaliein, Position pos, Action completeA = null)
        {
            CompleteAction = completeA;
            if (pos == goaliein.PositionInGame)
                internalShiftPlayer(goaliein, pos);
            else
                internalShiftGoalie(goaliein, pos);
        }
        /// <summary>
        /// checkInPos lets internalShiftPlayer open the position-out popup when
        /// NeedToSelectPositionOut finds the replaced player unclear.
        /// </summary>
        public void ShiftPlayer(SelectedPlayer plrin, PlayerEnums.Position pos, Action completeA = null, bool checkPP = false, bool checkInPos=false)
        {
            CompleteAction = completeA;
            internalShiftPlayer(plrin, pos, checkPP, checkInPos);
        }

        /// <summary>
        /// Records a shift at a given time: both players given means a swap at the outgoing
        /// player's spot, only plrout a plain shift-out, only plrin a shift-in, so the two may not
        /// both be null. Nothing is saved when time is null, and the completion step runs
        /// CompleteAction and performCancel either way.
        /// </summary>
        public void ShiftPlayer(SelectedPlayer plrin, ToIPlayer plrout, int? time, Position? pos=null, Action completeA = null)
        {
            CompleteAction = completeA;
            this.Call(() =>
            {
                var ev = this.ShiftService.ConstructShift();
                var isModified = false;
                if (plrin != null && plrout != null)
                {
                    // The incoming player takes the outgoing player's current position, not his
                    // own, and is recorded as replacing that jersey.
                    ev.PlayersIn.AddIn(plrin, plrout.OnIceInfo.CurrentPosition, plrout.Jersey);
                    ev.PlayersOut.AddOut(plrout);
                }
                else if (plrout != null)
                {
                    ev.PlayersOut.AddOut(plrout);
                }
                else
                {
                    // With no outgoing player the shift-in may join the latest shift at his
                    // position. Example: that shift in the same period at 300 and his own latest
                    // shift at 200 gives 200 < 300, so he is added to the 300 shift; had his own
                    // shift been at 400, a new shift is built.
                    var prevev = this.ShiftService.GetLatestShift(plrin.PositionInGame, false);
                    var prevevnum = this.ShiftService.GetLatestShift(plrin.JerseyNumber, false);
                    if (prevev != null && prevev.Period == ev.Period && 
                        (prevevnum == null || prevevnum.TimeInPeriod < prevev.TimeInPeriod))
                    {
                        ev = prevev;
                        isModified = true;
                    }

                    ev.PlayersIn.AddIn(plrin, (pos == null ? plrin.PositionInGame: pos.Value));
                }
                // A merged shift keeps its own time, so time only sets the time of a newly built
                // shift before the save.
                if (time != null)
                {
                    if (!isModified)
                    {
                        ev.TimeInPeriod = time;
                    }                    
                    this.ShiftService.Save(ev, addecho: true);
                }                
                return true;
            }, (ev) =>
            {
                if (CompleteAction != null)
                {
                    CompleteAction();

                }
                performCancel();
            });
        }

        public void ShiftPlayers(List<SelectedPlayer> plrs, Action completeA = null)
        {
            CompleteAction = completeA;
            // Each player keeps his PositionInGame as the target; ToDictionary throws if the same
            // player appears twice.
            internalShiftPlayers(plrs.ToDictionary(k => k, v => v.PositionInGame));
        }

        public void ShiftPlayers(List<GroupPlayer> plrs, Action completeA = null)
        {
            CompleteAction = completeA;
            // A member added by hand is not among the file's players, so the group holds only his
            // jersey; his player is the one the selector keeps.
            internalShiftPlayers(plrs.ToDictionary(k => k.Player ?? PlayerSelectorService.GetAllPlayers().Single(x => x.JerseyNumber == k.Jersey), v => v.Position.Value), true);
        }

        /// <summary>
        /// The goalie's entry in the latest shift at his PositionInGame is relabelled with the new
        /// position, whoever is on ice there goes out in a new shift, and both shifts are saved in
        /// one call. That latest shift must hold an entry at his PositionInGame, and at most one
        /// player may be on ice at the target, or the SingleOrDefault calls fail.
        /// </summary>
        private void internalShiftGoalie(SelectedPlayer goalie, Position position)
        {
            this.Call(() =>
            {
                var prevshift = this.ShiftService.GetLatestShift(goalie.PositionInGame, true);
                var ev = this.ShiftService.ConstructShift();
                var plrout = PlayerInfoService.GetPlayersOnIce(ev.Period, ev.TimeInPeriod).SingleOrDefault(x => x.OnIceInfo.CurrentPosition == position);
                if (plrout != null)
                {
                    ev.PlayersOut.AddOut(plrout);                    
                }

                prevshift.PlayersIn.SingleOrDefault(x => x.Position == goalie.PositionInGame).Position = position;
                // The goalie is added with no position of his own, recorded as replacing the
                // removed player's jersey when one was found.
                ev.PlayersIn.AddIn(goalie, null, plrout?.Jersey);

                ShiftService.Save(new[] { prevshift, ev }, addecho: true);

                return true;
            }, res =>
            {
                if (CompleteAction != null)
                {
                    CompleteAction();

                }
                performCancel();
            });
        }

        /// <summary>
        /// Players already on ice are moved by position switches, the rest go in at their target
        /// positions replacing whoever holds them, and the shift is saved or passed to a popup. The
        /// work returns that popup step as an Action, or null when done; useDicValue picks the
        /// dictionary value over PositionInGame as a switch target.
        /// </summary>
        private void internalShiftPlayers(Dictionary<SelectedPlayer, Position> plrs, bool useDicValue = false)
        {
            // Captured before Call runs so a logged failure in the work below shows which caller
            // started the shift.
            var stackTrace = Environment.StackTrace;
            this.Call<Action>(() =>
            {
                var ev = this.ShiftService.ConstructShift();
                var plrsonice = this.PlayerInfoService.GetPlayersOnIce(ev.Period, ev.TimeInPeriod);

                //do change positions
                plrs.Where(x => plrsonice.Any(po => po.Player.JerseyNumber == x.Key.JerseyNumber && x.Value!=po.OnIceInfo.CurrentPosition)).ToList().ForEach(x =>
                   {
                       // Only players on ice whose current position differs from their target get
                       // a switch between the two positions, saved at once without echo, before
                       // any outgoing players are worked out.
                       var switchpos = new PositionSwitch();
                       switchpos.Period = this.CurrentPeriod;
                       switchpos.TimeInPeriod = ev.TimeInPeriod;
                       switchpos.Position1 = plrsonice.Single(po => po.Jersey==x.Key.JerseyNumber).OnIceInfo.CurrentPosition.Value;
                       switchpos.Position2 = !useDicValue ? x.Key.PositionInGame : x.Value;
                       this.ShiftService.Save(switchpos, addecho: false);
                   });
                //remove from plrlist who are already in
                plrsonice = this.PlayerInfoService.GetPlayersOnIce(ev.Period, ev.TimeInPeriod).ToList();
                // The on-ice list was read again after the switches since they changed positions;
                // only players still off the ice are shifted in below.
                var selplrs = plrs.Where(x => !plrsonice.Any(poi => poi.Player.JerseyNumber == x.Key.JerseyNumber)).Select(x => x.Key).ToList();
                foreach (var plr in selplrs)
                {
                    ToIPlayer plrout = null;
                    Position playerPos;
                    try
                    {
                        // Each jersey should appear once among plrs; if two entries share it,
                        // SingleOrDefault throws, and the handler logs the message, the caller's
                        // stack, useDicValue and all requested jerseys before throwing again.
                        playerPos = plrs.SingleOrDefault(x => x.Key.JerseyNumber == plr.JerseyNumber).Value;
                    }
                    catch (InvalidOperationException ex)
                    {
                        var sb = new StringBuilder();
                        sb.AppendLine(ex.Message);
                        sb.AppendLine("From " + stackTrace);
                        sb.AppendLine(string.Format("UseDicValue {0}", useDicValue));
                        sb.AppendLine(string.Format("JerseyNumber: {0}", plr.JerseyNumber));
                        sb.AppendLine(string.Format("OnIceInfo.CurrentPositions: {0} {1}",
                            plrs.Count,
                            plrs.Select(y => y.Key.JerseyNumber).ToList().ToCommaSeparatedString()));
                        _LogService.Log(string.Format("internalShiftPlayers: {0}", sb));
                        throw ex;
                    }
                    try
                    {
                        // SingleOrDefault throws when more than one player on ice holds the target
                        // position; that case is resolved before one player is taken out.
                        plrout = plrsonice.SingleOrDefault(x => x.OnIceInfo.CurrentPosition == playerPos);
                    }
                    catch (InvalidOperationException)
                    {                        
                        //we have two on ice with same position, first in list  
                        var tooutrem = plrsonice.Where(x => x.OnIceInfo.CurrentPosition == playerPos).ToList();
                        // All but one of the players sharing the position go out, and the one kept
                        // has the least CurrentTimeOnIce. Example: three with 40, 90 and 15 give
                        // itr 2 and the order 90, 40, 15, so the players with 90 and 40 are
                        // shifted out.
                        int itr = tooutrem.Count-1;
                        var toShiftOut = tooutrem.OrderByDescending(x => x.OnIceInfo.CurrentTimeOnIce).Take(itr).ToList();
                        toShiftOut.ForEach(x => ev.PlayersOut.AddOut(x));
                        // That shift-out is saved by itself, then PlayersOut is emptied so the
                        // same shift object carries only the real change, and the removed players
                        // are dropped from the local list so the lookup below finds the one left.
                        ShiftService.Save(ev, addecho: true);
                        ev.PlayersOut = new List<ShiftPlayer>();
                        plrsonice.RemoveAll(x => toShiftOut.Any(to => to.Player.Id == x.Player.Id));
                        plrout = plrsonice.SingleOrDefault(x => x.OnIceInfo.CurrentPosition == playerPos);
                    }
                    // The player found at the target, if any, goes out, and the incoming one takes
                    // that position as replacing his jersey.
                    ev.PlayersOut.AddOut(plrout);
                    ev.PlayersIn.AddIn(plr, playerPos, plrout?.Jersey);
                }
                //so we can execute one more goalie in return null
                if (ev.PlayersIn.Count < 1 && ev.PlayersOut.Count < 1)
                    return null;

                // More players going in than allowed (counted with false, unlike MustShiftOut)
                // opens the popup to drop some; otherwise too many on ice after the change opens
                // the popup to choose who leaves; only when neither holds is the shift saved here.
                if (ShiftService.AllowedPlayerCount(false, ev.Period, ev.TimeInPeriod.GetValueOrDefault()) < ev.PlayersIn.Count)
                {
                    return () => { this.EditPlayersIn(ev); };
                }
                else if (this.MustShiftOut(ev))
                {
                    return () => { SelectPlayersOut(ev); };
                }
                ShiftService.Save(ev, addecho: true);
                return null;

            }, ac =>
            {
                // A returned popup step runs in place of CompleteAction, which runs only when
                // nothing was returned; performCancel always runs last.
                if(ac!=null)
                {
                    ac();
                }
                else if (CompleteAction != null)
                {
                    CompleteAction();
                }
                performCancel();
            });
        }

        /// <summary>
        /// The player goes in at pos, or at his PositionInGame when pos is null, replacing whoever
        /// holds it, with period and time taken from the current game state. The work returns a
        /// popup step when the change needs a user choice, otherwise it saves and returns null.
        /// </summary>
        private void internalShiftPlayer(SelectedPlayer plrin, Position? pos, bool checkPP=false, bool checkInPos=false)
        {
            string st = Environment.StackTrace;
            this.Call<Action>(() =>
            {
                var ev = this.ShiftService.ConstructShift();
                ev.Period = this.CurrentPeriod;
                ev.TimeInPeriod = this.CurrentTime;

                //get those players on ice
                var plrsonice = this.PlayerInfoService.GetPlayersOnIce(ev.Period, ev.TimeInPeriod).ToList();
                //check if we get current player to position is free
                ToIPlayer plrout =null;
                // The lookup falls back to PositionInGame, but AddIn below receives pos itself,
                // which may be null.
                var posToGet = pos ?? plrin.PositionInGame;
                try
                {
                    plrout = plrsonice.SingleOrDefault(x => x.OnIceInfo.CurrentPosition == posToGet);
                }
                catch (InvalidOperationException)
                {
                    //we have two on ice with same position, first in list                    
                    var tooutrem = plrsonice.Where(x => x.OnIceInfo.CurrentPosition == posToGet).ToList();
                    // As in internalShiftPlayers, the player with the least CurrentTimeOnIce at
                    // the position stays and the others leave in a shift saved on its own.
                    int itr = tooutrem.Count - 1;
                    var toShiftOut = tooutrem.OrderByDescending(x => x.OnIceInfo.CurrentTimeOnIce).Take(itr).ToList();
                    toShiftOut.ForEach(x => ev.PlayersOut.AddOut(x));
                    ShiftService.Save(ev, addecho: true);

                    ev.PlayersOut = new List<ShiftPlayer>();
                    plrsonice.RemoveAll(x => toShiftOut.Any(to => to.Player.Id == x.Player.Id));
                    plrout = plrsonice.SingleOrDefault(x => x.OnIceInfo.CurrentPosition == posToGet);
                }

                ev.PlayersOut.AddOut(plrout);
                ev.PlayersIn.AddIn(plrin, pos, plrout?.Jersey);

                // An excess of one opens the single-player popup and more opens the multi-select
                // one; with no excess and checkInPos set, NeedToSelectPositionOut decides whether
                // the user must say who leaves.
                if (MustShiftOut(ev))
                {
                    if (GetPlayersToShiftOut(ev) < 2)
                    {
                        return () => { SelectSinglePlayerOut(ev); };

                    }
                    else
                    {
                        return () => { SelectPlayersOut(ev); };
                    }
                }
                else if (checkInPos && NeedToSelectPositionOut(ev))
                {
                    return () => { SelectPositionOut(ev, true); };
                }
                ShiftService.Save(ev, addecho: true);
                return null;
            }, ev =>
            {
                if (ev != null)
                {
                    ev();
                }
                else if (CompleteAction != null)
                {
                    CompleteAction();

                }
                performCancel();
            });
        }

        /// <summary>
        /// On-ice count plus net incoming minus allowed, with allowed taken one time unit after the
        /// shift, or at 0 with no time. Example: 6 allowed, 6 on ice, one in and none out gives 6 +
        /// 1 − 6 = 1.
        /// </summary>
        private int GetPlayersToShiftOut(Shift ev)
        {
            var tobeonice = (ev.PlayersIn.Count - ev.PlayersOut.Count);
            var allowed = ShiftService.AllowedPlayerCount(true, ev.Period, ev.TimeInPeriod.HasValue ? ev.TimeInPeriod.Value + 1 : 0);
            var onice = ShiftService.GetOnIceCount(playertype: null, isSkatingAffecting: true, period: ev.Period, timeinperiod: ev.TimeInPeriod);
            int playersout = ((onice + tobeonice)) - allowed;
            return playersout;
        }

        /// <summary>
        /// True when that same excess is positive, so GetPlayersToShiftOut is at least 1 whenever
        /// this returns true.
        /// </summary>
        protected bool MustShiftOut(Shift ev)
        {
            var tobeonice = (ev.PlayersIn.Count - ev.PlayersOut.Count);
            var allowed = ShiftService.AllowedPlayerCount(true, ev.Period, ev.TimeInPeriod.HasValue ? ev.TimeInPeriod.Value + 1 : 0);
            var onice = ShiftService.GetOnIceCount(playertype: null, isSkatingAffecting: true, period: ev.Period, timeinperiod: ev.TimeInPeriod);
            return allowed < (onice + tobeonice);
        }

        /// <summary>
        /// Needs at least one incoming player and returns false with no outgoing one. Two or more
        /// on ice sharing the outgoing player's natural position gives true; otherwise an incoming
        /// player at his natural position gives false, and one placed elsewhere gives true only if
        /// someone on ice holds his natural position while out of his own. The Single lookups throw
        /// if a jersey is missing or repeated.
        /// </summary>
        private bool NeedToSelectPositionOut(Shift ev)
        {
            var pin = ev.PlayersIn.First();
            var pout = ev.PlayersOut.FirstOrDefault();
            if (pout == null)
                return false;
            var plrout = PlayerSelectorService.GetAllPlayers(EnabledSelectPlayers.All).Single(x => x.JerseyNumber == pout.JerseyNo);
            var plrsonice = PlayerInfoService.GetPlayersOnIce(ev.Period, ev.TimeInPeriod);
            if (plrsonice.Count(x => x.Player.PositionInGame == plrout.PositionInGame) > 1)
                return true;
            var plrin = PlayerSelectorService.GetAllPlayers(EnabledSelectPlayers.All).Single(x => x.JerseyNumber == pin.JerseyNo);

            if (pin.Position == plrin.PositionInGame)
                return false;
            //player playing in other position
            if (plrsonice.SingleOrDefault(x => x.OnIceInfo.CurrentPosition == plrin.PositionInGame && x.Player.PositionInGame != x.OnIceInfo.CurrentPosition) != null)
                return true;
            return false;
        }

        /// <summary>
        /// Only a game-state-affecting penalty can force a shift-out, when the on-ice count exceeds
        /// the allowed count; any other out-of-game event returns false.
        /// </summary>
        protected bool MustShiftOut(OutOfGame ev)
        {
            if (ev.OutOfGameType == GameEnums.OutOfGameType.Penalty)
            {
                if (ev.IsGSAffecting)
                {
                    // For a game-state-affecting penalty, both counts are taken one time unit after
                    // the event, and a missing time is passed as null to the on-ice count.
                    var allowed = this.ShiftService.AllowedPlayerCount(false, ev.Period, ev.TimeInPeriod.HasValue ? ev.TimeInPeriod.Value + 1 : 0);
                    var skatersonice = this.ShiftService.GetOnIceCount(playertype: null, isSkatingAffecting: false, period: ev.Period, timeinperiod: ev.TimeInPeriod.HasValue ? ev.TimeInPeriod.Value + 1 : (int?)null);
                    return allowed < skatersonice;
                }
            }
            return false;
        }

        /// <summary>
        /// With more than one player in, the answer is false without asking the service; otherwise
        /// IsInPPMode is re-announced and the service is asked at the shift's time, 0 when none.
        /// </summary>
        private bool HasPowerPlay(Shift ev)
        {
            if (ev.PlayersIn!=null && ev.PlayersIn.Count > 1)
                return false;
            
            RaisePropertyChanged(() => IsInPPMode);
            return (TimeOnIceService.HasPowerplay(ev.Period, ev.TimeInPeriod.GetValueOrDefault()));
        }


        /// <summary>
        /// Same single-player guard; true when the service reports only skaters on ice at the
        /// shift's time, 0 when none.
        /// </summary>
        private bool HasPulledGoalie(Shift ev)
        {
            if (ev.PlayersIn!=null && ev.PlayersIn.Count > 1) 
                return false;
            return TimeOnIceService.HasOnlySkatersOnIce(ev.Period, ev.TimeInPeriod.GetValueOrDefault());
        }

        /// <summary>
        /// All positions minus those held by players marked on ice, and Except also drops
        /// duplicates; a player marked on ice must have a current position, since its Value is
        /// read.
        /// </summary>
        public List<Position> GetEmptyPositions(int period, int? timeinperiod)
        {
            var setlist = PlayerInfoService.GetPlayersOnIce(period, timeinperiod).Where(x => x.IsOnIce).Select(x => x.OnIceInfo.CurrentPosition.Value).ToList();
            var list = (ShiftService.GetAllPositions()).Except(setlist).ToList();
            return list;
        }

        /// <summary>
        /// Uses the current period and time and records whether the game clock runs now;
        /// CreateNewShiftAt takes all three from the caller.
        /// </summary>
        protected Shift CreateNewShift()
        {
            return CreateNew(this.CurrentPeriod, this.CurrentTime, GameTimeService.IsRunning);
        }

        protected Shift CreateNewShiftAt(int period, int? timeinperiod, bool clockisrunning)
        {
            return CreateNew(period, timeinperiod, clockisrunning);
        }

        private Shift CreateNew(int period, int? timeinperiod, bool running)
        {
            var s = this.ShiftService.ConstructShift();
            s.ClockRunning = running;
            s.TimeInPeriod = timeinperiod;
            s.Period = period;
            return s;
        }
        /// <summary>
        /// Bound into the shared composite commands only while a popup is open; performCancel
        /// unregisters them all.
        /// </summary>
        protected DelegateCommand CancelCommand { get; set; }
        protected DelegateCommand<SelectedPlayer> SelectPlayerCommand { get; set; }
        protected DelegateCommand<List<int>> SelectPlayersCommand { get; set; }
        protected DelegateCommand<SelectedPlayer> SelectPositionOutCommand { get; set; }

        /// <summary>
        /// Hook for derived view models, called by performCancel after the popup state is reset and
        /// before CanExecute is refreshed.
        /// </summary>
        protected virtual void CancelAction()
        {
        }

        /// <summary>
        /// The three selection commands can execute only while CurrentShift is set, between a popup
        /// opening and performCancel.
        /// </summary>
        private void subscribeBaseCommands()
        {       
            CancelCommand = new DelegateCommand(performCancel);
            SelectPlayerCommand = new DelegateCommand<SelectedPlayer>(performSelectPlayer, (plr) => { return this.CurrentShift != null; });
            SelectPlayersCommand = new DelegateCommand<List<int>>(performSelectPlayers, (plr) => { return this.CurrentShift != null; });
            SelectPositionOutCommand = new DelegateCommand<SelectedPlayer>(performSelectPositionOut, (plr) => { return this.CurrentShift != null; });
        }

        /// <summary>
        /// The chosen on-ice player goes out and the single incoming player takes his current
        /// position. The work returns false without saving when the jersey is not on ice or no one
        /// goes in, and more than one incoming player makes SingleOrDefault throw; the completion
        /// step runs either way.
        /// </summary>
        private void performSelectPositionOut(SelectedPlayer obj)
        {
            this.Call(() =>
            {
                var plrout = PlayerInfoService.GetPlayersOnIce(CurrentShift.Period, CurrentShift.TimeInPeriod).SingleOrDefault(x => x.Jersey == obj.JerseyNumber);
                if (plrout == null)
                    return false;
                var pos = plrout.OnIceInfo.CurrentPosition;
                var plrin = CurrentShift.PlayersIn.SingleOrDefault();
                if (plrin == null)
                    return false;
                plrin.ReplacesJerseyNo = obj.JerseyNumber;
                plrin.Position = pos;
                // Earlier outgoing players are discarded so only the chosen one leaves; both saves
                // here skip echo and NotifyChange is raised once after them.
                CurrentShift.PlayersOut = new List<ShiftPlayer>();
                CurrentShift.PlayersOut.AddOut(obj);
                ShiftService.Save(CurrentShift,addecho:false);

                //we will check if swap is needed
                if (SwitchIfNeccessary)
                {
                    // Set only when the popup came from SelectPositionOut with performSwitch. If
                    // the incoming player took a spot other than his natural one, say natural A
                    // placed at B, and someone on ice plays A out of his own natural position, B
                    // and A are swapped.
                    var playerin = PlayerSelectorService.GetAllPlayers(EnabledSelectPlayers.All).Single(x => x.JerseyNumber == plrin.JerseyNo);
                    var playerout = PlayerInfoService.GetPlayersOnIce(CurrentShift.Period, CurrentShift.TimeInPeriod).SingleOrDefault(x => 
                            x.OnIceInfo.CurrentPosition== playerin.PositionInGame && x.Player.PositionInGame!= x.OnIceInfo.CurrentPosition);

                    if (playerin.PositionInGame != plrin.Position && playerout!=null)
                    {
                        var switchpos = new PositionSwitch
                        {
                            Position1 = plrin.Position.Value,
                            Position2 = playerout.OnIceInfo.CurrentPosition.Value,
                            Period = CurrentShift.Period,
                            TimeInPeriod = CurrentShift.TimeInPeriod
                        };
                        ShiftService.Save(switchpos, addecho:false);                        
                    }
                }
                ShiftService.NotifyChange();

                return true;
            }, res =>
            {                
                if (CompleteAction != null)
                {
                    CompleteAction();

                }
                performCancel();
            });
        }
        /// <summary>
        /// The same checked-list command serves both multi-select popups: in out mode the jerseys
        /// become outgoing players, otherwise they are removed from the incoming players.
        /// </summary>
        private void performSelectPlayers(List<int> jerseys)
        {
            if (this.SelectingOut)
            {
                setOutPlayers(jerseys);                
            }
            else
            {
                this.SetInPlayers(jerseys);
            }
        }

        /// <summary>
        /// Jerseys already outgoing are skipped so a preselected player is not added twice; each
        /// remaining jersey must belong to a player on ice at the shift's time.
        /// </summary>
        private void setOutPlayers(List<int> jerseys)
        {
            this.Call(() =>
            {
                jerseys = jerseys.Where(x => !CurrentShift.PlayersOut.Any(pout => pout.JerseyNo == x)).ToList();
                var plrsonice = PlayerInfoService.GetPlayersOnIce(CurrentShift.Period, CurrentShift.TimeInPeriod);
                foreach (var jersey in jerseys)
                {
                    var plr = plrsonice.SingleOrDefault(x => x.Jersey == jersey);
                    CurrentShift.PlayersOut.AddOut(plr.Player);
                }
                ShiftService.Save(CurrentShift, addecho: true);
                return true;
            }, res =>
            {                                
                if (CompleteAction != null)
                {
                    CompleteAction();

                }
                performCancel();
            });
        }

        /// <summary>
        /// Serves the popup from EditPlayersIn: the checked jerseys are dropped from the incoming
        /// list before the shift is saved.
        /// </summary>
        private void SetInPlayers(List<int> jerseys)
        {
            this.Call(() =>
            {
                CurrentShift.PlayersIn=CurrentShift.PlayersIn.Where(x => !jerseys.Contains(x.JerseyNo)).ToList();
                ShiftService.Save(CurrentShift, addecho: true);
                return true;
            }, res =>
            {
                if (CompleteAction != null)
                {
                    CompleteAction();

                }
                performCancel();
            });
        }

        /// <summary>
        /// Routes a single pick by SelectingOut, which the single-player popups set when they
        /// register this command.
        /// </summary>
        private void performSelectPlayer(SelectedPlayer obj)
        {
            if (this.SelectingOut)
            {
                setPlayerOut(obj);
            }
            else
            {
                setPlayerIn(obj);
            }
        }

        /// <summary>
        /// Needs exactly one incoming player: with none the work returns false and nothing is
        /// saved, with more SingleOrDefault throws. Earlier outgoing players are replaced by the
        /// chosen one.
        /// </summary>
        private void setPlayerOut(SelectedPlayer obj)
        {
            this.Call(() =>
            {
                var plrin = CurrentShift.PlayersIn.SingleOrDefault();
                if (plrin != null)
                    plrin.ReplacesJerseyNo = obj.JerseyNumber;
                else
                    return false;
                CurrentShift.PlayersOut = new List<ShiftPlayer>();
                CurrentShift.PlayersOut.AddOut(obj);
                ShiftService.Save(CurrentShift, addecho: true);
                return true;
            }, res =>
            {
                if (CompleteAction!=null)
                {
                    CompleteAction();

                }
                performCancel();
            });
        }

        /// <summary>
        /// The pick is added with no position and all outgoing players are cleared before saving;
        /// the IsInPPMode notification follows the Call.
        /// </summary>
        private void setPlayerIn(SelectedPlayer obj)
        {
            this.Call(() =>
            {
                CurrentShift.PlayersIn.AddIn(obj, null);
                CurrentShift.PlayersOut = new List<ShiftPlayer>();
                ShiftService.Save(CurrentShift, addecho: true);
                return true;
            }, res =>
            {
                if (CompleteAction!=null)
                {
                    CompleteAction();
                    
                }
                performCancel();
            });
            RaisePropertyChanged(() => IsInPPMode);
        }

        /// <summary>
        /// Clears CurrentShift, unregisters this view model's commands from the shared ones, hides
        /// the popup and shows EmptyView in its region, clears the completion action and both mode
        /// flags, calls the CancelAction hook, then refreshes CanExecute, which now reports false
        /// because CurrentShift is null.
        /// </summary>
        private void performCancel()
        {
            this.CurrentShift=null;
            Commands.CheckedPlayersCommand.UnregisterCommand(SelectPlayersCommand);
            Commands.SelectPlayerCommand.UnregisterCommand(SelectPlayerCommand);
            Commands.SelectPlayerCommand.UnregisterCommand(SelectPositionOutCommand);
            Commands.CancelAction.UnregisterCommand(CancelCommand);
            Commands.ShowPopupCommand.Execute(bool.FalseString);

            RegionManager.RequestNavigate(RegionNamesMainContent.PopupContentRegion, "EmptyView");
            CompleteAction = null;
            SelectingOut = false;
            SwitchIfNeccessary = false;
            CancelAction();
            SelectPlayerCommand.RaiseCanExecuteChanged();
            SelectPlayersCommand.RaiseCanExecuteChanged();
            SelectPositionOutCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Set by SelectPositionOut and read by performSelectPositionOut to decide whether a
        /// position switch follows; cleared by performCancel.
        /// </summary>
        private bool SwitchIfNeccessary { get; set; }

        /// <summary>
        /// Decides whether a popup pick adds outgoing players or changes incoming ones; set when an
        /// out-selection popup opens and cleared by performCancel.
        /// </summary>
        public bool SelectingOut { get; set; }

        /// <summary>
        /// CurrentShift which opened OverlayDialog
        /// </summary>
        public Shift CurrentShift { get; set; }
        /// <summary>
        /// Stored by each public Shift* method and cleared by performCancel, so it lasts for one
        /// shift operation.
        /// </summary>
        private Action CompleteAction { get; set; }

        /// <summary>
        /// Runs when more go in than allowed. Example: 5 allowed at the next time unit and 7 going
        /// in makes the popup ask for 2. If the popup command cannot execute, the operation is
        /// cancelled instead.
        /// </summary>
        private void EditPlayersIn(Shift ev)
        {
            if (!Commands.ShowPopupCommand.CanExecute(bool.TrueString))
            {
                performCancel();
                return;
            }

            var osallowed = ShiftService.AllowedPlayerCount(
                    false,
                    ev.Period,
                    ev.TimeInPeriod.HasValue ? ev.TimeInPeriod.Value + 1 : 0);

            var playerToRem = ev.PlayersIn.Count - osallowed;
            CurrentShift = ev;
            var wpars = new Prism.Regions.NavigationParameters();
            wpars.Add(NavigationParameters.DescriptionText, string.Format("Only {0} players are allowed on ice, check {1} players to remove from players in.", osallowed, playerToRem.ToString()));
            wpars.Add(NavigationParameters.MaxResultCount, playerToRem.ToString());
            wpars.Add(NavigationParameters.TimeInPeriod, CurrentShift.TimeInPeriod.ToString());
            wpars.Add(NavigationParameters.Period, CurrentShift.Period.ToString());
            NavigatePopup(wpars, typeof(SelectPlayersView).FullName, res =>
            {
                // Registered after navigation so checked jerseys reach SetInPlayers, as
                // SelectingOut is false here; the incoming jerseys are then published for the
                // view.
                Commands.CheckedPlayersCommand.RegisterCommandIfNotRegistered(SelectPlayersCommand);
                EventAggregator.GetEvent<PlayerJerseyEvent>().Publish(new PlayerJerseyEvent()
                {
                    jersey = ev.PlayersIn.Select(x => x.JerseyNo).ToList()
                });
            });
        }


        /// <summary>
        /// The count asked for is the same excess as GetPlayersToShiftOut. Example: 6 allowed, 7 on
        /// ice, one in and none out gives 7 + 1 − 6 = 2; the None button is disabled so the user
        /// must pick.
        /// </summary>
        private void SelectPlayersOut(Shift ev)
        {
            if (!Commands.ShowPopupCommand.CanExecute(bool.TrueString))
            {
                performCancel();
                return;
            }
            CurrentShift = ev;
            SelectingOut = true;
            var osallowed = ShiftService.AllowedPlayerCount(
                   true,
                   ev.Period,
                   ev.TimeInPeriod.HasValue ? ev.TimeInPeriod.Value + 1 : 0);

            var osplayers = ShiftService.GetOnIceCount(playertype: null, isSkatingAffecting: true, period: ev.Period, timeinperiod: ev.TimeInPeriod);

            
            var playerToHave = (osplayers + (ev.PlayersIn.Count - ev.PlayersOut.Count) - osallowed);
            var wpars = new Prism.Regions.NavigationParameters();
            wpars.Add(NavigationParameters.PlayersOnIce, bool.TrueString);
            wpars.Add(NavigationParameters.TimeInPeriod, CurrentShift.TimeInPeriod.ToString());
            wpars.Add(NavigationParameters.Period, CurrentShift.Period.ToString());
            wpars.Add(NavigationParameters.DescriptionText, string.Format("Only {0} players are allowed on ice, select {1} player(s) to shift out.", osallowed, playerToHave));
            wpars.Add(NavigationParameters.EnableNoneButton, bool.FalseString);
            wpars.Add(NavigationParameters.MaxResultCount, playerToHave.ToString());            
            NavigatePopup(wpars, typeof(SelectPlayersView).FullName, res =>
            {
                Commands.CheckedPlayersCommand.RegisterCommandIfNotRegistered(SelectPlayersCommand);
                // Jerseys already set as outgoing, if any, are published to the view once the
                // command is registered.
                if (ev.PlayersOut == null || ev.PlayersOut.Count == 0)
                    return;
                EventAggregator.GetEvent<PlayerJerseyEvent>().Publish(new PlayerJerseyEvent()
                {
                    jersey = ev.PlayersOut.Select(x => x.JerseyNo).ToList()
                });
            });
        }

        /// <summary>
        /// Used for an excess of one; after navigation the select command is registered with out
        /// mode on, and every other command is unregistered from the shared select command so a
        /// pick reaches only setPlayerOut.
        /// </summary>
        protected void SelectSinglePlayerOut(Shift ev)
        {
            if (!Commands.ShowPopupCommand.CanExecute(bool.TrueString))
            {
                performCancel();
                return;
            }
            var osallowed = ShiftService.AllowedPlayerCount(
                  true,
                  ev.Period,
                  ev.TimeInPeriod.HasValue ? ev.TimeInPeriod.Value + 1 : 0);
            CurrentShift = ev;
            var wpars = new Prism.Regions.NavigationParameters();
            wpars.Add(NavigationParameters.PlayersOnIce, bool.TrueString);
            wpars.Add(NavigationParameters.TimeInPeriod, CurrentShift.TimeInPeriod.ToString());
            wpars.Add(NavigationParameters.Period, CurrentShift.Period.ToString());
            wpars.Add(NavigationParameters.DescriptionText,
                string.Format("Only {0} players are allowed on ice, select player to shift out.", osallowed));
            wpars.Add(NavigationParameters.EnableNoneButton, bool.FalseString);
            NavigatePopup(wpars, typeof(SelectPlayerView).FullName, res =>
            {
                if (!Commands.SelectPlayerCommand.RegisteredCommands.Contains(SelectPlayerCommand))
                {
                    Commands.SelectPlayerCommand.RegisterCommand(SelectPlayerCommand);
                    SelectingOut = true;
                }
                Commands.SelectPlayerCommand.RegisteredCommands.Where(c => c != SelectPlayerCommand).ToList().ForEach(x => Commands.SelectPlayerCommand.UnregisterCommand(x));

            });
        }

        /// <summary>
        /// Lets the user pick whom the incoming player replaces, with None enabled; performSwitch
        /// is kept so performSelectPositionOut can also swap positions, and after navigation only
        /// SelectPositionOutCommand stays on the shared select command.
        /// </summary>
        private void SelectPositionOut(Shift ev, bool performSwitch=false)
        {
            if (!Commands.ShowPopupCommand.CanExecute(bool.TrueString))
            {
                performCancel();
                return;
            }

            this.SwitchIfNeccessary = performSwitch;
            CurrentShift = ev;
            var wpars = new Prism.Regions.NavigationParameters();
            wpars.Add(NavigationParameters.PlayersOnIce, bool.TrueString);
            wpars.Add(NavigationParameters.TimeInPeriod, CurrentShift.TimeInPeriod.ToString());
            wpars.Add(NavigationParameters.Period, CurrentShift.Period.ToString());
            wpars.Add(NavigationParameters.DescriptionText, string.Format("Select player to shift out"));
            wpars.Add(NavigationParameters.EnableNoneButton, bool.TrueString);
            NavigatePopup(wpars, typeof(SelectPlayerView).FullName, res =>
            {
                if (!Commands.SelectPlayerCommand.RegisteredCommands.Contains(SelectPositionOutCommand))
                {
                    Commands.SelectPlayerCommand.RegisterCommand(SelectPositionOutCommand);
                }
                Commands.SelectPlayerCommand.RegisteredCommands.Where(c => c != SelectPositionOutCommand).ToList().ForEach(x => Commands.SelectPlayerCommand.UnregisterCommand(x));

            });
        }
        /// <summary>
        /// Requests the view from RegionManager and also handle popupButtons
        /// </summary>
        /// <param name="ev"></param>
        protected void SelectSinglePlayerIn(Shift ev)
        {            
            // Lists players not on ice, and a pick goes to setPlayerIn because SelectingOut is set
            // false when the command is registered.
            CurrentShift = ev;
            var p = new Prism.Regions.NavigationParameters();
            p.Add(NavigationParameters.TimeInPeriod, ev.TimeInPeriod.ToString());
            p.Add(NavigationParameters.Period, ev.Period.ToString());
            p.Add(NavigationParameters.PlayersOnIce, bool.FalseString);
            p.Add(NavigationParameters.HeaderText, "Select player in");
            NavigatePopup(p, typeof(SelectPlayerView).FullName, res =>
            {
                if (!Commands.SelectPlayerCommand.RegisteredCommands.Contains(SelectPlayerCommand))
                {
                    Commands.SelectPlayerCommand.RegisterCommand(SelectPlayerCommand);
                    SelectingOut = false;
                }
                Commands.SelectPlayerCommand.RegisteredCommands.Where(c => c != SelectPlayerCommand).ToList().ForEach(x => Commands.SelectPlayerCommand.UnregisterCommand(x));

            });

        }


        /// <summary>
        /// Requests the view from RegionManager and also handle popupButtons
        /// </summary>
        /// <param name="query"></param>
        /// <param name="viewname"></param>
        /// <param name="callback"></param>
        public void NavigatePopup(Prism.Regions.NavigationParameters query, string viewname, Action<NavigationResult> callback)
        {
            // The view name and the parameters' string form are joined into one relative URI for
            // the region navigation.
            var politem = new Uri(viewname + query.ToString(), UriKind.Relative);
            RegionManager.RequestNavigate(RegionNamesMainContent.PopupContentRegion, politem, res =>
            {                
                // Runs when navigation finishes, whatever its result: the popup is shown, the
                // cancel command is registered once, then the caller's callback registers its own
                // commands.
                Commands.ShowPopupCommand.Execute(bool.TrueString);
                if (!Commands.CancelAction.RegisteredCommands.Contains(CancelCommand))
                {
                    Commands.CancelAction.RegisterCommand(CancelCommand);
                }
                if (callback != null)
                {
                    callback(res);
                }
            });
        }


        /// <summary>
        /// The period number comes from the intermission service, and CurrentTime reads the shift
        /// service's time for that period, so both are computed afresh on each read.
        /// </summary>
        private int getCurrentPeriod()
        {            
            return this.IntermissonService.CurrentPeriod.Number;
        }

        private int getCurrentTime()
        {
            return this.ShiftService.GetTime(CurrentPeriod);
        }

        protected int CurrentPeriod
        {
            get { return getCurrentPeriod(); }
        }
        protected int CurrentTime
        {
            get{ return getCurrentTime(); }
        }

        /// <summary>
        /// Queried anew on each read at the current period and time.
        /// </summary>
        public List<ToIPlayer> CurrentPlayersOnIce
        {
            get { return PlayerInfoService.GetPlayersOnIce(CurrentPeriod, CurrentTime); }
        }
        
        /// <summary>
        /// Maps each event to the token of its tracked subscription; filled by Subscribe and
        /// emptied by UnSubscribeAllEvents.
        /// </summary>
        public Dictionary<EventBase, SubscriptionToken> Subscriptions { get; set; }

        /// <summary>
        /// Navigating away drops every tracked subscription, including the kept references made
        /// through Subscribe.
        /// </summary>
        public virtual void OnNavigatedFrom(NavigationContext navigationContext)
        {
            UnSubscribeAllEvents();
        }

        public abstract void OnNavigatedTo(NavigationContext navigationContext);
        public abstract bool IsNavigationTarget(NavigationContext navigationContext);
    }
}
