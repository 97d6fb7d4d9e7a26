// Stand-in for Prism (not served): Prism.Modularity.IModuleCatalog, the modules a PrismApplication
// starts, in the order they are added.
using System;

namespace Prism.Modularity
{
    public interface IModuleCatalog
    {
        /// <summary>
        /// moduleType implements IModule; it is resolved from the container.
        /// </summary>
        IModuleCatalog AddModule(Type moduleType);
    }
}
