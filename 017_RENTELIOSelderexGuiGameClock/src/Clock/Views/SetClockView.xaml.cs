/*
 * Set-clock dialog window. It loads its XAML and sets the given SetClockVM as DataContext, so the
 * time, period and validation come from that view model.
 */
using System.Windows;
using System.Windows.Controls;
using RENTELIO.Selderex.Gui.GameClock.Clock.ViewModels;
using RENTELIO.Selderex.Gui.Infrastructure.Base;
using Unity;

namespace RENTELIO.Selderex.Gui.GameClock.Clock.Views
{
    /// <summary>
    /// Interaction logic for SetClockView.xaml
    /// </summary>
    public partial class SetClockView : WindowBase
    {
        public SetClockView(SetClockVM vm)
        {
            this.InitializeComponent();
            this.DataContext = vm;
        }
    }
}
