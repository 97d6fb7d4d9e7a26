using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using RENTELIO.Selderex.Gui.FaceOff.Main.ViewModels;

namespace RENTELIO.Selderex.Gui.FaceOff.Main.Views
{
    /// <summary>
    /// Interaction logic for MainView.xaml
    /// </summary>
    public partial class MainView : UserControl
    {
        /// <summary>
        /// Each TypeKeys entry becomes a shortcut key that runs RegisterZoneEntry, with the entry's
        /// key as its parameter. A repeated key adds a second binding.
        /// </summary>
        public MainView(MainVM vm)
        {
            InitializeComponent();
            DataContext = vm;
            this.MouseEnter += MainView_MouseEnter;

            var typeKeys = vm.TypeKeys;
            foreach (var key in typeKeys)
            {
                KeyBinding binding = new KeyBinding() { Command = Commands.RegisterZoneEntry, Key = key.Value, CommandParameter = key.Key };
                InputBindings.Add(binding);
            }
        }



        /// <summary>
        /// Focus follows the mouse so that key bindings on this control get keystrokes without a
        /// click.
        /// </summary>
        private void MainView_MouseEnter(object sender, MouseEventArgs e)
        {
            Focus();
        }
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Focus is taken on load so keys typed right away reach the key bindings; only a
            // focusable element takes it.
            Focusable = true;
            Focus();
        }
    }
}
