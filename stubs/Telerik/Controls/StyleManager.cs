// Stand-in for Telerik UI for WPF (not served): StyleManager and its themes, kept as plain names with no look.
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows;

namespace Telerik.Windows.Controls
{
    public static class StyleManager
    {
        public static readonly DependencyProperty ThemeProperty =
            DependencyProperty.RegisterAttached("Theme", typeof(Theme), typeof(StyleManager), new PropertyMetadata(null));

        public static Theme ApplicationTheme { get; set; }

        public static Theme GetTheme(DependencyObject element)
        {
            return (Theme)element.GetValue(ThemeProperty);
        }

        public static void SetTheme(DependencyObject element, Theme value)
        {
            element.SetValue(ThemeProperty, value);
        }
    }

    [TypeConverter(typeof(ThemeConverter))]
    public class Theme
    {
    }

    public class Office_BlackTheme : Theme
    {
    }

    public class Office_BlueTheme : Theme
    {
    }

    /// <summary>
    /// Reads a theme name ("Office_Black") as the theme class of that name, or a plain theme.
    /// </summary>
    public class ThemeConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            var name = value as string;
            if (name == null)
            {
                return base.ConvertFrom(context, culture, value);
            }
            var type = typeof(Theme).Assembly.GetType(typeof(Theme).Namespace + "." + name + "Theme");
            return type != null ? Activator.CreateInstance(type) : new Theme();
        }
    }
}
