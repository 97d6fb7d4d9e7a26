/*
 * Base for client services. Unity calls InjectInit after construction, storing the aggregator and
 * info client for ServiceLayerBase, then runs performInit.
 */
using Prism.Events;
using RENTELIO.Selderex.Client.Common.Contracts;
using Unity;

namespace RENTELIO.Selderex.Client.Common.Impl
{
    public abstract class ClientCommonImplBase : ServiceLayerBase
    {
        protected abstract void performInit();

        [InjectionMethod]
        public void InjectInit(IEventAggregator ea, IInfoClient iic)
        {
            _InfoClient = iic;
            _EventAggregator = ea;
            performInit();
        }
    }
}
