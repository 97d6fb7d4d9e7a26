// Stand-in for Prism (not served): Prism.Modularity.IModule, a part of the program that registers its
// types and views when PrismApplication starts.
using Prism.Ioc;

namespace Prism.Modularity
{
    public interface IModule
    {
        void RegisterTypes(IContainerRegistry containerRegistry);

        void OnInitialized(IContainerProvider containerProvider);
    }
}
