/*
 * Declares the intermission statistics contract. It fetches remote per-player shot and FO figures
 * and GK statistics as ExecutionResult values, validates and saves IntermissionDTO and ShotsFODTO
 * data, and handles notes and the periods used for statistics.
 */
#region

using System.Collections.Generic;
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Client.Common.CommonTypes;
using RENTELIO.Selderex.Client.Game.Types;
using RENTELIO.Types.Infrastructure.Messages;

#endregion

namespace RENTELIO.Selderex.Client.Game.Contracts {
    public interface IIntermissionStatisticsService {
        bool ShotsHomeConnected { get; }
        bool ShotsGuestConnected { get; }
        /// <summary>
        /// StatsProxy call to fetch the individual shot statistics
        /// </summary>
        ExecutionResult<List<PlayerShotsFODTO>> GetRemoteIndividualShots(List<PlayerShotsFODTO> currentShotsFO,bool ishometeam, int? bindPeriod);
        /// <summary>
        /// Mirrors GetRemoteIndividualShots: it takes the current list, a home flag and an optional
        /// period, and wraps the result in an ExecutionResult.
        /// </summary>
        ExecutionResult<List<PlayerShotsFODTO>> GetRemoteIndividualFO(List<PlayerShotsFODTO> currentShotsFO, bool isHome, int? bindPeriod);
        ExecutionResult<IntermissionDTO> GetShotClientGKStats(IntermissionDTO currentstats, int periodnumber);
        BestPlayerType BestPlayerType { get; }
        IntermissionDTO IntermissionStatistics { get; }
        ExecutionResult ValidateSave(IntermissionDTO saveDTO);
        void Save(IntermissionDTO intermissionStatistics);
        bool ShotsFOClientExist { get; }
        ShotsFODTO ShotsFO { get; }
        /// <summary>
        /// ValidateSave is overloaded for IntermissionDTO and ShotsFODTO, and each overload returns
        /// an ExecutionResult for its matching Save.
        /// </summary>
        ExecutionResult ValidateSave(ShotsFODTO shotsFO);

        void Save(ShotsFODTO shotsFO);
        

        string GetNotes();

        void SaveNotes(string notes);
        List<Period> GetStatPeriods();
        bool UseStatsByPeriod { get; }
    }
}
