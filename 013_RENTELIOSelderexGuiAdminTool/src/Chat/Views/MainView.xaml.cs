/*
 * Hosts the chat main view and sets the injected MainVM as its DataContext, so the XAML bindings
 * resolve against that view model.
 */
using System.Windows;
using System.Windows.Controls;
using RENTELIO.Selderex.Gui.AdminTool.Chat.ViewModels;

namespace RENTELIO.Selderex.Gui.AdminTool.Chat.Views
{
    /// <summary>
    /// Interaction logic for MainView.xaml
    /// </summary>
    public partial class MainView : UserControl
    {
        public MainView(MainVM vm)
        {
            InitializeComponent();
            DataContext = vm;
        }
    }
}
