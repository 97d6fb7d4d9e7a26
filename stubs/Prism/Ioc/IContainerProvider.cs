// Stand-in for Prism (not served): Prism.Ioc.IContainerProvider, the container that resolves types
// (PrismApplication.Container, IModule.OnInitialized).
using System;

namespace Prism.Ioc
{
    public interface IContainerProvider
    {
        object Resolve(Type type);
    }

    public static class IContainerProviderExtensions
    {
        public static T Resolve<T>(this IContainerProvider provider)
        {
            return (T)provider.Resolve(typeof(T));
        }
    }
}
