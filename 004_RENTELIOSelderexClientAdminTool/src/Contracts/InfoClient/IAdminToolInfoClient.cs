using Prism.Events;
using RENTELIO.Selderex.Client.Common.Contracts;

namespace RENTELIO.Selderex.Client.AdminTool.Contracts.InfoClient
{
    /// <summary>
    /// The info channel of one watched game; the admin tool holds one per game it watches.
    /// InfoEvents carries that channel's own events (files, connected clients, chat), kept apart
    /// from the application's aggregator because several games are open at once.
    /// </summary>
    public interface IAdminToolInfoClient : IInfoClient
    {
        IEventAggregator InfoEvents { get; }
    }
}
