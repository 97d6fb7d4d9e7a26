/*
 * Declares the contract for a game's referees and other game officials. It covers searching and
 * listing referees, reading officials by type, a cache of officials with its own read and delete,
 * and setting the score keeper. Saving takes both lists together.
 */
#region

using System.Collections.Generic;
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Client.Game.Types;
using RENTELIO.Types.Infrastructure.Messages;

#endregion

namespace RENTELIO.Selderex.Client.Game.Contracts {
    public interface IGameOfficialService {
        bool SetupValid { get; }

        #region Referee

        List<RefereeDTO> Search(string searchstring, bool allreferees);
        List<RefereeDTO> GetAllReferees();
        List<RefereeDTO> GetAllRefereesInGame();
        RefereeDTO GetRefereeInGame(int? sort, RefereeEnums.Type type);

        #endregion

        #region GameOfficial

        List<GameOfficialDTO> GetAllGameOfficials();

        List<GameOfficialDTO> GetCachedGameOfficials(GameEnums.OfficialType? type);

        void DeleteCachedOfficial(GameEnums.OfficialType type, string name);

        GameOfficialDTO GetGameOfficial(GameEnums.OfficialType type);

        void SetScoreKeeper(string sk);

        #endregion

        /// <summary>
        /// Returns an ExecutionResult for the same pair of lists that Save takes, so the pair can
        /// be checked before Save is called.
        /// </summary>
        ExecutionResult ValidateSave(List<GameOfficialDTO> offSaveList, List<RefereeDTO> refSavelist);
        void Save(List<GameOfficialDTO> offSaveList, List<RefereeDTO> refSavelist);
    }
}
