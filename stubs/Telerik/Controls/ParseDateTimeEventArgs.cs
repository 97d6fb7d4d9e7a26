// Stand-in for Telerik UI for WPF (not served): ParseDateTimeEventArgs, what the date and time parse
// handlers get: the text to read, and what they read from it.
using System;

namespace Telerik.Windows.Controls
{
    public class ParseDateTimeEventArgs : EventArgs
    {
        public ParseDateTimeEventArgs(string textToParse)
        {
            TextToParse = textToParse;
        }

        public string TextToParse { get; private set; }

        public DateTime? Result { get; set; }

        public bool IsParsingSuccessful { get; set; }
    }
}
