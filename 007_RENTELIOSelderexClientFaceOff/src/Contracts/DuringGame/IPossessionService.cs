/*
 * Declares the possession-tracking contract used during a game. Callers can query possession time,
 * face-offs and icings per period and per home or guest team, look up offensive and defensive
 * zones, and read or set the current team and zone.
 */
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Client.Common;
using RENTELIO.Selderex.Client.FaceOff.Types;

namespace RENTELIO.Selderex.Client.FaceOff.Contracts.DuringGame
{
    public interface IPossessionService
    {
        bool UsePossession { get; }

        bool PeriodHasStatistics(int periodnumber);
        /// <summary>
        /// The period number is nullable, so callers may pass null here and in GetFaceOffs and
        /// GetIcings; the meaning of null is set by the implementation.
        /// </summary>
        PossessionDisplay GetPossessionTime(int? periodnumber, GameEnums.HomeGuest t);
        FaceOffStatsDisplay GetFaceOffs(int? periodnumber, GameEnums.HomeGuest t);
        IcingStatsDisplay GetIcings(int? periodnumber, GameEnums.HomeGuest t);

        GameEnums.Zone GetOffensiveZone(GameEnums.HomeGuest t, int period);
        GameEnums.Zone GetDefensiveZone(GameEnums.HomeGuest t, int period);
        void InsertTeamChange(PossTeamChanged tc, GameEnums.HomeGuest? team);
        GameEnums.HomeGuest? GetCurrentTeam();
        /// <summary>
        /// Returns the PossTeamChanged produced by the change. Time is optional and defaults to
        /// null, and notify defaults to true.
        /// </summary>
        PossTeamChanged SetCurrentTeam(GameEnums.HomeGuest? team, RENTELIO.Selderex.Client.Common.CommonTypes.PeriodLookup period, int? time = null, bool notify = true);
        
        GameEnums.Zone GetCurrentZone();
        /// <summary>
        /// Returns the PossZoneChanged for the new zone, and time defaults to null.
        /// </summary>
        PossZoneChanged SetCurrentZone(GameEnums.Zone zone, int? time = null);
        bool ZonesAreNeighbours(GameEnums.Zone z1, GameEnums.Zone z2);
        bool PeriodHasZoneChanges(int period);
    }
}
