/*
 * Extends the shared local game file contract with access to the shots domain Game currently
 * loaded.
 */
namespace RENTELIO.Selderex.Client.Shots.Contracts
{
    using RENTELIO.Selderex.Client.Common.Contracts.LocalGameFile;
    using RENTELIO.Statistics.SingleGame.Shots.Domain;

    internal interface ILocalGameFile : ILocalGameFileBase
    {
        /// <summary>
        /// Gets the current game. 
        /// </summary>
        Game Game { get; }
    }
}
