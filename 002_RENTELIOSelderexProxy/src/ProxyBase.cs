/*
 * Builds WCF clients over net.tcp for one service contract. Unity calls SetServices after
 * resolving a proxy; it joins the configured service address with the subclass path and builds the
 * request and duplex bindings. Each Call then runs through Use, which creates a fresh channel
 * factory and channel, runs the delegate and closes the channel. Use turns any transport failure
 * into a MessageException, and Call turns an error result from the server into the exception that
 * result creates. IsAvailable probes the same endpoint by opening and closing a channel.
 */
using System;
using System.IO;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using RENTELIO.Types.Infrastructure.Messages;
using Unity;

namespace RENTELIO.Selderex.Proxy
{
    public abstract class ProxyBase<TproxyConfig> where TproxyConfig : IProxyConfiguration
    {
        const int MaxMsgSize = 10000000;

        /// <summary>
        /// This defaults to one minute. An override changes the send timeout of Binding and the
        /// operation timeout set on each channel in Use and IsAvailable. It does not change
        /// DuplexBinding, which fixes its own timeout at ten seconds.
        /// </summary>
        protected virtual TimeSpan SendTimeout => new TimeSpan(0, 1, 0);
        protected abstract string Path();

        protected EndpointAddress Address { get; private set; }
        protected Binding Binding { get; private set; }
        protected Binding DuplexBinding { get; private set; }

        protected virtual string ProxyAddress(TproxyConfig config)
        {
            return config.ServiceAddress;
        }

        /// <summary>
        /// Unity invokes this after construction and resolves the configuration from the container.
        /// Subclasses can change the base address through ProxyAddress and must supply Path.
        /// </summary>
        [InjectionMethod]
        public void SetServices(TproxyConfig configuration)
        {
            // Path is appended with no separator, so one of the two parts must carry the slash.
            // For example, an address ending in a slash plus a path of Game gives that address
            // followed by Game.
            var address = $"{ProxyAddress(configuration)}{Path()}";
            
            Address = new EndpointAddress(address);
            Binding = createNetTcpBinding();
            DuplexBinding = createDuplexNetTcpBinding();
        }

        private Binding createBasicHttpBinding()
        {
            return new BasicHttpBinding
                {
                    OpenTimeout = TimeSpan.FromSeconds(15),
                    ReceiveTimeout = TimeSpan.FromMinutes(10),
                    MaxReceivedMessageSize = 1000000,
                    ReaderQuotas =
                                    {
                                        MaxArrayLength = 1000000,
                                        MaxStringContentLength = 1000000
                                    }
                };
        }

        private Binding createWS2007HttpBinding()
        {
            return new WS2007HttpBinding
                {
                    OpenTimeout = TimeSpan.FromSeconds(15),
                    ReceiveTimeout = TimeSpan.FromMinutes(10),
                    MaxReceivedMessageSize = 1000000,
                    ReaderQuotas =
                                    {
                                        MaxArrayLength = 1000000,
                                        MaxStringContentLength = 1000000
                                    }
                };
        }

        private Binding createNetTcpBinding()
        {
            return new NetTcpBinding
                {
                    OpenTimeout = TimeSpan.FromSeconds(15),
                    ReceiveTimeout = TimeSpan.FromSeconds(20),
                    MaxReceivedMessageSize = 1000000,
                    ReaderQuotas =
                                    {
                                        MaxArrayLength = 1000000,
                                        MaxStringContentLength = 1000000
                                    },
                    Security =
                                    {
                                        Mode = SecurityMode.None
                                    },
                    SendTimeout = SendTimeout
                };
        }

        private Binding createDuplexNetTcpBinding()
        {
            // This matches Binding except for two settings: it adds a reliable session and has a
            // fixed ten-second send timeout that ignores SendTimeout.
            return new NetTcpBinding
                {
                    OpenTimeout = TimeSpan.FromSeconds(15),
                    ReceiveTimeout = TimeSpan.FromSeconds(20),
                    MaxReceivedMessageSize = 1000000,
                    ReaderQuotas =
                                    {
                                        MaxArrayLength = 1000000,
                                        MaxStringContentLength = 1000000
                                    },
                    Security =
                                    {
                                        Mode = SecurityMode.None
                                    },
                    ReliableSession =
                                    {
                                        Enabled = true
                                    },
                    SendTimeout = TimeSpan.FromSeconds(10)
                };
        }
    }

    public abstract class ProxyBase<TInterface, TproxyConfig> : ProxyBase<TproxyConfig> where TproxyConfig : IProxyConfiguration
    {
        public delegate void UseServiceDelegate<in T>(T proxy);

        private T Construct<T>(params object[] args)
        {
            // When called with no arguments, T needs a public parameterless constructor, or
            // Activator throws.
            return (T)Activator.CreateInstance(typeof(T), args);
        }

        protected TResult Call<TResult>(Func<TInterface, TResult> f, bool ignoreComEx = false, bool handleEx = true)
            where TResult : ExecutionResult
        {
            // Call returns this default-constructed result when the channel cast yields null and
            // the delegate never runs.
            var result = Construct<TResult>();

            Use(serviceProxy =>
                    {
                        result = f(serviceProxy);
                    }, result, ignoreComEx, handleEx);

            // If f returns null, Call returns null. An error result is converted here, outside
            // Use, so it is not rewrapped as a connection failure.
            if (result != null && result.HasError)
            {
                throw result.CreateException();
            }

            return result;
        }

        private void Use<TResult>(UseServiceDelegate<TInterface> codeBlock, TResult er, bool ignoreComEx = false,
                                 bool handleEx = true)
            where TResult : ExecutionResult
        {
            // Each call builds a new factory, and the finally block aborts it whether or not the
            // call succeeded.
            var factory = new ChannelFactory<TInterface>(Binding, Address);

            var original = "";
            IClientChannel proxy = null;

            try
            {
                proxy = factory.CreateChannel() as IClientChannel;

                var maxItemsInObjectGraphLow = Int32.MaxValue;

                // Records the smallest MaxItemsInObjectGraph across the contract's operations and
                // raises each operation's limit to Int32.MaxValue.
                foreach (var operationDescription in factory.Endpoint.Contract.Operations)
                {
                    var dataContractBehavior = operationDescription.Behaviors.
                        Find<DataContractSerializerOperationBehavior>() as DataContractSerializerOperationBehavior;

                    if (dataContractBehavior != null)
                    {
                        maxItemsInObjectGraphLow = Math.Min(maxItemsInObjectGraphLow, dataContractBehavior.MaxItemsInObjectGraph);
                        dataContractBehavior.MaxItemsInObjectGraph = Int32.MaxValue;
                    }
                }

                original += $"Lowest MaxItemsInObjectGraph: {maxItemsInObjectGraphLow}";
                // If the created channel is not an IClientChannel, nothing is sent and no error is
                // raised.
                if (proxy != null)
                {
                    proxy.OperationTimeout = SendTimeout;
                    proxy.Open();
                    codeBlock((TInterface)proxy);
                    proxy.Close();
                }
            }
            catch (Exception ex)
            {
                // Failures from opening the channel, from the delegate itself or from closing all
                // land here. The channel is aborted rather than closed, because closing a faulted
                // channel throws. Only the message text is carried into the MessageException.
                if (proxy != null) proxy.Abort();
                throw new MessageException("A connection to the server could not be established. \n\nThe message is: {0}", ex.Message);
            }
            finally
            {
                factory.Abort();
            }
        }

        /// <summary>
        /// Reports whether a channel to the endpoint opens and closes within SendTimeout, and any
        /// exception gives false. It also returns true when the cast yields null, because no
        /// connection is attempted then.
        /// </summary>
        protected bool IsAvailable()
        {
            var factory = new ChannelFactory<TInterface>(Binding, Address);

            IClientChannel proxy = null;

            try
            {
                proxy = factory.CreateChannel() as IClientChannel;

                if (proxy != null)
                {
                    proxy.OperationTimeout = SendTimeout;
                    proxy.Open();
                    proxy.Close();
                }

                return true;
            }
            catch (Exception)
            {
                if (proxy != null) proxy.Abort();
                return false;
            }
            finally
            {
                factory.Abort();
            }
        }
    }
}
