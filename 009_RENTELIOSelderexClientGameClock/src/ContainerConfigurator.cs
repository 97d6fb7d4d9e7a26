/*
 * Registers GameClockService with the Unity container under a container-controlled lifetime, so
 * every resolution of IGameClockService from that container returns one shared instance; no
 * ready-made instances are registered.
 */
using RENTELIO.Selderex.Client.GameClock.Impl;
using Unity.Lifetime;

namespace RENTELIO.Selderex.Client.GameClock
{
    using Unity;

    using RENTELIO.Selderex.Client.GameClock.Contracts;
    using RENTELIO.Selderex.Infrastructure;

    public class ContainerConfigurator : IContainerConfigurator
    {
        public void ConfigureTypes(IUnityContainer container)
        {
            container.RegisterType<IGameClockService, GameClockService>(new ContainerControlledLifetimeManager()); //Singleton
        }

        public void ConfigureInstances(IUnityContainer container)
        {
        }
    }
}
