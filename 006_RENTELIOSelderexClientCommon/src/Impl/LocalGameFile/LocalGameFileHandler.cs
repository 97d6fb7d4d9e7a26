/*
 * Turns a game identification into its local file path through the client configuration. Export
 * and delete by path, import validation and import are all passed to the local game file service.
 */
using System.IO;

using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Client.Common.Contracts.LocalGameFile;
using RENTELIO.Selderex.Client.Infrastructure.Contracts.Configuration;

namespace RENTELIO.Selderex.Client.Common.Impl.LocalGameFile
{
    public class LocalGameFileHandler : ILocalGameFileHandler
    {
        private const string _GameExtension = "selderex";

        
        private IClientConfiguration _ClientConfig;
        private ILocalGameFileService _LocalGameFileService;

        public LocalGameFileHandler(IClientConfiguration cc, ILocalGameFileService lgfs)
        {
            _ClientConfig = cc;
            _LocalGameFileService = lgfs;
        }

        /// <summary>
        /// The configuration builds the path from the season id, the game number and the optional
        /// home/guest side. A null side is passed through unchanged, so every file operation here
        /// uses the same path for a given game and side.
        /// </summary>
        private string getFilePath(GameIdentification game, GameEnums.HomeGuest? homeguest)
        {
            return _ClientConfig.GameFileName(game.SeasonId, game.GameNumber, homeguest);
        }

        /// <summary>
        /// The extension is fixed and has no leading dot.
        /// </summary>
        public string GameFileExtension
        {
            get
            {
                return _GameExtension;
            }
        }

        /// <summary>
        /// With prependSeason set, the season id comes first. For example, season 12 and file g.selderex
        /// give 12_g.selderex.
        /// </summary>
        public string GetFileName(GameIdentification game, bool prependSeason, GameEnums.HomeGuest? homeguest)
        {
            // Only the file name part of the configured path is kept, so directories never appear
            // in the result.
            string fileName = Path.GetFileName(getFilePath(game, homeguest));
            if (prependSeason)
                return string.Format("{0}_{1}", game.SeasonId, fileName);
            return fileName;
        }

        public ImportValidationResult ValidateImport(string fromPath)
        {
            return _LocalGameFileService.ValidateImport(fromPath);
        }

        public ImportValidationResult.EventData Import(string fromPath)
        {
            return _LocalGameFileService.Import(fromPath);
        }

        /// <summary>
        /// The source is the configured game file path, and toPath is passed on as given.
        /// </summary>
        public void Export(GameIdentification game, string toPath, GameEnums.HomeGuest? homeguest)
        {
            string filename = getFilePath(game, homeguest);
            _LocalGameFileService.Export(filename, toPath);
        }

        public void Delete(GameIdentification game, GameEnums.HomeGuest? homeguest)
        {
            string filename = getFilePath(game, homeguest);
            _LocalGameFileService.Delete(filename);
        }
    }
}
