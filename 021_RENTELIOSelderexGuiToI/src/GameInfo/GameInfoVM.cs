/*
 * Game information panel for this client, where the game status and the game time cannot be set.
 * It listens for period change events to make the period buttons blink, and it adds a warning to
 * period status checks while a game client is connected.
 */
using System;
using Prism.Events;
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Client.Common.Events;
using RENTELIO.Selderex.Client.ToI;
using RENTELIO.Selderex.Gui.Common.GameInformation.ViewModels;
using RENTELIO.Types.Infrastructure.Messages;
using GameStatus = RENTELIO.Base.Enums.GameEnums.GameStatus;
using PeriodStatus = RENTELIO.Base.Enums.GameEnums.PeriodStatus;

namespace RENTELIO.Selderex.Gui.ToI.GameInfo
{
    public class GameInfoVM : GameInfoVMBase
    {
        private IEventService _eventService;

        public GameInfoVM(IEventService es)
        {
        }

        protected override void subscribe()
        {
            EventSubscriptionsService.Subscribe<GameChangedPeriodEvent>((x) => handleGameChangedPeriod(x));
        }

        private void handleGameChangedPeriod(GameChangedPeriodEvent ev)
        {
            // Each neighbouring button blinks in its own direction, and the current period button
            // blinks whenever either of them does.
            PrevPeriodButton.IsBlinking = ev.ToPrevious;
            NextPeriodButton.IsBlinking = ev.ToNext;
            CurrPeriodButton.IsBlinking = ev.ToPrevious || ev.ToNext;
        }

        /// <summary>
        /// Status and time stay read-only here: both CanSet properties and getCanSetGameStatus
        /// report false.
        /// </summary>
        public override bool CanSetGameStatus => false;

        public override bool CanSetGameTime => false;

        protected override ExecutionResult ValidatePeriodStatus(PeriodStatus? newstatus)
        {
            var er = base.ValidatePeriodStatus(newstatus);

            // The warning is added to the base result, so earlier findings are kept.
            if (GameConnected)
            {
                er.AddWarning("Game Client is connected and will automatically set period status");
            }

            return er;
        }

        protected override bool getCanSetGameStatus(GameStatus status)
        {
            return false;
        }

        protected override void performSetGameStatusCommand(GameStatus? gs)
        {
        }

        protected override void performSetGameTimeCommand()
        {
        }

    }
}
