/*
 * Validates and imports a game file from a path, exports or deletes a game's file, and builds its
 * file name, optionally with the season prepended; the home or guest side may be null.
 */
using RENTELIO.Base.Enums;

namespace RENTELIO.Selderex.Client.Common.Contracts.LocalGameFile
{
    public interface ILocalGameFileHandler
    {
        ImportValidationResult ValidateImport(string fromPath);
        ImportValidationResult.EventData Import(string fromPath);
        string GameFileExtension { get; }

        string GetFileName(GameIdentification game, bool prependSeason, GameEnums.HomeGuest? homeguest);
        void Export(GameIdentification game, string toPath, GameEnums.HomeGuest? homeguest);
        void Delete(GameIdentification game, GameEnums.HomeGuest? homeguest);
    }
}
