/*
 * Unity calls SetServices, which stores the injected services and only then runs the subclass's
 * performInit, so initialization code can already use them; the game-file members below are
 * fetched from the stored container on first access and cached for later calls.
 */
using Prism.Events;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Client.Common.Contracts.GameInformation;
using RENTELIO.Selderex.Client.FaceOff.Contracts.LocalGameFile;
using RENTELIO.Selderex.Client.Infrastructure.Contracts.Teardown;
using Unity;

namespace RENTELIO.Selderex.Client.FaceOff.Impl
{
    /// <summary>
    /// Base of the face-off services. Services arrive through Unity method injection; the local
    /// game file, its writer and the server functions are resolved on first use and then kept,
    /// because SelectGameService registers ILocalGameFile and IServerFunctions only once a game is
    /// opened.
    /// </summary>
    public abstract class FaceOffImplementationBase : RENTELIO.Selderex.Client.Common.Impl.ServiceLayerBase
    {
        /// <summary>
        /// Kept so the lazy properties below can resolve their services after injection has
        /// finished.
        /// </summary>
        protected IUnityContainer _Container;
        protected IGameTimeService _GameTimeService;
        protected IEventSubscriptionsService _EventSubscriptionsService;

        [InjectionMethod]
        public void SetServices(IEventAggregator ea, IGameTimeService gts, IInfoClient ic, IEventSubscriptionsService ess, IUnityContainer c)
        {
            _EventAggregator = ea;
            _GameTimeService = gts;
            _InfoClient = ic;
            _EventSubscriptionsService = ess;
            _Container = c;
            // Must stay after the assignments: subclass initialization uses these fields, for
            // example _EventSubscriptionsService to subscribe to events.
            performInit();
        }

        /// <summary>
        /// Runs once per SetServices call, when all injected fields are set.
        /// </summary>
        public abstract void performInit();

        private ILocalGameFile _LocalGameFile;
        internal ILocalGameFile LocalGameFile
        {
            get
            {
                // If Resolve throws, the field stays null, so the next access tries again instead
                // of caching a failure.
                if (_LocalGameFile == null)
                {
                    _LocalGameFile = _Container.Resolve<ILocalGameFile>();
                }
                return _LocalGameFile;
            }
        }

        private ILocalGameFileWriter _LocalGameFileWriter;
        internal ILocalGameFileWriter LocalGameFileWriter
        {
            get
            {
                if (_LocalGameFileWriter == null)
                {
                    _LocalGameFileWriter = _Container.Resolve<ILocalGameFileWriter>();
                }
                return _LocalGameFileWriter;
            }
        }

        private IServerFunctions _ServerFunctions;
        internal IServerFunctions ServerFunctions
        {
            get
            {
                // Resolved on first use and then reused, like the two properties above.
                if (_ServerFunctions == null)
                {
                    _ServerFunctions = _Container.Resolve<IServerFunctions>();
                }
                return _ServerFunctions;
            }
        }
    }
}
