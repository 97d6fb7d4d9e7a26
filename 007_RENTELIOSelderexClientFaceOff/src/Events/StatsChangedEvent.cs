/*
 * Prism event carrying no data, used only as a signal.
 */
using Prism.Events;

namespace RENTELIO.Selderex.Client.FaceOff.Events
{
    public class StatsChangedEvent : PubSubEvent<StatsChangedEvent>
    {

    }
}
