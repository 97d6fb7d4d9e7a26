/*
 * Keeps a duplex WCF connection to the game clock service for one game and client type,
 * subscribing under the host's IPv4 address. The service's Ping callbacks are passed on to a
 * callback the caller supplies. GameClockProxyFactory creates an instance, looks up the IP and
 * calls Open, which stores that state and calls Reconnect. Reconnect, Close and Quit all lock the
 * instance and manage the single client field. After any failure the client is aborted and null,
 * so IsClosed reports true.
 */
using System;
using System.Linq;
using System.ServiceModel;
using RENTELIO.Selderex.Proxy.Services.GameClock;
using RENTELIO.Types.Infrastructure.Messages;
using RENTELIO.Base.Enums;

namespace RENTELIO.Selderex.Proxy.Impl
{
    internal class GameClockProxy : ProxyBase<IProxyConfiguration>, Contracts.IGameClockProxy , IGameClockServiceCallback
    {
        /// <summary>
        /// Open sets these. Close unsubscribes with the same game, type and IP that the last
        /// Subscribe used.
        /// </summary>
        private int GameId = 0;
        private string IpAddress;
        private Contracts.IGameClockProxyCallback callback = null;
        private ClientEnums.Type ClientType;
        private GameClockServiceClient client;

        protected override string Path()
        {
            return "/GameClockService";
        }

        protected override string ProxyAddress(IProxyConfiguration config)
        {
            return config.ServiceAddress;
        }

        /// <summary>
        /// Drops any existing client with Abort rather than Close, so no UnSubscribe is sent for
        /// the old connection. The new client's InstanceContext wraps this object, so service
        /// callbacks arrive at Ping.
        /// </summary>
        public void Reconnect()
        {
            lock ( this )
            {
                try
                {
                    if ( client != null )
                    {
                        client.Abort();
                    }
                }
                finally
                {
                    client = null;
                }

                bool success = false;

                try
                {
                    var serviceContext = new InstanceContext( this );
                    // reconnect here
                    client = new GameClockServiceClient( serviceContext, this.DuplexBinding, this.Address );

                    try
                    {
                        // Replaces the stored IP when the host's current IPv4 address differs, so
                        // Subscribe reports the present address.
                        if ( !String.Equals( this.IpAddress , this.GetIp(), StringComparison.Ordinal ) )
                        {
                            this.IpAddress = this.GetIp();
                        }
                        client.Subscribe( GameId, ClientType.ToId(), IpAddress );
                    }
                    catch ( Exception ex )
                    {
                        // Any Subscribe failure is rewrapped as a MessageException carrying the
                        // original message text.
                        throw new MessageException( "A connection to the clockserver could not be established. \n\nThe message is: {0}", ex.Message );
                    }

                    success = true;
                }
                finally
                {
                    // Runs on every failure path, so a failed reconnect leaves client null rather
                    // than half-open.
                    if ( !success )
                        try
                        {
                            if ( client != null )
                            {
                                client.Abort();
                            }
                        }
                        finally
                        {
                            client = null;
                        }
                }
            }
        }

        /// <summary>
        /// True before the first connect, after Close or Quit, after a failed reconnect, or when
        /// the channel has closed or faulted on its own.
        /// </summary>
        public bool IsClosed => client == null || client.State == CommunicationState.Closed || client.State == CommunicationState.Faulted;

        public void Open(int gameid, ClientEnums.Type type, string ipAddress, Contracts.IGameClockProxyCallback callback)
        {
            this.GameId = gameid;
            this.callback = callback;
            this.ClientType = type;
            this.IpAddress = ipAddress;
            Reconnect();
        }

        /// <summary>
        /// Sends UnSubscribe before closing the channel. It does nothing when no client exists. If
        /// either step throws, the client is aborted and cleared, and UnSubscribe errors surface as
        /// MessageException.
        /// </summary>
        public void Close()
        {
            lock ( this )
            {
                if ( client == null )
                    return;

                var success = false;

                try
                {
                    try
                    {
                        client.UnSubscribe( GameId, ClientType.ToId(), IpAddress );
                    }
                    catch (Exception ex)
                    {
                        throw new MessageException( "A connection to the clockserver could not be established. \n\nThe message is: {0}", ex.Message);
                    }

                    client.Close();
                    client = null;
                    success = true;
                }
                finally
                {
                    if ( !success )
                    {
                        try
                        {
                            if ( client != null )
                            {
                                client.Abort();
                            }
                        }
                        finally
                        {
                            client = null;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Closes the channel without UnSubscribe. A throwing Close is not rewrapped; it propagates
        /// after the client is aborted.
        /// </summary>
        public void Quit()
        {
            lock ( this )
            {
                if ( client == null )
                    return;

                var success = false;

                try
                {

                    client.Close();
                    client = null;
                    success = true;
                }
                finally
                {
                    if ( !success )
                    {
                        try
                        {
                            if ( client != null )
                            {
                                client.Abort();
                            }
                        }
                        finally
                        {
                            client = null;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A service callback with no lock. It needs Open to have set callback, and it converts the
        /// array to a list, passing null through.
        /// </summary>
        public void Ping(ConnectedComputer[] connectedClients)
        {
            this.callback.Ping( connectedClients != null ? connectedClients.ToList() : null );
        }
    }

    internal class GameClockProxyFactory : Contracts.IGameClockProxyFactory
    {
        private readonly Func<GameClockProxy> clockproxyfunc;

        public GameClockProxyFactory( Func<GameClockProxy> proxyfunc )
        {
            this.clockproxyfunc = proxyfunc;
        }

        /// <summary>
        /// Returns a subscribed proxy. A connection failure in Open propagates as MessageException,
        /// and no proxy is returned.
        /// </summary>
        public Contracts.IGameClockProxy Construct(int gameid, ClientEnums.Type type, Contracts.IGameClockProxyCallback callback)
        {
            var proxy = this.clockproxyfunc();

            var ip = proxy.GetIp();

            proxy.Open( gameid, type, ip, callback );

            return proxy;
        }
    }
}
