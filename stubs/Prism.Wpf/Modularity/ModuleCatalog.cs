// Stand-in for Prism (not served): the module catalog that PrismApplication hands to
// ConfigureModuleCatalog; it keeps the module types in the order they are added.
using System;
using System.Collections.Generic;

namespace Prism.Modularity
{
    internal class ModuleCatalog : IModuleCatalog
    {
        private readonly List<Type> _modules = new List<Type>();

        public IList<Type> Modules
        {
            get { return _modules; }
        }

        public IModuleCatalog AddModule(Type moduleType)
        {
            if (moduleType == null)
                throw new ArgumentNullException("moduleType");
            _modules.Add(moduleType);
            return this;
        }
    }
}
