/*
 * IGuiSetup for this program, a container singleton from App; over GuiSetupBase it only reports
 * HasNewUriFormat as true.
 */
using System.Windows;
using System.Windows.Controls;

using RENTELIO.Selderex.Gui.Infrastructure;
using RENTELIO.Selderex.Gui.Infrastructure.Contracts;
using RENTELIO.Selderex.Gui.Infrastructure.Impl;

namespace RENTELIO.Selderex.Gui.GameClock.StandAlone
{
    public class GuiSetup : GuiSetupBase, IGuiSetup
    {
        protected override bool HasNewUriFormat { get { return true; } }
    }
}
