using System.Collections.Generic;
using System.Linq;

namespace Impleo.Base.Messages;

/// <summary>
/// A message label with its parameters, as shown to the user.
/// </summary>
public class Message
{
    public Message(Severity severity, string label, IEnumerable<string> parameters)
    {
        Severity = severity;
        Label = label;
        Parameters = parameters?.ToList() ?? new List<string>();
    }

    public Severity Severity { get; }

    public string Label { get; }

    public List<string> Parameters { get; }

    public override string ToString()
    {
        return Parameters.Count == 0 ? Label : string.Format(Label, Parameters.Cast<object>().ToArray());
    }
}
