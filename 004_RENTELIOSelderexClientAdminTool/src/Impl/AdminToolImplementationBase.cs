using Prism.Events;
using RENTELIO.Selderex.Client.AdminTool.Contracts.ServerConnection;
using RENTELIO.Selderex.Client.Infrastructure.Contracts.Teardown;
using Unity;

namespace RENTELIO.Selderex.Client.AdminTool.Impl
{
    /// <summary>
    /// Base of the admin tool services. Services arrive through Unity method injection; the server
    /// functions are resolved on first use and then kept.
    /// </summary>
    public abstract class AdminToolImplementationBase
    {
        protected IUnityContainer _Container;
        protected IEventAggregator _EventAggregator;
        protected IEventSubscriptionsService _EventSubscriptionsService;

        [InjectionMethod]
        public void SetServices(IEventAggregator ea, IEventSubscriptionsService ess, IUnityContainer c)
        {
            _EventAggregator = ea;
            _EventSubscriptionsService = ess;
            _Container = c;
            // Runs last, so an override can use every service set above.
            performInit();
        }

        protected abstract void performInit();

        private IAdminToolServerFunctions _ServerFunctions;
        internal IAdminToolServerFunctions ServerFunctions
        {
            get
            {
                if (_ServerFunctions == null)
                {
                    _ServerFunctions = _Container.Resolve<IAdminToolServerFunctions>();
                }
                return _ServerFunctions;
            }
        }
    }
}
