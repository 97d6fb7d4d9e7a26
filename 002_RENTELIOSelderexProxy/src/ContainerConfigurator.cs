/*
 * Registers the proxy implementations with Unity under their contracts. The client proxies are
 * registered as container-wide singletons. The info and game clock factories are registered
 * without a lifetime manager, so each resolve builds a new factory.
 */
using RENTELIO.Selderex.Infrastructure;
using RENTELIO.Selderex.Proxy.Contracts;
using RENTELIO.Selderex.Proxy.Impl;
using Unity;
using Unity.Lifetime;


namespace RENTELIO.Selderex.Proxy
{
    public class ContainerConfigurator : IContainerConfigurator
    {
        public void ConfigureTypes(IUnityContainer container)
        {
            // ContainerControlledLifetimeManager keeps one instance per container, so every
            // consumer resolving ICommonClientProxy shares the same proxy.
            container.RegisterType<ICommonClientProxy, CommonClientProxy>(new ContainerControlledLifetimeManager());
            container.RegisterType<IGameClientProxy, GameClientProxy>(new ContainerControlledLifetimeManager());
            container.RegisterType<IAdminToolClientProxy, AdminToolClientProxy>(new ContainerControlledLifetimeManager());
            container.RegisterType<IInfoProxyFactory, InfoProxyFactory>();
            container.RegisterType<IGameClockProxyFactory, GameClockProxyFactory>();
            container.RegisterType<IStatisticsClientProxy, StatisticsClientProxy>(new ContainerControlledLifetimeManager());
            container.RegisterType<IBroadcastClientProxy, BroadcastClientProxy>(new ContainerControlledLifetimeManager());
        }

        public void ConfigureInstances(IUnityContainer container)
        {
            //no instances to register until yet
        }
    }
}
