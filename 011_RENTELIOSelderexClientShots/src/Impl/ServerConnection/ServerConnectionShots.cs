/*
 * Shots-specific server connection that takes all its behavior unchanged from
 * ServerConnectionBase.
 */
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Client.Common.Impl.ServerConnection;

namespace RENTELIO.Selderex.Client.Shots.Impl.ServerConnection
{
	public class ServerConnectionShots : ServerConnectionBase, IServerConnection
	{

	}
}
