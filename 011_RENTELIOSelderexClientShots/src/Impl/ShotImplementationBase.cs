using System;
using Prism.Events;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Client.Common.Contracts.GameInformation;
using RENTELIO.Selderex.Client.Common.Impl;
using RENTELIO.Selderex.Client.Infrastructure.Contracts.Teardown;
using RENTELIO.Selderex.Client.Shots.Contracts;
using ShotsGame = RENTELIO.Statistics.SingleGame.Shots.Domain.Game;
using RENTELIO.Types.Infrastructure.Messages;
using Unity;

namespace RENTELIO.Selderex.Client.Shots.Impl
{
    /// <summary>
    /// Base of the shots services. Services arrive through Unity method injection; the local game
    /// file, its writer and the server functions are resolved on first use and then kept, because
    /// SelectGameService registers them only once a game is opened.
    /// </summary>
    public abstract class ShotImplementationBase : ServiceLayerBase
    {
        private IUnityContainer _Container;

        protected IEventSubscriptionsService _EventSubscriptionsService;

        protected IGameTimeService GameTimeService { get; private set; }

        [Unity.InjectionMethod]
        public void SetServices(IEventAggregator ea, IInfoClient ic, IGameTimeService gts, IEventSubscriptionsService ess, IUnityContainer c)
        {
            _EventAggregator = ea;
            _InfoClient = ic;
            GameTimeService = gts;
            _EventSubscriptionsService = ess;
            _Container = c;
            // Runs last, so an override can use every service set above.
            performInit();
        }

        protected abstract void performInit();

        private ILocalGameFile _LocalGameFile;
        internal ILocalGameFile LocalGameFile
        {
            get
            {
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
                if (_ServerFunctions == null)
                {
                    _ServerFunctions = _Container.Resolve<IServerFunctions>();
                }
                return _ServerFunctions;
            }
        }

        /// <summary>
        /// Calls the shot file of the other team's shots client: the guest file on the home client
        /// and the home file on the guest client.
        /// </summary>
        protected ExecutionResult<T> CallOtherShotsClient<T>(Func<ShotsGame, T> shFunc)
        {
            return LocalGameFile.Game.IsHomeClient ? CallShotsGuest(shFunc) : CallShotsHome(shFunc);
        }
    }
}
