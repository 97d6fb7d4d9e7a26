/*
 * Creates, stores, deletes and queries out-of-game events for the client's team. Reads go to the
 * team's player helper in the loaded local game, and the results are translated to client types.
 * Writes go through LocalGameFileWriter and are followed by PlayerOutOfGameEvent and
 * PlayersPenalizeDiffEvent so listeners can update. The current period comes from the intermission
 * service and the current time from the shift service. Unity supplies both through SetServices, so
 * they must be set before ConstructOutOfGame or GetCurrentTime is used.
 */
using System.Collections.Generic;
using System.Linq;
using RENTELIO.Selderex.Client.ToI.Contracts.DuringGame;
using RENTELIO.Selderex.Client.ToI.Types.Events;
using RENTELIO.Selderex.Client.Common.CommonTypes;
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Client.Infrastructure;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Client.Common;
using RENTELIO.Selderex.Client.ToI.Events;
using RENTELIO.Base.Types;
using RENTELIO.Selderex.Client.ToI.Types;
using RENTELIO.Selderex.Client.ToI.Types.Player;

namespace RENTELIO.Selderex.Client.ToI.Impl.DuringGame
{
    class OutOfGameService : ClientBase, IOutOfGameService
    {
        private List<PlayerPenaltyDiff> _DiffPenalties;
        private ISettingsService _SettingsService;
        private IIntermissionService _intermissionService;
        private IShiftService _ShiftService;

        /// <summary>
        /// Unity calls this injection method after it builds the object. The stored services back
        /// CurrentPeriod, GetCurrentTime and ConstructOutOfGame.
        /// </summary>
        [Unity.InjectionMethodAttribute]
        public void SetServices(ISettingsService settings, IIntermissionService _intermission, RENTELIO.Selderex.Client.ToI.Contracts.DuringGame.ITimeOnIceService tois, IShiftService shiftService)
        {
            _SettingsService = settings;
            _intermissionService = _intermission;
            _ShiftService = shiftService;
        }


        public OutOfGame GetById(int evid)
        {
            // The id can belong to any event type, so the result is cast to the domain OutOfGame
            // type before it is translated.
            return (LocalGameFile.Game.GetEventById(evid) as RENTELIO.Statistics.SingleGame.ToI.Domain.Events.OutOfGame).Translate();
        }

        public bool HasEndTime(int evid) {
            var oog = LocalGameFile.Game.GetEventById(evid) as RENTELIO.Statistics.SingleGame.ToI.Domain.Events.OutOfGame;
            // This checks the player, not the event itself: it returns false while any open
            // out-of-game exists for the same jersey. For example, if jersey 12 has ended penalty
            // 5 and open injury 9, HasEndTime(5) returns false.
            return !LocalGameFile.Game.TeamForClient.Helper.Player.GetUnEndedOutOfGames().Any(x => x.Jersey == oog.Jersey);
        }

        public OutOfGame ConstructOutOfGame(int? jersey)
        {
            // The new event is stamped with the current period number and the shift service's time
            // for that period. It is not saved here.
            var ev = new OutOfGame()
            {
                Period = CurrentPeriod,
                TimeInPeriod = GetCurrentTime(),
                Team = LocalGameFile.Game.TeamForClient.Translate()
            };
            // With no jersey given, the event keeps the default jersey of the OutOfGame type.
            if(jersey.HasValue) {
                ev.Jersey = jersey.Value;
            }
            return ev;
        }

        private int GetCurrentTime() {
            return _ShiftService.GetTime(CurrentPeriod);
        }

        private int CurrentPeriod
        {
            get
            {
                return _intermissionService.CurrentPeriod.Number;
            }
        }

        public void Save(OutOfGame oug)
        {
            // The write comes first so that listeners handling either event read the saved state.
            // The PlayerOutOfGameEvent carries the saved event.
            LocalGameFileWriter.WriteEvent(oug);
            firePlayerOutOfGameEvent(oug);
            _EventAggregator.GetEvent<PlayersPenalizeDiffEvent>().Publish(new PlayersPenalizeDiffEvent());
            
        }
        public void Delete(int evid)
        {
            LocalGameFileWriter.WriteDeleteEvent(evid, RENTELIO.Base.Enums.GameEnums.EventTypeTOI.OutOfGame);
            FireEvent<PlayersPenalizeDiffEvent>(new PlayersPenalizeDiffEvent());
            // After a delete, PlayerOutOfGameEvent is published with a null Event, so subscribers
            // must handle null.
            firePlayerOutOfGameEvent(null);
        }

        private void fireEventsListChanged()
        {
            _EventAggregator.GetEvent<EventsListChangedEvent>().Publish(new EventsListChangedEvent());
            
        }
        private void firePlayerOutOfGameEvent(OutOfGame ev)
        {
            _EventAggregator.GetEvent<PlayerOutOfGameEvent>().Publish(new PlayerOutOfGameEvent()
            {
                Event = ev
            });
        }


        public OutOfGame GetNextOutOfGame(int jersey, int period, int? timeinperiod, RENTELIO.Base.Enums.GameEnums.OutOfGameType? type)
        {
            // A missing time is passed on as 0, the start of the period.
            var ev = LocalGameFile.Game.TeamForClient.Helper.Player.GetNextOutOfGameAfter(jersey, period, timeinperiod.HasValue ? timeinperiod.Value : 0, type);
            if(ev == null) { return null; }
            return ev.Translate();
        }


        public List<OutOfGameDisplay> GetAllOutOfGames(int? period, int? timeinperiod)
        {
            var helper = LocalGameFile.Game.TeamForClient;
            var ooged = helper.Helper.Player.GetPenaltyDisplays(period, timeinperiod);
            // Injuries and game misconducts are each filtered to entries that have not ended, as
            // penalties are on the next lines.
            var injured = helper.Helper.Player.GetInjuryDisplays(period, timeinperiod).Where(x => x.IsEnded == false).Select(x => x.TranslateDisplay());
            var Ingm = helper.Helper.Player.GetGMDisplays(period, timeinperiod).Where(x => x.IsEnded == false).Select(x => x.TranslateDisplay());
            var events = ooged.Where(x => x.IsEnded == false).Select(x => x.TranslateDisplay()).ToList();
            events.AddRange(injured);
            events.AddRange(Ingm);
            // The three lists are joined, penalties first, then sorted by period, newest first.
            // OrderByDescending is stable, so items in the same period keep the order penalties,
            // injuries, misconducts.
            return events.OrderByDescending(x => x.Period).ToList();
        }

        public List<OutOfGameDisplay> GetEndedOutOfGames(int period, int? timeinperiod)
        {
            // Only ended entries are returned, drawn from the helper's combined GetOutOfGames
            // list. The period is required here, unlike in GetAllOutOfGames.
            return LocalGameFile.Game.TeamForClient.Helper.Player.GetOutOfGames(period, timeinperiod).Where(x => x.IsEnded == true).Select(x => x.TranslateDisplay()).ToList();
        }

        public OutOfGame GetPlayerOutOfGame(int jersey, int period, int? timeinperiod, RENTELIO.Base.Enums.GameEnums.OutOfGameType? type)
        {
            // A missing time is passed on as null here, not converted to 0.
            var ev = LocalGameFile.Game.TeamForClient.Helper.Player.GetCurrentOutOfGame(jersey, period, timeinperiod, type);
            if(ev == null) { return null; }
            return ev.Translate();
        }

        #region Private Properties

        private bool IsHome
        {
            get
            {
                return ClientTeam.IsHome;
            }
        }

        /// <summary>
        /// The client's team is translated again on every access.
        /// </summary>
        private RENTELIO.Selderex.Client.Common.CommonTypes.Team ClientTeam
        {
            get
            {
                return LocalGameFile.Game.TeamForClient.Translate();
            }
        }
        #endregion
    }
}
