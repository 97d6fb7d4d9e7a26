/*
 * Ordered grades a Message carries, from Information up to Error.
 */
namespace Impleo.Base.Messages;

public enum Severity
{
    Information,
    Warning,
    Error
}
