/*
 * View model with no state, properties or behaviour.
 */
namespace RENTELIO.Selderex.Gui.Common.Empty
{
  public class EmptyViewModel
  {
    public EmptyViewModel()
    {
    }
  }
}
