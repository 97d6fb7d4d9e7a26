/*
 * Status bar view model that also registers itself in the container as the application's
 * IStatusService. It listens on the event aggregator for login, game selection, info-client
 * connection and clock connection events, and turns them into bindable, translated text and flags.
 * The change-game command closes the current game after a confirmation and resets those fields.
 * The IStatusService members drive a text line and a progress bar. The two Perform overloads run
 * work on a separate thread and tick that progress bar until the work finishes or the wait runs
 * out.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using System.Threading;
using Prism.Commands;
using Prism.Events;
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Client.Common.CommonTypes.Support;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Client.Common.Contracts.Support;
using RENTELIO.Selderex.Client.Common.Events;
using RENTELIO.Selderex.Client.Infrastructure.Contracts.Logging;
using RENTELIO.Selderex.Gui.Infrastructure.Base;
using RENTELIO.Selderex.Gui.Infrastructure.Constants;
using RENTELIO.Selderex.Gui.Infrastructure.Contracts;
using RENTELIO.Selderex.Gui.Infrastructure.Events;
using RENTELIO.Selderex.Gui.Common.Shell;
using RENTELIO.Selderex.Types;
using RENTELIO.Types.Enums;
using RENTELIO.Types.Infrastructure.Messages;
using Unity;

namespace RENTELIO.Selderex.Gui.Common.StatusBar.ViewModels
{
    public class StatusBarViewModel : ViewModelBase, IStatusService
    {
        private readonly IEventAggregator eventaggregator;
        private readonly Func<ISupportService> _fSupportService;
        private readonly IShellService shellservice;
        private readonly IChangeGameService _changeGameService;

        /// <summary>
        /// The support service comes in as a factory and is called on each game selection, so it is
        /// obtained at that moment rather than at construction.
        /// </summary>
        public StatusBarViewModel(IUnityContainer container, IEventAggregator eventaggregator, Func<ISupportService> supportService)
        {
            container.RegisterInstance<IStatusService>(this);
            this.eventaggregator = eventaggregator;
            _fSupportService = supportService;

            // Both services are resolved immediately, so they must already be registered when this
            // view model is built. ShellVM registers the shell service in its own constructor.
            shellservice = container.Resolve<IShellService>();
            _changeGameService = container.Resolve<IChangeGameService>();

            eventaggregator.GetEvent<UserLoggedInEvent>().Subscribe(
                x =>
                {
                    UserInfoLong = Translator.Translate(x.Username);
                    UserInfoShort = Translator.Translate(x.LoginName);
                });

            eventaggregator.GetEvent<GameSelectedEvent>().Subscribe(
                       x =>
                       {
                           GameInfoLong = Translator.Translate(x.LongInfo);
                           GameInfoShort = Translator.Translate(x.ShortInfo);
                           // Selecting a game enables the change-game command. The support text is
                           // replaced only when contact values exist, so values "a" and "b" give
                           // "Support: a, b"; otherwise the earlier text stays.
                           CanChangeGame = true;

                           var _supportService = _fSupportService();
                           ContactInfo supportTip = _supportService?.GetTournamentSupportContactInfo();
                           if (supportTip != null && supportTip.Values.Any())
                           {
                               SupportContactText = "Support: " + string.Join(", ", supportTip.Values);
                           }
                       });

            eventaggregator.GetEvent<InfoClientEventConnectionStatus>().Subscribe(x =>
                       {
                           // A disconnect also empties the client-list tooltip. A reconnect leaves
                           // it empty until the next connected-clients event rebuilds it.
                           InfoClientStatus = x.Connected ? ConnectionEnums.ConnectionStatus.Remote : ConnectionEnums.ConnectionStatus.Error;
                           if (!x.Connected)
                           {
                               InfoClientTooltip = string.Empty;
                           }
                       });


            // Clock updates are delivered on a background thread, so OnClockConnectionUpdate and
            // the setters it calls run off the UI thread.
            eventaggregator.GetEvent<ClockConenctionEvent>().Subscribe(OnClockConnectionUpdate, ThreadOption.BackgroundThread);

            eventaggregator.GetEvent<InfoClientEventConnectedClients>().Subscribe(x =>
            {
                setInfoClientTooltip(x.Clients);
            });
            eventaggregator.GetEvent<GameClockSubscribersChanged>().Subscribe(x => { });

            ChangeGameCommand = new DelegateCommand(PerformChangeGame);
        }


        private void PerformChangeGame()
        {

            // Any answer other than Yes, including Cancel, leaves the game open and the status bar
            // unchanged.
            var result = MessageBoxService.Confirm(Translator.Translate("Are you sure you want to close this game?"));

            if (result != YesNoCancelResult.Yes) return;

            // The display is reset only after Close returns, so if Close throws, the game info and
            // command state stay as they were.
            _changeGameService.Close();

            GameInfoLong = string.Empty;
            GameInfoShort = string.Empty;
            ClockStatusVisible = false;
            CanChangeGame = false;
        }


        public DelegateCommand ChangeGameCommand { get; set; }

        private void OnClockConnectionUpdate(ClockConenctionEvent obj)
        {
            // Any clock update shows the clock indicator. Within this class it is hidden again
            // only by changing the game.
            ClockStatusVisible = true;
            ClockConnected = obj.ClockConnectionExists;
            TimerIsRunning = obj.TimerIsRunning;
        }


        private void setInfoClientTooltip(IList<string> clients)
        {
            StringBuilder s = new StringBuilder();

            bool first = true;
            // Names are sorted with the default comparer and joined one per line, with no trailing
            // newline. For example, ["b","a"] gives "a", newline, "b", and an empty list gives an
            // empty tooltip.
            var sortedClients = clients.OrderBy(x => x);
            foreach (var client in sortedClients)
            {
                if (!first)
                {
                    s.AppendLine();
                }
                s.Append(client);
                first = false;
            }

            InfoClientTooltip = s.ToString();
        }

        internal void sendBootstrapComplete()
        {
            eventaggregator.GetEvent<BootstrapCompleteEvent>().Publish(new BootstrapCompleteEvent());
        }

        #region bindable properties

        private bool _ClockStatusVisible;
        public bool ClockStatusVisible
        {
            get { return _ClockStatusVisible; }
            set { _ClockStatusVisible = value; RaisePropertyChanged(() => ClockStatusVisible); }
        }

        private bool _ClockConnected;
        public bool ClockConnected
        {
            get { return _ClockConnected; }
            set
            {
                // ClockConnectText and ClockConnectedToolTip are computed from this value and have
                // no setters, so their change notifications are raised here.
                _ClockConnected = value;
                RaisePropertyChanged(() => ClockConnected);
                RaisePropertyChanged(() => ClockConnectText);
                RaisePropertyChanged(() => ClockConnectedToolTip);
            }
        }

        /// <summary>
        /// Each computer becomes one line of address, client-type description and name. Unlike
        /// setInfoClientTooltip, every line here ends with a newline, including the last.
        /// </summary>
        private void setConnectedString(List<Proxy.Services.GameClock.ConnectedComputer> computers)
        {
            var sb = new StringBuilder();
            foreach (var comp in computers)
            {
                sb.AppendLine($"{comp.IPAddress} {comp.ClientType.ToEnumDescription()} {comp.Name}");
            }

            ConnectedComputersText = sb.ToString();
            RaisePropertyChanged(() => ClockConnectedToolTip);
        }

        public string ConnectedComputersText { get; set; }

        public string ClockConnectedToolTip
        {
            get
            {
                // While disconnected, the tooltip is a fixed translated warning. Otherwise it is
                // the text last built by setConnectedString, which is null if that has not run.
                if (!ClockConnected)
                {
                    return Translator.Translate("There seems to be a bad connection to the gameclock");
                }
                return ConnectedComputersText;
            }
        }


        private bool _TimerIsRunning;
        public bool TimerIsRunning
        {
            get { return _TimerIsRunning; }
            set
            {
                _TimerIsRunning = value;
                RaisePropertyChanged(() => TimerIsRunning);
                RaisePropertyChanged(() => ClockConnectedToolTip);
            }
        }

        public string ClockConnectText => ClockConnected ? Translator.Translate("Clock available") : Translator.Translate("Clock unavailable");

        public string ChangeGame_Label => Translator.Translate("Change game");

        public string InfoClientText => "Info";

        private ConnectionEnums.ConnectionStatus infoclientstatus;
        public ConnectionEnums.ConnectionStatus InfoClientStatus
        {
            get { return infoclientstatus; }
            set
            {
                if (infoclientstatus == value) return;
                infoclientstatus = value;
                RaisePropertyChanged(() => InfoClientStatus);
            }
        }
        private string infoclienttooltip;
        public string InfoClientTooltip
        {
            get { return infoclienttooltip; }
            set
            {
                if (infoclienttooltip == value) return;
                infoclienttooltip = value;
                RaisePropertyChanged(() => InfoClientTooltip);
            }
        }

        private bool _CanChangeGame;
        public bool CanChangeGame
        {
            get { return _CanChangeGame; }
            set { _CanChangeGame = value; RaisePropertyChanged(() => CanChangeGame); }
        }



        private string maintext;
        public string MainText
        {
            get { return maintext; }
            set
            {
                if (maintext == value) return;
                maintext = value;
                RaisePropertyChanged(() => MainText);
            }
        }

        private bool progressVisible;
        public bool ProgressVisible
        {
            get { return progressVisible; }
            set
            {
                if (this.progressVisible == value) return;
                this.progressVisible = value;
                RaisePropertyChanged(() => ProgressVisible);
            }
        }

        private int progressValue;
        public int ProgressValue
        {
            get { return progressValue; }
            set
            {
                if (progressValue == value) return;
                progressValue = value;
                RaisePropertyChanged(() => ProgressValue);
            }
        }

        /// <summary>
        /// Starting at the default of 100 means a SetProgress before any InitProgress is still
        /// checked against a maximum.
        /// </summary>
        private int progressMaximum = ProgressMaximumDefault;
        public int ProgressMaximum
        {
            get { return progressMaximum; }
            set
            {
                if (progressMaximum == value) return;
                progressMaximum = value;
                RaisePropertyChanged(() => ProgressMaximum);
            }
        }

        private string gameinfoshort;
        public string GameInfoShort
        {
            get { return gameinfoshort; }
            set
            {
                if (gameinfoshort == value) return;
                gameinfoshort = value;
                RaisePropertyChanged(() => GameInfoShort);
            }
        }

        private string gameinfolong;
        public string GameInfoLong
        {
            get { return gameinfolong; }
            set
            {
                if (gameinfolong == value) return;
                gameinfolong = value;
                RaisePropertyChanged(() => GameInfoLong);
            }
        }

        private string _SupportContactText;
        public string SupportContactText
        {
            get { return _SupportContactText; }
            set
            {
                if (_SupportContactText == value) return;
                _SupportContactText = value;
                RaisePropertyChanged(() => SupportContactText);
            }
        }

        private string userinfoshort;
        public string UserInfoShort
        {
            get { return userinfoshort; }
            set
            {
                if (userinfoshort == value) return;
                userinfoshort = value;
                RaisePropertyChanged(() => UserInfoShort);
            }
        }

        private string userinfolong;
        public string UserInfoLong
        {
            get { return userinfolong; }
            set
            {
                if (userinfolong == value) return;
                userinfolong = value;
                RaisePropertyChanged(() => UserInfoLong);
            }
        }

        private const int ProgressMaximumDefault = 100;
        #endregion


        #region IStatusService

        public void SetText(string text)
        {
            MainText = text;
        }

        public void ClearText()
        {
            MainText = string.Empty;
        }

        public void ClearProgress()
        {
            ProgressValue = 0;
            ProgressVisible = false;
        }

        /// <summary>
        /// Resets the value, applies the maximum and shows the bar. Perform passes its tick count
        /// here, so each polling tick advances the bar by one step.
        /// </summary>
        public void InitProgress(int max = ProgressMaximumDefault)
        {
            ProgressValue = 0;
            ProgressMaximum = max;
            ProgressVisible = true;
        }

        public void SetProgress(int val)
        {
            // Values above the maximum are dropped, not clamped, so the bar stays at its last
            // value; with a maximum of 300, a value of 301 is ignored. Negative values are not
            // checked.
            if (val > ProgressMaximum)
            {
                return;
            }

            ProgressValue = val;
        }

        public void SetTitle(string title)
        {
            shellservice.SetTitle(title);
        }

        /// <summary>
        /// The calling thread is blocked while f runs on a newly created thread. It polls every
        /// waittimems milliseconds until f finishes or the tick budget is used up.
        /// </summary>
        public T Perform<T>(string text, Func<T> f, int secondstowait = 30, Action timeOutAction = null, int waittimems = 100)
        {
            var result = default(T);
            Exception ex = null;
            var isready = false;

            // This uses integer arithmetic: the defaults give 30 * (1000 / 100) = 300 ticks of 100
            // ms. A waittimems above 1000 gives 0 ticks, so the loop sleeps only once. A
            // waittimems of 0 throws DivideByZeroException before any status text is set.
            var numberOfWaitTimes = secondstowait * (1000 / waittimems);

            try
            {
                SetText(text);
                InitProgress(numberOfWaitTimes);

                // result, ex and isready are captured locals shared with the worker thread, and
                // the loop below reads isready between sleeps.
                var thr = new Thread(() =>
                {
                    try
                    {
                        result = f();
                    }
                    catch (Exception e)
                    {
                        ex = e;
                    }
                    finally
                    {
                        isready = true;
                    }
                });

                thr.Start();
                // The loop makes at most numberOfWaitTimes + 1 sleeps; with the defaults that is
                // 301 waits of 100 ms. The final SetProgress(301) is above the maximum and is
                // ignored.
                for (var i = 0; i <= numberOfWaitTimes && !isready;)
                {
                    Thread.Sleep(waittimems);
                    i++;
                    SetProgress(i);
                }

                // Interrupt only affects a thread blocked in a sleep, wait or join. A worker that
                // is still computing keeps running after Perform has returned.
                if (thr.IsAlive)
                {
                    thr.Interrupt();
                }

                // A worker exception is checked before the ready flag and is rethrown on the
                // calling thread.
                if (ex != null)
                {
                    throw ex;
                }

                // On timeout, a supplied timeOutAction runs and result is returned, which is
                // normally default(T). Without an action, a MessageException is thrown.
                if (isready)
                {
                    return result;
                }
                if (timeOutAction != null)
                {
                    timeOutAction.Invoke();
                    return result;
                }

                throw new MessageException("The operation timed out");
            }
            finally
            {
                // The text and the progress bar are cleared on every exit path, including
                // exceptions and timeouts.
                ClearText();
                ClearProgress();
            }

        }
        /// <summary>
        /// Same polling scheme as the generic overload, for work that returns nothing. The tick
        /// arithmetic, the interrupt and the timeout handling are identical.
        /// </summary>
        public void Perform(string text, Action a, int secondstowait = 30, Action timeOutAction = null, int waittimems = 100)
        {
            Exception ex = null;
            var isready = false;

            var numberOfWaitTimes = secondstowait * (1000 / waittimems);

            try
            {
                SetText(text);
                InitProgress(numberOfWaitTimes);

                var thr = new Thread(() =>
                {
                    try
                    {
                        a();
                    }
                    catch (Exception e)
                    {
                        ex = e;
                    }
                    finally
                    {
                        isready = true;
                    }
                });
                thr.Start();

                for (var i = 0; i <= numberOfWaitTimes && !isready;)
                {
                    Thread.Sleep(waittimems);
                    i++;
                    SetProgress(i);
                }

                if (thr.IsAlive)
                {
                    thr.Interrupt();
                }

                if (ex != null)
                {
                    throw ex;
                }
                if (isready)
                {
                    return;
                }
                if (timeOutAction != null)
                {
                    timeOutAction.Invoke();
                    return;
                }

                throw new MessageException("The operation timed out");
            }
            finally
            {
                ClearText();
                ClearProgress();
            }
        }

        #endregion
    }
}
