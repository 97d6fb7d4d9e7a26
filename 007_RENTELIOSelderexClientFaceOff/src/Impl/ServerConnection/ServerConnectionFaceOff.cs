using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Client.Common.Impl.ServerConnection;

namespace RENTELIO.Selderex.Client.FaceOff.Impl.ServerConnection
{
    /// <summary>
    /// Adds no members; it gives the face-off client its own IServerConnection type built on
    /// ServerConnectionBase.
    /// </summary>
    public class ServerConnectionFaceOff : ServerConnectionBase, IServerConnection
    {

    }
}
