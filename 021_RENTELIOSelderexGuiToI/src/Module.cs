/*
 * Prism module that registers this screen set's dialog service and views with Unity when the
 * module is loaded. Registrations go straight onto the Unity container taken by the constructor.
 * Views are registered as object under string names, so name-based lookups such as region
 * navigation can resolve them without knowing their types; most of the names are full type names.
 */
using Prism.Ioc;
using Prism.Modularity;
using RENTELIO.Selderex.Client.Infrastructure;
using RENTELIO.Selderex.Gui.ToI.Main.Views;
using RENTELIO.Selderex.Gui.ToI.Player.ViewModels;
using RENTELIO.Selderex.Gui.ToI.Player.Views;
using RENTELIO.Selderex.Gui.ToI.Registered.Views;
using RENTELIO.Selderex.Gui.ToI.Register.Views;
using RENTELIO.Selderex.Gui.ToI.Lines.Views;
using Unity;
using Unity.Lifetime;
using RENTELIO.Selderex.Gui.ToI.OnIce.Views;
using RENTELIO.Selderex.Gui.ToI.Utility;

namespace RENTELIO.Selderex.Gui.ToI
{
	internal class Module : IModule
	{
		#region Constructors

		public Module(IUnityContainer c)
		{
			_Container = c;
		}

		#endregion

		#region Public Methods

		public void RegisterTypes(IContainerRegistry containerRegistry)
		{
			// ContainerControlledLifetimeManager keeps one dialog service instance per container,
			// so every resolver of IToIDialogService gets the same object.
			_Container.RegisterType<IToIDialogService, ToIDialogService>(new ContainerControlledLifetimeManager());

			// Keyed by a fixed name rather than its type name, so lookups must use that exact
			// string.
			_Container.RegisterType<object, MainView>("FirstViewAfterSelectGame", new ControlledLifetimeManager());
			_Container.RegisterType<object, MenuView>(typeof(MenuView).FullName, new ControlledLifetimeManager());

			_Container.RegisterType<object, MainContentView>(typeof(MainContentView).FullName, new ControlledLifetimeManager());
			_Container.RegisterType<object, PopupView>(typeof(PopupView).FullName, new ControlledLifetimeManager());
			_Container.RegisterType<object, KeyboardInputView>(typeof(KeyboardInputView).FullName, new ControlledLifetimeManager());

			_Container.RegisterType<object, RegisteredEventsView>(typeof(RegisteredEventsView).FullName, new ControlledLifetimeManager());
			_Container.RegisterType<object, RegisteredOutOfGamesView>(typeof(RegisteredOutOfGamesView).FullName, new ControlledLifetimeManager());
			_Container.RegisterType<object, PlayersOnIceView>(typeof(PlayersOnIceView).FullName, new ControlledLifetimeManager());

			_Container.RegisterType<object, SelectPlayerView>(typeof(SelectPlayerView).FullName, new ControlledLifetimeManager());
			_Container.RegisterType<object, SelectPlayersView>(typeof(SelectPlayersView).FullName, new ControlledLifetimeManager());

			_Container.RegisterType<object, RegisterOutOfGameView>(typeof(RegisterOutOfGameView).FullName, new ControlledLifetimeManager());

			// Like ByPositionView and ByNumbersView below, this uses a short literal key instead
			// of the full type name, and callers must match it exactly.
			_Container.RegisterType<object, TeamLinesView>("TeamLinesView", new ControlledLifetimeManager());
			// One view type under four names gives four separate registrations, each with its own
			// lifetime manager object.
			_Container.RegisterType<object, LineView>(LineView.ViewNameLineOne, new ControlledLifetimeManager());
			_Container.RegisterType<object, LineView>(LineView.ViewNameLineTwo, new ControlledLifetimeManager());
			_Container.RegisterType<object, LineView>(LineView.ViewNameLineThree, new ControlledLifetimeManager());
			_Container.RegisterType<object, LineView>(LineView.ViewNameLineFour, new ControlledLifetimeManager());
			_Container.RegisterType<object, TabControlView>(typeof(TabControlView).FullName, new ControlledLifetimeManager());
			_Container.RegisterType<object, ByPositionView>("ByPositionView", new ControlledLifetimeManager());
			_Container.RegisterType<object, ByNumbersView>("ByNumbersView", new ControlledLifetimeManager());
			_Container.RegisterType<object, CustomGroupsView>(typeof(CustomGroupsView).FullName, new ControlledLifetimeManager());
			
			_Container.RegisterType<object, GKExtraView>(typeof(GKExtraView).FullName, new ControlledLifetimeManager());
		}

		public void OnInitialized(IContainerProvider containerProvider)
		{
		}
		#endregion

		#region Fields

		private readonly IUnityContainer _Container;

		#endregion
		#region Private Methods

		/// <summary>
		/// Builds a select-player view around a view model resolved from the container and set to
		/// the team chosen by the flag; the view itself is created with new, not resolved.
		/// </summary>
		private SelectPlayerView createSelectPlayerView(bool home)
		{
			SelectPlayerVM vm = _Container.Resolve<SelectPlayerVM>();
			vm.SetTeam(home);
			return new SelectPlayerView(vm);
		}

		#endregion
	}
}
