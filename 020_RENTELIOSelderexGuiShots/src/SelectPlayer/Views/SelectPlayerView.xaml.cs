/*
 * User control for selecting a player, bound to its view model, which can ask the view to move
 * focus through its UpdateFocusNew event.
 */
using System.Windows;
using System.Windows.Controls;
using RENTELIO.Selderex.Gui.Infrastructure.Base;
using RENTELIO.Selderex.Gui.Shots.SelectPlayer.ViewModels;

namespace RENTELIO.Selderex.Gui.Shots.SelectPlayer.Views
{
	/// <summary>
	/// Interaction logic for SelectPlayerView.xaml
	/// </summary>
	public partial class SelectPlayerView : UCBase
	{
		public const string ViewNameHome = "SelectPlayerHomeView";
		public const string ViewNameGuest = "SelectPlayerGuestView";

		SelectPlayerVM VM;

		public SelectPlayerView(SelectPlayerVM vm)
		{
			InitializeComponent();
			VM = vm;
			this.DataContext = vm;

			vm.UpdateFocusNew += updateFocus;

			Loaded += (s, e) =>
			{
				FocusFirstInputElement();
			};
		}

		/// <summary>
		/// Unity calls this after construction, so VM is already set; it tells the view model
		/// whether it serves the home side.
		/// </summary>
		[Unity.InjectionMethod]
		public void SetHome(bool ishome)
		{
			VM.IsHome = ishome;
		}

	}
}
