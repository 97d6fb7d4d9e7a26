#region

using System.Collections.Generic;
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Client.Game.Types;
using RENTELIO.Types.Infrastructure.Messages;

#endregion

namespace RENTELIO.Selderex.Client.Game.Contracts {
    public interface ITeamOfficialService {
        /// <summary>
        /// Methods take no team id; all act on this TeamId.
        /// </summary>
        int TeamId { get; }
        bool SetupValid { get; }
        List<TeamOfficial> GetAllTeamOfficials();
        TeamOfficial GetTeamOfficial(TeamEnums.OfficialType type);
        void Refresh();
        /// <summary>
        /// Save returns void, so check ValidateSave's result first.
        /// </summary>
        ExecutionResult ValidateSave(List<TeamOfficial> saveList);
        void Save(List<TeamOfficial> saveList);
        void UpdateSetupValid();
    }

    /// <summary>
    /// The team official service of the home side.
    /// </summary>
    public interface IHomeTeamOfficialService : ITeamOfficialService {
    }

    /// <summary>
    /// The team official service of the guest side.
    /// </summary>
    public interface IGuestTeamOfficialService : ITeamOfficialService {
    }
}
