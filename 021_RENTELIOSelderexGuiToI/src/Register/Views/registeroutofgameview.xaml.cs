/*
 * User control that loads its markup and then takes the given RegisterOutOfGameVM as its
 * DataContext.
 */
using System.Windows.Controls;
using RENTELIO.Selderex.Gui.ToI.Register.ViewModels;

namespace RENTELIO.Selderex.Gui.ToI.Register.Views
{
    public partial class RegisterOutOfGameView : UserControl
    {
        public RegisterOutOfGameView(RegisterOutOfGameVM vm)
        {
           
            InitializeComponent();
            DataContext = vm;
        }

       
    }
}
