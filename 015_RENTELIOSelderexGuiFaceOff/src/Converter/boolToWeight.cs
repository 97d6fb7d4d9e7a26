/*
 * Maps a bool to a font weight, with the converter parameter deciding which side is shown bold.
 * For Home, true gives Bold; for any other value, true gives Normal. ConvertBack reverses this
 * mapping.
 */
using System;
using System.Windows;
using System.Windows.Data;
using RENTELIO.Base.Enums;

namespace RENTELIO.Selderex.Gui.FaceOff.Converter
{
  class boolToWeight : IValueConverter
  {
    public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
      if (targetType == typeof(FontWeight))
      {
        // The parameter must be a HomeGuest value, since unboxing a null or another type throws.
        // Example: value true with parameter Guest returns Normal.
        if ((GameEnums.HomeGuest)parameter == GameEnums.HomeGuest.Home)
        {
          return (bool)value ? FontWeights.Bold : FontWeights.Normal;
        }
        else
        {
          return (bool)value ? FontWeights.Normal : FontWeights.Bold;
        }
      }
      else throw new InvalidOperationException("The target must be a boolean");
    }

    public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
      if (targetType == typeof(bool))
      {
        if ((GameEnums.HomeGuest)parameter == GameEnums.HomeGuest.Home)
        {
          // Any weight other than Bold, such as SemiBold, is read back as false for Home.
          return ((FontWeight)value) == FontWeights.Bold ? true : false;
        }
        else
        {
          return ((FontWeight)value) == FontWeights.Bold ? false : true;
        }
      }
      else throw new InvalidOperationException("The target must be a boolean");
    }
  }
}
