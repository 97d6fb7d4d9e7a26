/*
 * Base for client services that get their collaborators from Unity through the injection method
 * SetServices. That method stores every argument and only then calls the PerformInit hook, so
 * subclasses can use all the services during init. The local game file, its writer and the server
 * functions come from factory delegates. Each is created on first access and then cached for the
 * life of the object, so a container registration made after that first access is not seen here.
 */
using Prism.Events;
using System;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Client.Common.Contracts.GameInformation;
using RENTELIO.Selderex.Client.Infrastructure.Contracts.Teardown;
using Unity;

namespace RENTELIO.Selderex.Client.ToI.Impl
{
    internal abstract class ClientBase : RENTELIO.Selderex.Client.Common.Impl.ServiceLayerBase
    {
        /// <summary>
        /// Factory for the local game file; it is called at most once, from the LocalGameFile
        /// getter.
        /// </summary>
        private Func<ILocalGameFile> _LFFactory;
        private Func<ILocalGameFileWriter> _GFWriterFactory;
        private Func<IServerFunctions> _SFF;

        protected IEventAggregator EventAggregator
        {
            get
            {
                return _EventAggregator;
            }
        }
        protected IGameTimeService GameTimeService { get; private set; }

        protected IEventSubscriptionsService EventSubscriptionsService { get; set; }

        /// <summary>
        /// Unity calls this after construction; the event aggregator and info client go into fields
        /// of the base class, the rest into this class.
        /// </summary>
        [Unity.InjectionMethod]
        public void SetServices(IEventAggregator ea, IGameTimeService gts, IInfoClient ic, Func<ILocalGameFile> lfF, Func<ILocalGameFileWriter> gfwF, IEventSubscriptionsService ess, Func<IServerFunctions> fs)
        {
            _EventAggregator = ea;
            GameTimeService = gts;
            _InfoClient = ic;
            EventSubscriptionsService = ess;
            _LFFactory = lfF;
            _SFF = fs;
            _GFWriterFactory = gfwF;
            // Runs last so an override already sees every service assigned above.
            PerformInit();
        }

        /// <summary>
        /// Hook for subclasses, called once from SetServices; the default does nothing.
        /// </summary>
        protected virtual void PerformInit()
        {

        }
        private ILocalGameFile _LocalGameFile;
        protected ILocalGameFile LocalGameFile
        {
            get
            {
                // The factory runs only while the cache is null, so the first instance it returns
                // is reused from then on.
                if (_LocalGameFile == null)
                {
                    _LocalGameFile = _LFFactory();
                }
                return _LocalGameFile;
            }
        }

        private ILocalGameFileWriter _LocalGameFileWriter;
        protected ILocalGameFileWriter LocalGameFileWriter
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

        private IServerFunctions _ServerFunctions;

        /// <summary>
        /// Internal rather than protected, so other types in this assembly can reach the cached
        /// server functions.
        /// </summary>
        internal IServerFunctions ServerFunctions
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
    }
}
