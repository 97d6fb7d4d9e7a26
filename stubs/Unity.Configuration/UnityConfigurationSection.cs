// Stand-in for Unity.Configuration (not served): Microsoft.Practices.Unity.Configuration.UnityConfigurationSection,
// the <unity> section of an app's config file, registering the types it names into a container. Only
// this part of the Unity XML is read: <alias alias type/>, <namespace name/>, <assembly name/> and
// <container name> holding <register type mapTo name> with an optional <lifetime type/>.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Reflection;
using System.Xml;
using System.Xml.Linq;
using Unity;
using Unity.Lifetime;

namespace Microsoft.Practices.Unity.Configuration
{
    public class UnityConfigurationSection : ConfigurationSection
    {
        /// <summary>
        /// Short lifetime names of the Unity XML, besides the class names of Unity.Lifetime and aliases.
        /// </summary>
        private static readonly Dictionary<string, Type> LifetimeNames = new Dictionary<string, Type>(StringComparer.OrdinalIgnoreCase)
        {
            { "singleton", typeof(ContainerControlledLifetimeManager) },
            { "transient", typeof(TransientLifetimeManager) },
            { "perthread", typeof(PerThreadLifetimeManager) },
            { "external", typeof(ExternallyControlledLifetimeManager) },
            { "hierarchical", typeof(HierarchicalLifetimeManager) },
            { "perresolve", typeof(PerResolveLifetimeManager) },
        };

        private XElement _section;

        /// <summary>
        /// Keeps the raw XML of the section; types are looked up only when Configure runs.
        /// </summary>
        protected override void DeserializeSection(XmlReader reader)
        {
            reader.MoveToContent();
            _section = XElement.Parse(reader.ReadOuterXml());
        }

        /// <summary>
        /// Registers the types of the unnamed container element (else the first one) into the container.
        /// </summary>
        public IUnityContainer Configure(IUnityContainer container)
        {
            if (container == null)
                throw new ArgumentNullException("container");
            if (_section == null)
                throw new ConfigurationErrorsException("The unity section has not been read from a config file.");

            var aliases = new Dictionary<string, string>();
            var namespaces = new List<string>();
            var assemblies = new List<string>();
            var containers = new List<XElement>();
            foreach (var element in _section.Elements())
            {
                switch (element.Name.LocalName)
                {
                    case "alias":
                        aliases[Required(element, "alias")] = Required(element, "type");
                        break;
                    case "namespace":
                        namespaces.Add(Required(element, "name"));
                        break;
                    case "assembly":
                        assemblies.Add(Required(element, "name"));
                        break;
                    case "container":
                        containers.Add(element);
                        break;
                    default:
                        // Elements that Unity's section accepts at this level, such as
                        // sectionExtension, end up here and throw.
                        throw Unsupported(element);
                }
            }

            // Unity's own section takes only the unnamed container here and does not fall back to
            // a named one.
            var selected = containers.FirstOrDefault(c => string.IsNullOrEmpty((string)c.Attribute("name"))) ?? containers.FirstOrDefault();
            if (selected == null)
                throw new ConfigurationErrorsException("The unity section has no <container> element.");

            var resolver = new TypeNameResolver(aliases, namespaces, assemblies);
            foreach (var element in selected.Elements())
            {
                // Unity also allows elements such as instance and extension inside a container;
                // these throw here.
                if (element.Name.LocalName != "register")
                    throw Unsupported(element);
                Register(container, element, resolver);
            }
            return container;
        }

        private static void Register(IUnityContainer container, XElement register, TypeNameResolver resolver)
        {
            Type from = resolver.Resolve(Required(register, "type"));
            string mapTo = (string)register.Attribute("mapTo");
            Type to = string.IsNullOrEmpty(mapTo) ? from : resolver.Resolve(mapTo);
            string name = (string)register.Attribute("name");
            if (name == string.Empty)
                name = null;

            ITypeLifetimeManager lifetime = null;
            foreach (var element in register.Elements())
            {
                // Injection elements that Unity reads under register, such as constructor,
                // property and method, throw here instead of being applied.
                if (element.Name.LocalName != "lifetime")
                    throw Unsupported(element);
                lifetime = CreateLifetime((string)element.Attribute("type"), resolver);
            }

            container.RegisterType(from, to, name, lifetime);
        }

        /// <summary>
        /// An empty type means transient, as Unity does without a lifetime element.
        /// </summary>
        private static ITypeLifetimeManager CreateLifetime(string typeName, TypeNameResolver resolver)
        {
            Type type = null;
            if (string.IsNullOrEmpty(typeName))
                type = typeof(TransientLifetimeManager);
            else if (resolver.IsAlias(typeName) || !LifetimeNames.TryGetValue(typeName, out type))
                type = resolver.TryResolve(typeName) ?? typeof(LifetimeManager).Assembly.GetType(typeof(LifetimeManager).Namespace + "." + typeName);

            if (type == null)
                throw new ConfigurationErrorsException(string.Format("Unknown lifetime type '{0}'.", typeName));
            var lifetime = Activator.CreateInstance(type) as ITypeLifetimeManager;
            if (lifetime == null)
                throw new ConfigurationErrorsException(string.Format("'{0}' is not a lifetime manager for types.", typeName));
            return lifetime;
        }

        private static string Required(XElement element, string attribute)
        {
            string value = (string)element.Attribute(attribute);
            if (string.IsNullOrEmpty(value))
                throw new ConfigurationErrorsException(string.Format("<{0}> needs a '{1}' attribute: {2}", element.Name.LocalName, attribute, element));
            return value;
        }

        private static Exception Unsupported(XElement element)
        {
            return new ConfigurationErrorsException(string.Format("<{0}> is not supported in the unity section (under <{1}>).", element.Name.LocalName, element.Parent.Name.LocalName));
        }

        /// <summary>
        /// Finds a type by its name in the XML: an alias, then Type.GetType (full or assembly-qualified
        /// names), then the name in each listed assembly, bare and prefixed with each listed namespace.
        /// </summary>
        private sealed class TypeNameResolver
        {
            private readonly Dictionary<string, string> _aliases;
            private readonly List<string> _namespaces;
            private readonly List<string> _assemblyNames;
            private List<Assembly> _assemblies;

            public TypeNameResolver(Dictionary<string, string> aliases, List<string> namespaces, List<string> assemblyNames)
            {
                _aliases = aliases;
                _namespaces = namespaces;
                _assemblyNames = assemblyNames;
            }

            public bool IsAlias(string name)
            {
                return _aliases.ContainsKey(name);
            }

            public Type Resolve(string name)
            {
                Type type = TryResolve(name);
                if (type == null)
                    throw new ConfigurationErrorsException(string.Format("The type name or alias '{0}' could not be resolved.", name));
                return type;
            }

            public Type TryResolve(string name)
            {
                string aliased;
                if (_aliases.TryGetValue(name, out aliased))
                {
                    Type target = TryResolveName(aliased);
                    if (target == null)
                        throw new ConfigurationErrorsException(string.Format("The type '{0}' of alias '{1}' could not be resolved.", aliased, name));
                    return target;
                }
                return TryResolveName(name);
            }

            private Type TryResolveName(string name)
            {
                name = name.Trim();
                Type type = Type.GetType(name, false);
                if (type != null)
                    return type;

                foreach (var assembly in Assemblies())
                {
                    type = assembly.GetType(name, false);
                    if (type != null)
                        return type;
                    foreach (var ns in _namespaces)
                    {
                        type = assembly.GetType(ns + "." + name, false);
                        if (type != null)
                            return type;
                    }
                }

                // Namespaces alone still find types of the core library (System.String and the like).
                foreach (var ns in _namespaces)
                {
                    type = Type.GetType(ns + "." + name, false);
                    if (type != null)
                        return type;
                }
                return null;
            }

            private List<Assembly> Assemblies()
            {
                if (_assemblies == null)
                    _assemblies = _assemblyNames.Select(n => Assembly.Load(n)).ToList();
                return _assemblies;
            }
        }
    }
}
