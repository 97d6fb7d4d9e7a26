/*
 * Enumerates two comparison modes; ServerLocal is zero, so it is the default value of any unset
 * CompareMode.
 */
namespace RENTELIO.Selderex.Gui.Common.SelectGame.ViewModels
{
  public enum CompareMode
  {
    ServerLocal = 0,
    /// <summary>
    /// Takes the value 1 implicitly.
    /// </summary>
    ImportLocal
  }
}
