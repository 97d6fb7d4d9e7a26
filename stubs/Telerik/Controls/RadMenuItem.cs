// Stand-in for Telerik UI for WPF (not served): RadMenuItem as a plain WPF MenuItem.
using System.Windows.Controls;

namespace Telerik.Windows.Controls
{
    public class RadMenuItem : MenuItem
    {
    }
}
