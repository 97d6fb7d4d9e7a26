using Prism.Ioc;
using Prism.Unity;
using Unity;

namespace RENTELIO.Selderex.Gui.Infrastructure.Extensions
{
    public static class RegisterViewExtensions
    {
        /// <summary>
        /// Registers the view for navigation: RequestNavigate with the name resolves it. Without a
        /// name the view's full type name is used.
        /// </summary>
        public static IUnityContainer RegisterView<T>(this IUnityContainer container, string name = null)
        {
            return container.RegisterType<object, T>(name ?? typeof(T).FullName);
        }

        public static IContainerRegistry RegisterView<T>(this IContainerRegistry containerRegistry, string name = null)
        {
            containerRegistry.GetContainer().RegisterView<T>(name);
            return containerRegistry;
        }
    }
}
