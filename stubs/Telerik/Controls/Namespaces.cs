// Stand-in for Telerik UI for WPF (not served): namespaces the code imports without using a type from
// them.
namespace Telerik.Windows.Controls.Input
{
    internal static class NamespaceMarker
    {
    }
}

namespace Telerik.Windows.Controls.Navigation
{
    internal static class NamespaceMarker
    {
    }
}

namespace Telerik.Windows.Controls.DragDrop
{
    internal static class NamespaceMarker
    {
    }
}
