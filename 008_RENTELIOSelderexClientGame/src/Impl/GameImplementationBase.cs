using System;
using Prism.Events;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Client.Common.Contracts.GameInformation;
using RENTELIO.Selderex.Client.Common.Impl;
using RENTELIO.Selderex.Client.Game.Contracts;
using RENTELIO.Selderex.Client.Infrastructure.Contracts.Teardown;
using RENTELIO.Types.Infrastructure.Messages;
using Unity;
using GameDomain = RENTELIO.Statistics.SingleGame.Game.Domain.Game;

namespace RENTELIO.Selderex.Client.Game.Impl
{
    /// <summary>
    /// Base of the game services. Services arrive through Unity method injection; the local file,
    /// its writer and the server functions are made from factories on first use and then kept,
    /// because SelectGameService registers them only once a game is opened.
    /// </summary>
    public abstract class GameImplementationBase : ServiceLayerBase
    {
        private Func<ILocalGameFile> _LFFactory;
        private Func<ILocalGameFileWriter> _GFWriterFactory;
        private Func<IServerFunctionsGame> _SFF;

        protected IUnityContainer _Container;
        protected IEventSubscriptionsService _EventSubscriptionsService;

        private IGameTimeService _GameTimeService;
        /// <summary>
        /// Resolved on first use, so building a service does not build the clock service with it.
        /// </summary>
        protected IGameTimeService GameTimeService
        {
            get
            {
                if (_GameTimeService == null)
                {
                    _GameTimeService = _Container.Resolve<IGameTimeService>();
                }
                return _GameTimeService;
            }
        }

        protected abstract void performInit();

        [InjectionMethod]
        public void InjectInit(IUnityContainer c, IEventAggregator ea, IInfoClient iic, IEventSubscriptionsService ess)
        {
            _Container = c;
            _EventAggregator = ea;
            _InfoClient = iic;
            _EventSubscriptionsService = ess;
            _LFFactory = () => c.Resolve<ILocalGameFile>();
            _GFWriterFactory = () => c.Resolve<ILocalGameFileWriter>();
            _SFF = () => c.Resolve<IServerFunctionsGame>();
            // Runs last, so an override can use every service set above.
            performInit();
        }

        private ILocalGameFile _LocalGameFile;
        private protected ILocalGameFile LocalGameFile
        {
            get
            {
                if (_LocalGameFile == null)
                {
                    _LocalGameFile = _LFFactory();
                }
                return _LocalGameFile;
            }
        }

        private ILocalGameFileWriter _LocalGameFileWriter;
        private protected ILocalGameFileWriter LocalGameFileWriter
        {
            get
            {
                if (_LocalGameFileWriter == null)
                {
                    _LocalGameFileWriter = _GFWriterFactory();
                }
                return _LocalGameFileWriter;
            }
        }

        private IServerFunctionsGame _ServerFunctions;
        private protected IServerFunctionsGame ServerFunctions
        {
            get
            {
                if (_ServerFunctions == null)
                {
                    _ServerFunctions = _SFF();
                }
                return _ServerFunctions;
            }
        }

        /// <summary>
        /// The game client owns the game, so the function runs on the local game file rather than
        /// on a file received by the info client.
        /// </summary>
        protected new ExecutionResult<T> CallGame<T>(Func<GameDomain, T> gfFunc)
        {
            var result = new ExecutionResult<T>
            {
                Value = default(T)
            };

            var g = LocalGameFile;

            if (g != null)
            {
                result.Value = gfFunc.Invoke(g.Game);
            }
            else
            {
                result.AddError("Could not connect to SELDEREX Game");
            }

            return result;
        }
    }
}
