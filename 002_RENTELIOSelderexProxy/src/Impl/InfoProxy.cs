/*
 * Keeps a duplex WCF connection to the info service, joining a game under a name and client type,
 * sending chat, and forwarding service callbacks to the callback supplied at construction.
 * InfoProxyFactory creates an instance and calls Open, which stores the game id, name, type and
 * callback and calls Reconnect. Reconnect, Close, Quit and Say lock the instance and share the
 * single client field. Any failed step aborts the client and sets it to null, so IsClosed reads
 * true and the next Say reconnects. Callbacks and Hello run without the lock.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Threading;
using RENTELIO.Selderex.Proxy.Contracts;
using RENTELIO.Selderex.Proxy.Services.Info;
using RENTELIO.Selderex.Server.Types.ClientService;
using RENTELIO.Selderex.Server.Types.InfoService;
using static RENTELIO.Types.Enums.Base;
using RENTELIO.Types.Infrastructure.Messages;
using RENTELIO.Base.Enums;

namespace RENTELIO.Selderex.Proxy.Impl
{
    internal class InfoProxy : ProxyBase<IProxyConfiguration>, Contracts.IInfoProxy , IInfoServiceCallback
    {
        /// <summary>
        /// Open sets these once, and every Join in Reconnect reuses them, so each reconnection
        /// rejoins as the same game, name and client type.
        /// </summary>
        private int gameid;
        private string name;
        private IInfoProxyCallback callback;
        private ClientEnums.Type clientType;
        private InfoServiceClient client;

        protected override string Path()
        {
            return "/InfoService";
        }

        /// <summary>
        /// Aborts any current client without calling Leave. It then builds a duplex client whose
        /// InstanceContext routes service callbacks to this object and joins with the given
        /// context. A Join failure becomes a MessageException, and the finally leaves client null.
        /// </summary>
        public void Reconnect( ConnectionContext context )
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

                var success = false;

                try
                {
                    // reconnect here
                    var context2 = new InstanceContext( this );
                    client = new InfoServiceClient( context2, this.DuplexBinding, this.Address );

                    try
                    {
                        client.Join( context, gameid, name, clientType.ToId() );
                    }
                    catch (Exception ex)
                    {
                        throw new MessageException( "A connection to the infoserver could not be established. \n\nThe message is: {0}", ex.Message );
                    }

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
        /// Calls the current client directly, without the lock or a reconnect, so it needs a
        /// connection opened by Open. A ThreadInterruptedException is swallowed and the method just
        /// returns; any other exception propagates.
        /// </summary>
        public void Hello( ConnectionContext context )
        {
            try
            {
                client.Hello( context, gameid );
            }
            catch (ThreadInterruptedException)
            {
            }
        } 

        /// <summary>
        /// True before Open, after Close or Quit, after a failed reconnect, or when the channel has
        /// closed or faulted by itself.
        /// </summary>
        public bool IsClosed => client == null || client.State == CommunicationState.Closed || client.State == CommunicationState.Faulted;

        public void Open( ConnectionContext context, int gameid, string name, ClientEnums.Type type, Contracts.IInfoProxyCallback callback )
        {
            this.gameid = gameid;
            this.name = name;
            this.callback = callback;
            this.clientType = type;
            Reconnect( context );
        }

        /// <summary>
        /// Passes sayGoodbye through to Leave before closing. With no client it returns at once. On
        /// any failure the client is aborted and cleared, and Leave errors become MessageException.
        /// </summary>
        public void Close( ConnectionContext context, bool sayGoodbye )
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
                        client.Leave( context, sayGoodbye );
                    }
                    catch (Exception ex)
                    {
                        throw new MessageException( "A connection to the infoserver could not be established. \n\nThe message is: {0}", ex.Message );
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
        /// Same teardown as Close but without Leave. A throwing Close propagates unwrapped after
        /// the abort.
        /// </summary>
        public void Quit( ConnectionContext context )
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
        /// Sends the text as a chat message typed SELDEREXUser. A failed send gets one more
        /// attempt, and the second failure throws MessageException. Trace of a first failure: retry
        /// becomes false, Reconnect runs, and continue passes through the finally. Because success
        /// is false there, the finally aborts and clears that client, so the next pass reconnects
        /// at the top before resending.
        /// </summary>
        public void Say( ConnectionContext context, string msg )
        {
            lock ( this )
            {
                bool retry = true;

                while ( true )
                {
                    if ( client == null )
                    {
                        // A Reconnect failure here is outside the retry handling, so it leaves Say
                        // directly.
                        Reconnect( context );
                    }

                    var success = false;

                    try
                    {
                        try
                        {

                            client.Say( context, new ChatMessage { Message = msg, ChatMessageTypeId = ChatMessageType.SELDEREXUser.ToId() } );
                        }
                        catch (Exception ex)
                        {
                            if ( retry )
                            {
                                retry = false;
                                Reconnect( context );
                                continue;
                            }
                            throw new MessageException( "A connection to the infoserver could not be established. \n\nThe message is: {0}", ex.Message );
                        }

                        // Setting success before return keeps the finally from aborting the
                        // working client.
                        success = true;
                        return;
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

        }

        /// <summary>
        /// Service callbacks from here down forward unchanged to the callback stored by Open, so
        /// Open must run before any arrive.
        /// </summary>
        public void Ping( List<ClientEnums.Type> connectedclients )
        {
            this.callback.Ping( connectedclients );
        }


        public void ReceiveChat( List<ChatMessage> msg )
        {
            callback.ReceiveChat( msg );
        }

        public void ReceiveEventFile( EventFileMessage msg )
        {
            callback.ReceiveEventFile(msg);
        }

        /// <summary>
        /// Forwards to the callback's ReceiveRosterUpdated.
        /// </summary>
        public void ReceiveRosterUpdate(TeamRosterMessage msg)
        {
            this.callback.ReceiveRosterUpdated( msg );
        }

        public void QuitClient()
        {
            callback.QuitClient();
        }
    }

    internal class InfoProxyFactory : Contracts.IInfoProxyFactory
    {
        private readonly Func<InfoProxy> infoproxyfunc; 

        public InfoProxyFactory( Func<InfoProxy> infoproxyfunc )
        {
            this.infoproxyfunc = infoproxyfunc;
        }

        /// <summary>
        /// Returns a proxy that has already joined. A connection failure in Open propagates, and no
        /// proxy is returned.
        /// </summary>
        public IInfoProxy Construct(ConnectionContext context, int gameid, string name, ClientEnums.Type type, IInfoProxyCallback callback)
        {
            InfoProxy proxy = this.infoproxyfunc();

            proxy.Open( context, gameid, name, type, callback );

            return proxy;
        }
    }
}
