/*
 * Declares operations over game official records identified by name and official type: listing all
 * or by type, single lookup, adding, deleting, and a separate Save call.
 */
using System.Collections.Generic;
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Client.Game.Types;

namespace RENTELIO.Selderex.Client.Game.Contracts.BeforeGame
{
    public interface ICachedGameOfficialsStore
    {
        List<GameOfficialDTO> GetAll();
        void Delete(GameEnums.OfficialType type, string name);
        void Save();
        void Add(GameOfficialDTO dto);
        List<GameOfficialDTO> GetAll(GameEnums.OfficialType type);
        GameOfficialDTO Get(string name, GameEnums.OfficialType type);
    }
}
