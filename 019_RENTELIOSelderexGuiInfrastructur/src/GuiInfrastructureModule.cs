/*
 * Prism module that, during type registration, maps the message box and shutdown contracts to
 * their implementations in the Unity container; it does nothing once initialised.
 */
using Prism.Ioc;
using Prism.Modularity;
using Prism.Unity;
using RENTELIO.Selderex.Gui.Infrastructure.Contracts;
using RENTELIO.Selderex.Gui.Infrastructure.Impl;
using RENTELIO.Selderex.Gui.Infrastructure.MessageBox;
using Unity;
using Unity.Lifetime;

namespace RENTELIO.Selderex.Gui.Infrastructure
{
    /// <summary>
    /// First module of every program: registers the dialog and shutdown services of this part.
    /// </summary>
    public class GuiInfrastructureModule : IModule
    {
        public void RegisterTypes(IContainerRegistry containerRegistry)
        {
            var container = containerRegistry.GetContainer();
            // ContainerControlledLifetimeManager makes each one a single instance per container,
            // so every resolver shares the same ShutdownService and its shutting-down flag.
            container.RegisterType<IMessageBoxService, MessageBoxService>(new ContainerControlledLifetimeManager());
            container.RegisterType<IShutdownService, ShutdownService>(new ContainerControlledLifetimeManager());
        }

        public void OnInitialized(IContainerProvider containerProvider)
        {
        }
    }
}
