/*
 * Registers this client's infrastructure services with a Unity container, each under
 * ContainerControlledLifetimeManager, so every service has one shared instance. The broadcast
 * services, ManualProvider and BroadcastConfiguration get their settings through the single
 * ConfigProvider registered beside them. ControlledLifetimeManager is a hierarchical lifetime
 * manager that can be told to forget its stored object once. Resolver.InvalidateTypes switches
 * every such manager off through SetValid(false). The next lookup then finds no value and switches
 * itself back on.
 */
using RENTELIO.Selderex.Client.Infrastructure.Contracts.Broadcast;
using RENTELIO.Selderex.Client.Infrastructure.Contracts.Configuration;
using RENTELIO.Selderex.Client.Infrastructure.Contracts.Manual;
using RENTELIO.Selderex.Client.Infrastructure.Contracts.Teardown;
using RENTELIO.Selderex.Client.Infrastructure.Impl;
using RENTELIO.Selderex.Client.Infrastructure.Impl.Broadcast;
using RENTELIO.Selderex.Client.Infrastructure.Impl.Configuration;
using RENTELIO.Selderex.Client.Infrastructure.Impl.Manual;
using RENTELIO.Selderex.Client.Infrastructure.Impl.Teardown;
using RENTELIO.Selderex.Infrastructure;
using RENTELIO.Selderex.Types.Infrastructure;
using RENTELIO.Types.Contracts;
using Unity;
using Unity.Lifetime;

namespace RENTELIO.Selderex.Client.Infrastructure
{
    class ContainerConfigurator : IContainerConfigurator
    {
        /// <summary>
        /// Called by UnityExtensions.Configure for each named IContainerConfigurator. All
        /// configurators run ConfigureTypes before any of them runs ConfigureInstances.
        /// </summary>
        public void ConfigureTypes(IUnityContainer container)
        {
            // With ContainerControlledLifetimeManager the container builds each service on first
            // resolve and returns that same object afterwards.
            container.RegisterType<IBroadcastConfiguration, BroadcastConfiguration>(new ContainerControlledLifetimeManager());
            container.RegisterType<IConfigProvider, ConfigProvider>(new ContainerControlledLifetimeManager());
            container.RegisterType<ISupportProvider, ManualProvider>(new ContainerControlledLifetimeManager());
            container.RegisterType<IInternalBroadcastService, InternalBroadcastService>(new ContainerControlledLifetimeManager());
            container.RegisterType<IExternalBroadcastService, ExternalBroadcastService>(new ContainerControlledLifetimeManager());
            container.RegisterType<ITCPBroadcastService, TCPBroadcastService>(new ContainerControlledLifetimeManager());
            container.RegisterType<ITranslatorConfiguration, TranslatorConfiguration>(new ContainerControlledLifetimeManager());
            container.RegisterType<ITranslator, Translator>(new ContainerControlledLifetimeManager());
            container.RegisterType<IRegionRegistrationService, RegionRegistrationService>(new ContainerControlledLifetimeManager());
            container.RegisterType<IDisposeableRegistrationService, DisposeableRegistrationService>(new ContainerControlledLifetimeManager());
            container.RegisterType<IEventSubscriptionsService, EventSubscriptionService>(new ContainerControlledLifetimeManager());
        }

        /// <summary>
        /// Left empty because this configurator registers no prebuilt instances.
        /// </summary>
        public void ConfigureInstances(IUnityContainer container)
        {
        }
    }

    public class ControlledLifetimeManager : HierarchicalLifetimeManager
    {
        /// <summary>
        /// True means lookups behave as in HierarchicalLifetimeManager; false makes the next lookup
        /// miss exactly once.
        /// </summary>
        bool IsValid = true;
        public ControlledLifetimeManager() : base()
        {
        }

        protected override object SynchronizedGetValue(ILifetimeContainer container = null)
        {
            if (IsValid)
                return base.SynchronizedGetValue(container);

            // The flag is reset before reporting the miss. The container then builds and stores a
            // fresh object, and later lookups return that one.
            IsValid = true;
            return NoValue;
        }

        /// <summary>
        /// Resolver.InvalidateTypes passes false here for every registration that uses this
        /// manager.
        /// </summary>
        public void SetValid(bool valid)
        {
            IsValid = valid;
        }
    }
}
