/*
 * Extends ILocalGameFileBase with a read-only Game property of the single-game domain Game type.
 */
using RENTELIO.Selderex.Client.Common.Contracts.LocalGameFile;

namespace RENTELIO.Selderex.Client.Game.Contracts
{
    internal interface ILocalGameFile : ILocalGameFileBase
    {
        RENTELIO.Statistics.SingleGame.Game.Domain.Game Game { get; }
    }
}
