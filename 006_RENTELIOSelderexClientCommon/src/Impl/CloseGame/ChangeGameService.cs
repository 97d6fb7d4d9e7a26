/*
 * Tears down the current game's client state, then announces the close through the event
 * aggregator.
 */
using Prism.Events;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Client.Common.Events;
using RENTELIO.Selderex.Client.Infrastructure;
using RENTELIO.Selderex.Client.Infrastructure.Contracts.Teardown;

namespace RENTELIO.Selderex.Client.Common.Impl.CloseGame
{
    class ChangeGameService : ClientCommonImplBase, IChangeGameService
    {
        private IEventAggregator _eventAggregator;
        private IRegionRegistrationService _regionRegistrationService;
        private IDisposeableRegistrationService _disposeableRegistrationService;
        private IEventSubscriptionsService _eventSubscriptionsService;
        private IInfoClient _infoClient;
        public ChangeGameService(IEventAggregator eag, IInfoClient ic, IRegionRegistrationService rrs, IDisposeableRegistrationService drs, IEventSubscriptionsService ess)
        {
            _infoClient = ic;
            _regionRegistrationService = rrs;
            _disposeableRegistrationService = drs;
            _eventSubscriptionsService = ess;
            _eventAggregator = eag;
        }
        /// <summary>
        /// No setup is needed here; all of the work happens in Close.
        /// </summary>
        protected override void performInit()
        {
        }
        /// <summary>
        /// The steps run in a fixed order. The info client is closed first, then subscriptions,
        /// registered disposables and regions are cleared and resolver types invalidated.
        /// CloseGameEvent is published only after all of these have run, so its handlers see the
        /// torn-down state.
        /// </summary>
        public void Close()
        {
            _infoClient.Close();
            _eventSubscriptionsService.UnsubscribeAll();
            _disposeableRegistrationService.DisposeAll();
            _regionRegistrationService.ClearRegions();
            Resolver.InvalidateTypes();
            _eventAggregator.GetEvent<CloseGameEvent>().Publish(new CloseGameEvent());
        }
    }
}
