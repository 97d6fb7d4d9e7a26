namespace Obvolin.Base;

/// <summary>
/// Base of the messages that are published on an event channel to every listener.
/// </summary>
public abstract class EventChannelMessageBase
{
}
