using Unity;

namespace RENTELIO.Selderex.Infrastructure
{
    /// <summary>
    /// Registers one assembly's services in the container. The configurators are named in the
    /// Unity section of the application config; UnityExtensions.Configure calls ConfigureTypes on
    /// all of them before it calls ConfigureInstances on any.
    /// </summary>
    public interface IContainerConfigurator
    {
        void ConfigureTypes(IUnityContainer container);

        /// <summary>
        /// Runs after every configurator's ConfigureTypes, so it may resolve types registered by
        /// any of them.
        /// </summary>
        void ConfigureInstances(IUnityContainer container);
    }
}
