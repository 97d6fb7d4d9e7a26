/*
 * Converts an integer game time to display text with the ToRENTELIOGameTimeFormat extension, and
 * parses the text back with ParseRENTELIOGameTime.
 */
using System;
using System.Windows.Data;
using RENTELIO.Base.Extensions;

namespace RENTELIO.Selderex.Gui.FaceOff.Converter
{
  class TimeToGMTTime : IValueConverter
  {

    public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
      // The bound value must be a boxed int, because the cast throws for any other type.
      var t = (int)value;
      return t.ToRENTELIOGameTimeFormat(true);
    }

    public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
      // Only int targets are supported on the way back; any other target type throws.
      if (targetType == typeof(int))
      {
        var s = (string)value;
        return s.ParseRENTELIOGameTime();
      }
      else throw new InvalidOperationException("The target must be a integer");

    }
  }
}
