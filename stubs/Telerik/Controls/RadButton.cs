// Stand-in for Telerik UI for WPF (not served): RadButton as a plain WPF Button.
using System.Windows.Controls;

namespace Telerik.Windows.Controls
{
    public class RadButton : Button
    {
    }
}
