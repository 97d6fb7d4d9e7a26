/*
 * Window for the add-player dialog: binds the given view model as DataContext and moves focus to
 * the first input once the window has loaded.
 */
using System.Windows;
using System.Windows.Controls;
using RENTELIO.Selderex.Gui.Infrastructure.Base;
using RENTELIO.Selderex.Gui.Shots.SelectPlayer.ViewModels;

namespace RENTELIO.Selderex.Gui.Shots.SelectPlayer.Views
{
	/// <summary>
	/// Interaction logic for AddPlayerView.xaml
	/// </summary>
	public partial class AddPlayerView : WindowBase
	{
		public AddPlayerView(AddPlayerVM vm)
		{
			InitializeComponent();
			DataContext = vm;
			Loaded += (s, e) =>
			{
				FocusFirstInputElement();
			};
		}

	}
}
