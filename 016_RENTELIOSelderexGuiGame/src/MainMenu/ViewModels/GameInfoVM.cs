/*
 * Runs the game-information bar for this main menu, deciding which status, period and game-time
 * changes the user may make. It subscribes to the event aggregator so the game-time button blinks
 * when a time must be entered and stops blinking once the game time changes. A status change is
 * first validated by the status service; errors are shown, warnings need a Yes, and only then is
 * the status set. Entering the game time opens a modal dialog and is allowed only while the
 * current period is in progress.
 */
#region Using Directives

using Prism.Events;
using System;
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Client.Common.CommonTypes;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Client.Common.Events;
using RENTELIO.Selderex.Client.Game.Contracts;
using RENTELIO.Selderex.Client.Game.Types;
using RENTELIO.Selderex.Gui.Common.GameInformation.ViewModels;
using RENTELIO.Selderex.Gui.Game.MainMenu.Views;
using RENTELIO.Selderex.Gui.Infrastructure.Constants;
using RENTELIO.Types.Infrastructure.Messages;
using Unity;

#endregion using Directives

namespace RENTELIO.Selderex.Gui.Game.MainMenu.ViewModels
{
    public class GameInfoVM : GameInfoVMBase
    {
        /// <summary>
        /// Used to resolve the login context and the game-time dialog's view model on demand.
        /// </summary>
        private IUnityContainer _Container;
        private IGameStatusService _GameStatusService;

        public GameInfoVM(IUnityContainer c, IGameStatusService gss)
        {
            _Container = c;
            _GameStatusService = gss;
        }

        protected override void subscribe()
        {
            // Both subscriptions go through EventSubscriptionsService, which keeps them
            // registered.
            EventSubscriptionsService.AddSubscription(_EventAggregator.GetEvent<UserMustEnterGameTimeEvent>().Subscribe(x =>
            {
                handleEnterGameTime(x);
            }));

            EventSubscriptionsService.AddSubscription(_EventAggregator.GetEvent<GameTimeChangedEvent>().Subscribe(x =>
            {
                handleGameTimeChanged();
            }));
        }

        private void handleGameTimeChanged()
        {
            // Blinking stops only when both the button and the information service exist.
            if (GameTimeButton != null && _GameInformationService != null)
            {
                GameTimeButton.IsBlinking = false;
            }
        }

        private void handleEnterGameTime(UserMustEnterGameTimeEvent ev)
        {
            GameTimeButton.IsBlinking = true;
        }

        public override bool CanSetGameStatus
        {
            get
            {
                return true;
            }
        }

        public override bool CanSetGameTime
        {
            get
            {
                return true;
            }
        }

        protected override bool CanSetPrevPeriod
        {
            get
            {
                // A step back is offered only from an unstarted period after the first; for
                // example, period 2 with status NotStarted allows it, and period 1 never does.
                return _IntermissionService.CurrentPeriod.Number > 1
                    && _IntermissionService.CurrentPeriod.Status == GameEnums.PeriodStatus.NotStarted;
            }
        }

        protected override bool CanSetNextPeriod
        {
            get
            {
                // Moving on needs a game in progress whose current period has ended.
                return _GameInformationService.CurrentGameStatus == GameEnums.GameStatus.InProgress
                    && _IntermissionService.CurrentPeriod.Status == GameEnums.PeriodStatus.Ended;
            }
        }

        /// <summary>
        /// Allowed status moves are Ended to InProgress, Ended to Official, InProgress to ReadyToStart
        /// (first period only, confirmed), and InProgress to Ended (last period, ready for the next
        /// period). Going from Official back to Ended needs the user to have permission to update
        /// published games.
        /// </summary>
        protected override bool getCanSetGameStatus(GameEnums.GameStatus status)
        {
            switch (status)
            {
                // No status may ever be moved back to NotStarted.
                case GameEnums.GameStatus.NotStarted:
                    // No status may ever be moved back to NotStarted.
                    return false;
                case GameEnums.GameStatus.ReadyToStart:
                    // ReadyToStart is reachable only from InProgress while period 1 is current and
                    // not yet started, which undoes a start before any play.
                    if (_GameStatusService.CurrentGameStatus != GameEnums.GameStatus.InProgress)
                    {
                        return false;
                    }

                    if (_IntermissionService.CurrentPeriod.Number != 1)
                    {
                        return false;
                    }

                    if (_IntermissionService.CurrentPeriod.Status != GameEnums.PeriodStatus.NotStarted)
                    {
                        return false;
                    }

                    return true;
                case GameEnums.GameStatus.InProgress:
                    return _GameStatusService.CurrentGameStatus == GameEnums.GameStatus.Ended;
                case GameEnums.GameStatus.Ended:
                    // Reopening an official game depends on the logged-in user, whose login
                    // context is resolved on each check.
                    if (_GameStatusService.CurrentGameStatus == GameEnums.GameStatus.Official)
                    {
                        return _Container.Resolve<ILoginContext>().User.CanUpdatePublishGames;
                    }
                    else if (_GameStatusService.CurrentGameStatus == GameEnums.GameStatus.InProgress)
                    {
                        // Ending from InProgress needs the current period to be the last available
                        // one and already ended; for example, period 3 of 3 with status Ended.
                        return _IntermissionService.CurrentPeriod.Number == _IntermissionService.GetLastAvailablePeriod().Number
                            && _IntermissionService.CurrentPeriod.Status == GameEnums.PeriodStatus.Ended;
                    }

                    return false;
                case GameEnums.GameStatus.Official:
                    return _GameStatusService.CurrentGameStatus == GameEnums.GameStatus.Ended;
                default:
                    // Any status not listed above is allowed.
                    return true;
            }
        }

        protected override void performSetGameStatusCommand(GameEnums.GameStatus? gs)
        {
            if (!gs.HasValue)
            {
                // A null status is a caller error rather than a refused change, so it throws
                // instead of returning.
                throw new ArgumentNullException("GameStatus");
            }

            Call(
               () => { return _GameStatusService.ValidateGameStatus(gs.Value); }, result =>
               {
                   if (result.HasError)
                   {
                       MessageBoxService.ShowResult(result);
                       return;
                   }

                   if (result.HasMessages)
                   {
                       // Warnings alone do not block the change; any answer other than Yes,
                       // including Cancel, aborts it.
                       if (MessageBoxService.Confirm(result, "Change game status anyways?") != YesNoCancelResult.Yes)
                       {
                           return;
                       }

                   }

                   // Setting the status runs as a separate Call, only after validation has passed
                   // or been confirmed.
                   Call(() => { _GameStatusService.SetGameStatus(gs.Value); });
               });
        }

        protected override void performSetGameTimeCommand()
        {
            // The game time can be entered only while the current period is in progress; otherwise
            // the command does nothing.
            if (_IntermissionService.CurrentPeriod.Status != GameEnums.PeriodStatus.InProgress)
            {
                return;
            }

            // A new view model is resolved from the container, and setCurrentTime fills it with
            // the current time before the dialog opens.
            var frmmodel = _Container.Resolve<EnterGameTimeViewModel>();
            frmmodel.setCurrentTime();

            var frm = new EnterGameTimeView(frmmodel);
            // ShowDialog is modal and blocks until the user closes the dialog.
            frm.ShowDialog();
        }
    }
}
