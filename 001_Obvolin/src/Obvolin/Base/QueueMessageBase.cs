namespace Obvolin.Base;

/// <summary>
/// Base of the messages that are put on a work queue; the type of the message names the work.
/// </summary>
public abstract class QueueMessageBase
{
}
