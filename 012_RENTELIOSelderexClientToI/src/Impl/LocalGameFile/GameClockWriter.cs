/*
 * Turns clock updates into GameClock events in the local game file, writing only when the clock
 * switches between running and stopped. Start seeds the running flag and the last stored period
 * and time from the game's last clock, then subscribes HandleEvent to ClockUpdateEvent. Start
 * therefore needs LocalGameFile to hold an opened game, and updates only arrive after it has run.
 */
using System;

using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Client.Common.CommonTypes;
using RENTELIO.Selderex.Client.Common.Events;
using RENTELIO.Selderex.Client.Common.Impl;
using RENTELIO.Selderex.Client.ToI.Types.Events;
using RENTELIO.Statistics.SingleGame.ToI.Domain.Events;

namespace RENTELIO.Selderex.Client.ToI.Impl.LocalGameFile
{
    internal class GameClockWriter : ClientBase, IGameClockWriter
    {

        #region Constructor

        public GameClockWriter() { }

        #endregion

        #region Private Member

        private bool _ClockRunning;
        private int? periodNumber;
        private int? timeInPeriod;

        #endregion

        #region Private Methods

        private void HandleEvent(ClockUpdateEvent ev)
        {
            // The lock makes the compare and the set one step, so two concurrent updates with the
            // same transition cannot both pass. The flag is changed here even when the later
            // checks drop the event.
            lock (this)
            {
                if (_ClockRunning == ev.ClockUpdate.IsRunning)
                    return;
                _ClockRunning = ev.ClockUpdate.IsRunning;
            }

            // The stored period and time are set only in Start, so an init update is compared
            // against the clock loaded at start. Example: stored period 2, time 300; an init
            // update at period 2, time 120 is dropped, but one at period 3, time 0 is written.
            if (ev.ClockUpdate.IsClockInit &&
                this.periodNumber.HasValue &&
                this.timeInPeriod.HasValue &&
                (ev.ClockUpdate.CurrentPeriod < this.periodNumber.Value ||
                 (ev.ClockUpdate.CurrentPeriod == this.periodNumber.Value &&
                  ev.ClockUpdate.TimeInPeriod < this.timeInPeriod.Value)))
            {
                return;
            }    

            ClockEvent e = new ClockEvent() { IsRunning = ev.ClockUpdate.IsRunning, Period = ev.ClockUpdate.CurrentPeriod, TimeInPeriod = ev.ClockUpdate.TimeInPeriod };

            // Clock events are written only for periods that have shifts; otherwise the transition
            // is recorded in _ClockRunning but not in the file.
            if (this.LocalGameFile.Game.TeamForClient.Helper.Event.PeriodHasShifts(e.Period))
                this.LocalGameFileWriter.WriteEvent(e);
        }

        #endregion

        #region Public Methods

        public void Start()
        {
            GameClock lastGameClock = LocalGameFile.Game.LastGameClock;
            // With no stored clock, the clock counts as stopped and both position fields stay
            // null, which disables the init check in HandleEvent.
            this._ClockRunning = lastGameClock != null && lastGameClock.IsRunning;
            this.periodNumber = lastGameClock?.PeriodNumber;
            this.timeInPeriod = lastGameClock?.TimeInPeriod;

            EventSubscriptionsService.Subscribe<ClockUpdateEvent>(HandleEvent);
        }

        #endregion

    }
}
