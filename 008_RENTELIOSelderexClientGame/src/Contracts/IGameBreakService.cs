/*
 * Declares the game break contract: list all breaks or only those of one GameBreakType, record a
 * GameBreakEvent with Save, and resume play.
 */
#region

using System.Collections.Generic;
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Client.Game.Types;
using RENTELIO.Selderex.Client.Game.Types.GameEvents;

#endregion

namespace RENTELIO.Selderex.Client.Game.Contracts {
    public interface IGameBreakService {
        List<GameBreak> GetAllGameBreaks();
        List<GameBreak> GetAllGameBreaks(GameEnums.GameBreakType type);
        void ResumeGame();
        void Save(GameBreakEvent ev);
    }
}
