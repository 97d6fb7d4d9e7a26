// Stand-in for Prism (not served): the Unity container behind IContainerRegistry and
// IContainerProvider, and GetContainer() that hands it out (Prism.Unity).
using System;
using Prism.Ioc;
using Unity;

namespace Prism.Unity
{
    internal class UnityContainerExtension : IContainerRegistry, IContainerProvider
    {
        public UnityContainerExtension(IUnityContainer container)
        {
            Instance = container;
        }

        public IUnityContainer Instance { get; private set; }

        public object Resolve(Type type)
        {
            return Instance.Resolve(type, null);
        }
    }

    public static class PrismIocExtensions
    {
        public static IUnityContainer GetContainer(this IContainerRegistry containerRegistry)
        {
            return ((UnityContainerExtension)containerRegistry).Instance;
        }
    }
}
