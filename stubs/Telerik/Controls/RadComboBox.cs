// Stand-in for Telerik UI for WPF (not served): RadComboBox as a plain WPF ComboBox.
using System.Windows.Controls;

namespace Telerik.Windows.Controls
{
    public class RadComboBox : ComboBox
    {
    }
}
