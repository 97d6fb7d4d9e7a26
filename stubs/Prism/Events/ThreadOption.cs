// Stand-in for Prism (not served): Prism.Events.ThreadOption, the thread a subscriber's handler runs on.
namespace Prism.Events
{
    public enum ThreadOption
    {
        /// <summary>
        /// The handler runs synchronously on the thread that calls Publish.
        /// </summary>
        PublisherThread,

        /// <summary>
        /// The handler runs on the SynchronizationContext the EventAggregator was created on; without
        /// one (no UI here) it runs synchronously on the publisher thread.
        /// </summary>
        UIThread,

        /// <summary>
        /// The handler runs on a thread-pool thread (Task.Run); Publish does not wait for it.
        /// </summary>
        BackgroundThread
    }
}
