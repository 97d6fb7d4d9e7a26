using Prism.Events;

namespace RENTELIO.Selderex.Client.ToI.Events
{
	/// <summary>
	/// Event that indicates a change in the groups list
	/// </summary>
	public class GroupsChangedEvent : PubSubEvent<GroupsChangedEvent>
	{
	}
}
