// Stand-in for Telerik UI for WPF (not served): RadDateTimePicker as a WPF DatePicker that asks ParseDateTimeValue for text it cannot read.
using System;
using System.Windows.Controls;

namespace Telerik.Windows.Controls
{
    public class RadDateTimePicker : DatePicker
    {
        public RadDateTimePicker()
        {
            DateValidationError += OnDateValidationError;
        }

        public event EventHandler<ParseDateTimeEventArgs> ParseDateTimeValue;

        private void OnDateValidationError(object sender, DatePickerDateValidationErrorEventArgs e)
        {
            var handler = ParseDateTimeValue;
            if (handler == null)
            {
                return;
            }
            var args = new ParseDateTimeEventArgs(e.Text);
            handler(this, args);
            if (args.IsParsingSuccessful)
            {
                SelectedDate = args.Result;
                e.ThrowException = false;
            }
        }
    }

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
