/*
 * Reads and writes raw game file bytes, either by game identification with an optional home or
 * guest side, or by path. It also parses event data from an XML document flagged as current or
 * not. Validation and import work from a path, and export and delete work from paths too.
 */
using System.Xml.Linq;
using RENTELIO.Base.Enums;
using RENTELIO.Statistics.SingleGame.Common.Domain;
using RENTELIO.Statistics.SingleGame.Common.Domain.Setup;

namespace RENTELIO.Selderex.Client.Common.Contracts.LocalGameFile
{
    public interface ILocalGameFileService
    {
        byte[] Get(GameIdentification gameidentification, GameEnums.HomeGuest? homeguest = null);
        void Save(GameIdentification gameidentification, byte[] data, GameEnums.HomeGuest? homeguest = null);
        void Save(string path, byte[] data);
        ImportValidationResult.EventData ParseEventData(XDocument doc, bool isCurrent);
        ImportValidationResult ValidateImport(string fromPath);
        ImportValidationResult.EventData Import(string fromPath);
        void Export(string fromPath, string toPath);
        void Delete(string path);
    }
}
