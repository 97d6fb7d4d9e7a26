/*
 * View model for game information in the shots module. It turns off game status and game time
 * setting, whose commands do nothing here. It makes the period buttons blink when a period change
 * is announced. When a game client is connected, it adds a warning to period status validation.
 */
using RENTELIO.Selderex.Gui.Common.GameInformation.ViewModels;
using Prism.Commands;
using Prism.Events;
using Prism.Regions;
using System;
using System.Windows;
using Impleo;
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Client.Common.CommonTypes;
using RENTELIO.Selderex.Client.Common.Events;
using RENTELIO.Selderex.Gui.Common;
using RENTELIO.Selderex.Gui.Infrastructure.Base;
using RENTELIO.Selderex.Types;
using RENTELIO.Types.Infrastructure.Messages;

namespace RENTELIO.Selderex.Gui.Shots.GameInformation.ViewModels
{
    public class GameInfoVM : GameInfoVMBase
    {
        public GameInfoVM()
        {
        }

        protected override void subscribe()
        {
            // GameChangedPeriodEvent is the only event this override subscribes to.
            this.EventSubscriptionsService.Subscribe<GameChangedPeriodEvent>(this.handleGameChangedPeriod);
        }

        private void handleGameChangedPeriod(GameChangedPeriodEvent ev)
        {
            // Each button blinks toward the direction it offers, so ToPrevious=true and
            // ToNext=false makes Prev and Curr blink but not Next.
            this.PrevPeriodButton.IsBlinking = ev.ToPrevious;
            this.NextPeriodButton.IsBlinking = ev.ToNext;
            this.CurrPeriodButton.IsBlinking = ev.ToPrevious || ev.ToNext;
        }

        public override bool CanSetGameStatus
        {
            get { return false; }
        }

        public override bool CanSetGameTime
        {
            get { return false; }
        }

        protected override ExecutionResult ValidatePeriodStatus(GameEnums.PeriodStatus? newstatus)
        {
            var res = base.ValidatePeriodStatus(newstatus);
            // This only adds a warning and does not fail the base result, so the caller still
            // decides whether to apply the status.
            if (this.GameConnected)
                res.AddWarning("Game Client is connected and will automatically set period status");
            return res;
        }

        protected override bool getCanSetGameStatus(GameEnums.GameStatus status)
        {
            return false;
        }

        /// <summary>
        /// Left empty, so the game status and game time commands have no effect even if they are
        /// invoked.
        /// </summary>
        protected override void performSetGameStatusCommand(GameEnums.GameStatus? gs)
        {
        }

        protected override void performSetGameTimeCommand()
        {
        }
    }
}
