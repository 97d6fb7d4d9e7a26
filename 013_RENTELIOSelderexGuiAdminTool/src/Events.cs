/*
 * Defines Prism pub/sub events for the admin tool. Each event type is its own payload, so
 * subscribers read the search criteria, take-all flag, view name or group from the object they
 * receive.
 */
using Prism.Events;
using RENTELIO.Selderex.Client.AdminTool.Types;
using RENTELIO.Selderex.Client.AdminTool.Types.OutputFormat;
using RENTELIO.Selderex.Client.Infrastructure;
using System.Linq.Expressions;

namespace RENTELIO.Selderex.Gui.AdminTool
{
    public class SearchEvent : PubSubEvent<SearchEvent> {
        public GameSearchCriteria SearchCriteria { get; set; }
    }

    public class RequestDataEvent : PubSubEvent<RequestDataEvent>
    {
        public bool TakeAll { get; set; }
    }

    public class ViewChangedEvent : PubSubEvent<ViewChangedEvent>
    {
        public string ViewName { get; set; }
    }

    public class SearchEntityEvent : PubSubEvent<SearchEntityEvent>
    {
        public Group Group { get; set; }
    }
}
