/*
 * Holds the process-wide Unity container, plus an optional child "game" container. Get builds the
 * main container on first use from the "RENTELIOSelderex.unity" section. SetAndConfigure replaces
 * it with a caller-supplied container and configures that. GetGameContainer needs the main
 * container to exist. DisposChild drops the child so that the next GetGameContainer makes a new
 * one. InvalidateTypes makes each ControlledLifetimeManager registration build a fresh object on
 * its next resolve.
 */
using System.Collections.Generic;
using System.Linq;
using Unity;

namespace RENTELIO.Selderex.Client.Infrastructure
{
    public sealed class Resolver
    {
        /// <summary>
        /// The one instance also serves as the lock object for every static member.
        /// </summary>
        static Resolver Instance = new Resolver();
        const string DefaultConfigSectionName = "RENTELIOSelderex.unity";

        Resolver()
        {
        }

        IUnityContainer container = null;
        IUnityContainer gameContainer = null;
        /// <summary>
        /// Configure is the UnityExtensions method, which throws if the section is missing.
        /// </summary>
        IUnityContainer GetUnity(string configname)
        {
            var unity = new UnityContainer();
            unity.Configure(configname);
            return unity;
        }

        public static IUnityContainer Get()
        {
            // The check runs first without the lock and again inside it, so two racing threads
            // build the container only once.
            if (Instance.container != null)
                return Instance.container;

            lock (Instance)
            {
                if (Instance.container != null)
                    return Instance.container;

                Instance.container = Instance.GetUnity(DefaultConfigSectionName);
            }
            return Instance.container;
        }

        public static IUnityContainer GetGameContainer()
        {
            if (Instance.gameContainer != null)
                return Instance.gameContainer;

            lock (Instance)
            {
                if (Instance.gameContainer != null)
                    return Instance.gameContainer;

                // Reads the field directly rather than through Get, so calling this before the
                // main container exists throws NullReferenceException.
                Instance.gameContainer = Instance.container.CreateChildContainer();
            }
            return Instance.gameContainer;
        }

        public static void DisposChild()
        {
            if (Instance.gameContainer == null)
                return;

            lock (Instance)
            {
                if (Instance.gameContainer == null)
                    return;
                
                Instance.gameContainer.Dispose();
                // Clearing the field after Dispose lets the next GetGameContainer create a fresh
                // child.
                Instance.gameContainer = null;
            }
        }

        public static IUnityContainer SetAndConfigure(IUnityContainer c, string configsectionname = DefaultConfigSectionName)
        {
            lock (Instance) {
                // Any previous container is replaced without being disposed.
                Instance.container = c;
                Instance.container.Configure(configsectionname);
            }
            return Instance.container;
        }

        public static void InvalidateTypes()
        {
            if (Instance.container == null)
                return;

            lock (Instance)
            {
                if (Instance.container == null)
                    return;

                // Registrations with other lifetime managers, such as the ones in
                // ContainerConfigurator, keep their instances.
                Instance.container.Registrations.Where(x => x.LifetimeManager != null && x.LifetimeManager is ControlledLifetimeManager).Select(x => x.LifetimeManager as ControlledLifetimeManager).ForEach(x => x.SetValid(false));
            }
        }

        public static void Clear()
        {
            // No lock and no Dispose; the next Get builds a new container, and an existing game
            // child still belongs to the old one.
            Instance.container = null;
        }
    }
}
