/*
 * One-way value converter that reads an accumulated count from a Dictionary<int?, int>. The
 * converter parameter, a boxed int, is the key. Any other kind of value gives 0.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace RENTELIO.Selderex.Gui.Game.Resources
{
    public class IdToAccumulated: IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Any target type other than object throws.
            if (targetType != typeof(object))
            {
                throw new InvalidOperationException("The target must be Brush or derived types");
            }

            if (value != null && value is Dictionary<int?, int>)
            {
                // The parameter must be a boxed int, or the cast throws. For example, with {5: 12}
                // and parameter 5 the result is 12; a key that is not present throws.
                var id = (int)parameter;
                return (value as Dictionary<int?, int>)[id];
            }
            return 0;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
