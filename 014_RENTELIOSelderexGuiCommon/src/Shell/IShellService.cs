/*
 * Declares an assembly-internal contract with one operation, setting the shell's title from text.
 */
using System.Windows;
using Unity;

namespace RENTELIO.Selderex.Gui.Common.Shell
{
  interface IShellService
  {
    void SetTitle(string text);
  }
}
