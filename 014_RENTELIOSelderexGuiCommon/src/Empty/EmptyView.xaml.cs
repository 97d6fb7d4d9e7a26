using System.Windows.Controls;

namespace RENTELIO.Selderex.Gui.Common.Empty
{
  /// <summary>
  /// Placeholder view that a region shows when it has nothing else to show.
  /// </summary>
  public partial class EmptyView : UserControl
  {
    public EmptyView(EmptyViewModel vm)
    {
      this.InitializeComponent();
      this.DataContext = vm;
    }
  }
}
