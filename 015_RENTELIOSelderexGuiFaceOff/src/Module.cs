/*
 * Prism module that registers the face-off views and the dialog service. Registration goes through
 * the Unity container passed to the constructor, not through the containerRegistry argument.
 * Initialize and OnInitialized do nothing.
 */
using Prism.Ioc;
using Prism.Modularity;
using Unity;
using RENTELIO.Selderex.Gui.FaceOff.Main.Views;
using RENTELIO.Selderex.Gui.Infrastructure.Extensions;
using RENTELIO.Selderex.Gui.FaceOff.Rink.Views;
using RENTELIO.Selderex.Gui.FaceOff.Register.Views;
using RENTELIO.Selderex.Gui.FaceOff.Registred.Views;
using RENTELIO.Selderex.Gui.FaceOff.Possession.Views;
using RENTELIO.Selderex.Client.Infrastructure;
using RENTELIO.Selderex.Gui.FaceOff.Utility;

namespace RENTELIO.Selderex.Gui.FaceOff
{
    class Module : IModule
    {
        IUnityContainer _Container;

        public Module(IUnityContainer c)
        {
            this._Container = c;
        }
        public void Initialize()
        {
        }

        public void OnInitialized(IContainerProvider containerProvider)
        {
        }

        /// <summary>
        /// Every registration here targets _Container, so it takes effect in that container
        /// whatever containerRegistry wraps.
        /// </summary>
        public void RegisterTypes(IContainerRegistry containerRegistry)
        {

            //FaceOffDialog needs multiple dependencies, hence not added to view/viewmodel list
            _Container.RegisterType<IFaceOffDialogService, FaceOffDialogService>(new Unity.Lifetime.ContainerControlledLifetimeManager());

            
            // MainView is registered as object under the name FirstViewAfterSelectGame, so
            // navigation by that name resolves it, using a custom lifetime manager instead of
            // RegisterView.
            _Container.RegisterType<object, MainView>("FirstViewAfterSelectGame", new Client.Infrastructure.ControlledLifetimeManager());
            _Container.RegisterView<MenuView>();
            _Container.RegisterView<RinkView>();
            _Container.RegisterView<RegisterFaceOffView>();
            _Container.RegisterView<RegistredFaceOffsView>();
            _Container.RegisterView<SelectZoneView>();
            _Container.RegisterView<SelectTeamView>();
            // The popup is registered under its full type name, so lookups must use that name
            // rather than a short view name.
            _Container.RegisterView<RegisterZoneEntryPopup>(typeof(RegisterZoneEntryPopup).FullName);
        }
    }
}
