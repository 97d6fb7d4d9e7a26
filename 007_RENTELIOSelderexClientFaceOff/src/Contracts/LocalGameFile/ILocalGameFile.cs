/*
 * Extends the shared local game file base with access to the face-off statistics Game domain
 * object.
 */
using RENTELIO.Selderex.Client.Common.Contracts.LocalGameFile;
using RENTELIO.Statistics.SingleGame.FaceOff.Domain;

namespace RENTELIO.Selderex.Client.FaceOff.Contracts.LocalGameFile
{
    internal interface ILocalGameFile : ILocalGameFileBase
    {
        RENTELIO.Statistics.SingleGame.FaceOff.Domain.Game Game { get; }
    }
}
