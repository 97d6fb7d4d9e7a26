/*
 * Serves game-break data from the locally held game file and records break events back into it.
 * Reads translate the setup's break list and sort it by Id. Saving writes the event through the
 * local file writer and then announces the change. ResumeGame picks the latest interruption or
 * postponement and saves it with a resume time.
 */
using System.Collections.Generic;
using System.Linq;
using RENTELIO.Selderex.Client.Game.Contracts;
using RENTELIO.Selderex.Client.Game.Events;
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Client.Game.Types;
using RENTELIO.Selderex.Client.Game.Types.GameEvents;
using RENTELIO.Types.Enums;

namespace RENTELIO.Selderex.Client.Game.Impl.DuringGame
{
    internal class GameBreakService : GameImplementationBase, IGameBreakService
    {
        protected override void performInit()
        {
        }

        public List<GameBreak> GetAllGameBreaks()
        {
            return LocalGameFile.Game.Setup.GameBreaks.Select(x => x.Translate()).OrderBy(x=>x.Id).ToList();
        }

        public List<GameBreak> GetAllGameBreaks(GameEnums.GameBreakType type)
        {
            // Breaks with no Type are left out of every typed query.
            return LocalGameFile.Game.Setup.GameBreaks.Select(x => x.Translate()).Where(x => x.Type.HasValue && x.Type.Value == type).OrderBy(x => x.Id).ToList();
        }

        public void Save(GameBreakEvent ev)
        {
            LocalGameFileWriter.WriteAddGameEvent(ev);
            // Raised after the write, so listeners see the stored event; an event that is not new
            // is reported as an edit.
            FireEvent(new GameEventsChangedEvent {WasEdited = !ev.IsNewEvent});
        }

        public void ResumeGame()
        {
            GameBreakEvent endintrevent = LocalGameFile.Game.Helper.Event.GetLastInterruptedEvent().Translate() as GameBreakEvent;
            GameBreakEvent endpostponedevent = LocalGameFile.Game.Helper.Event.GetLastPostponedBreak().Translate() as GameBreakEvent;

            GameBreakEvent ev = null;

            // When both exist, the later one wins. Interrupted in period 2 against postponed in
            // period 3 gives the postponement. In the same period, interrupted at 10:00 against
            // postponed at 05:00 gives the interruption. An exact tie goes to the postponement.
            if (endintrevent != null && endpostponedevent != null)
            {
                if (endintrevent.PeriodNumber < endpostponedevent.PeriodNumber)
                {
                    ev = endpostponedevent;
                }
                else if (endintrevent.PeriodNumber > endpostponedevent.PeriodNumber ||
                         endintrevent.TimeInPeriod > endpostponedevent.TimeInPeriod)
                {
                    ev = endintrevent;
                }
                else
                {
                    ev = endpostponedevent;
                }
            }
            else if (endintrevent != null)
            {
                ev = endintrevent;
            }
            else
            {
                ev = endpostponedevent;
            }

            if (ev == null)
            {
                return;
            }

            ev.ResumeAt = System.DateTime.Now;
            Save(ev);
        }
    }
}
