/*
 * Applies a named Unity configuration section to a container. It then runs every
 * IContainerConfigurator registered there in name order, first all ConfigureTypes and then all
 * ConfigureInstances. This way each instance step can rely on types registered by any
 * configurator.
 */
using System.Configuration;
using System.Linq;
using RENTELIO.Selderex.Infrastructure;
using Unity;
using Unity.Resolution;

namespace RENTELIO.Selderex.Client.Infrastructure
{
    static class UnityExtensions 
    {
        public static void Configure(this IUnityContainer unity, string configname)
        {
            // The direct cast throws InvalidCastException if the section is of another type; a
            // missing section gives null.
            var r = (Microsoft.Practices.Unity.Configuration.UnityConfigurationSection)ConfigurationManager.GetSection(configname);
            if (r == null)
                throw new System.Exception(string.Format("Missing '{0}' configurationsection", configname));
            r.Configure(unity);

            // Ordering by registration name sets the run order; the query is re-evaluated for the
            // second loop.
            var l = unity.Registrations.Where(x => x.RegisteredType == typeof(IContainerConfigurator)).OrderBy(x => x.Name);

            foreach (var c in l)
            {
                unity.Resolve<IContainerConfigurator>(c.Name).ConfigureTypes(unity);
            }

            foreach (var c in l)
            {
                unity.Resolve<IContainerConfigurator>(c.Name).ConfigureInstances(unity);
            }
        }
    }
}
