/*
 * Declares the face-off event contract. It covers the zones and zone-entry types on offer, the
 * possession and zone-entry switches, and checks on where an event sits within its period. It also
 * declares the event operations: a display list per period, saving with an optional notify flag,
 * fetching by id or by type and period, the last event of the game, and deleting by id.
 */
using System.Collections.Generic;
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Client.Common.CommonTypes;
using RENTELIO.Selderex.Client.FaceOff.Types;
using SettingsManager = RENTELIO.Selderex.Client.Common.CommonTypes.SettingsManager;

namespace RENTELIO.Selderex.Client.FaceOff.Contracts.DuringGame
{
    public interface IFaceOffService
    {
        #region interface

        IList<ZoneType> AvailableZones { get; }
        IList<ZoneEntryType> AvailableZoneEntryTypes { get; }
        bool IsFirstZoneChangeInPeriod(int id);
        bool IsLastZoneChangeInPeriod(int id);
        bool IsLastEvent(int id, GameEnums.EventTypeFO? type);
        bool PeriodHasFaceOffs(int periodnumber);

        bool UsePossession { get; }
        bool UseZoneEntries { get; }

        IList<EventDisplay> DisplayList(SettingsManager.SELDEREXSettings settings, int periodnumber);
        EventBase Save(EventBase ev, bool notify = true);
        EventBase Get(int id);
        EventDisplay GetLastEventInGame();
        IList<t> GetEventsByType<t>(GameEnums.EventTypeFO e, int? period) where t : EventBase;
        void Delete(int id);

        #endregion interface
    }
}
