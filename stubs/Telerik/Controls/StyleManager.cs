// Stand-in for Telerik UI for WPF (not served): StyleManager and the themes the programs pick, plain
// classes with no look.
namespace Telerik.Windows.Controls
{
    public static class StyleManager
    {
        public static Theme ApplicationTheme { get; set; }
    }

    public class Theme
    {
    }

    public class Office_BlackTheme : Theme
    {
    }

    public class Office_BlueTheme : Theme
    {
    }
}
