/*
 * Opens the modal dialogs. The generic ShowDialog resolves a view model from the Unity container,
 * runs the optional setup actions, has a factory build the window and attaches the shared region
 * manager. It then blocks until the window closes and runs an optional completion action; the
 * shorter overloads forward to it with nulls. The face-off and icing dialogs build their view
 * models and windows directly, and a confirmed icing leads straight into a face-off dialog.
 * ShowEditDialog picks the dialog by event type.
 */
using System;
using RENTELIO.Selderex.Gui.Infrastructure.Base;
using Unity;
using RENTELIO.Selderex.Gui.FaceOff.Register.ViewModels;
using RENTELIO.Selderex.Client.FaceOff.Types;
using RENTELIO.Selderex.Gui.FaceOff.Register.Views;
using Prism.Regions;
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Gui.FaceOff.Main.ViewModels;
using RENTELIO.Selderex.Gui.FaceOff.Main.Views;
using RENTELIO.Selderex.Gui.FaceOff.Settings.ViewModels;
using RENTELIO.Selderex.Gui.FaceOff.Settings.Views;
using System.Windows;
using RENTELIO.Selderex.Gui.GameClock;

namespace RENTELIO.Selderex.Gui.FaceOff.Utility
{
    public class FaceOffDialogService : ViewModelBase, IFaceOffDialogService, IRegionMemberLifetime
    {

        private IUnityContainer _Container;
        private IRegionManager _RegionManager;

        public FaceOffDialogService(IUnityContainer c, IRegionManager r)
        {
            this._Container = c;
            this._RegionManager = r;
        }

        /// <summary>
        /// vmInitA runs before vmInitUIA, and both run before the window exists; either may be
        /// null, but createViewF may not.
        /// </summary>
        public void ShowDialog<VM>(Action<VM> vmInitA, Func<VM, Window> createViewF, Action<VM> vmInitUIA, Action completeA)
        {
            var vm = _Container.Resolve<VM>();
            if (vmInitA != null)
                vmInitA(vm);
            if (vmInitUIA != null)
                vmInitUIA(vm);

            var view = createViewF(vm);
            // Modal windows sit outside the shell's visual tree, so the region manager is attached
            // explicitly for regions declared in the window.
            RegionManager.SetRegionManager(view, this._RegionManager);
            // ShowDialog blocks, so completeA runs only after the window has closed.
            view.ShowDialog();

            if (completeA != null)
                completeA();
        }

        public void ShowDialog<VM>(Action<VM> vmInitA, Func<VM, Window> createViewF)
        {
            ShowDialog(vmInitA, createViewF, null, null);
        }

        public void ShowDialog<VM>(Action<VM> vmInitA, Func<VM, Window> createViewF, Action completeA)
        {
            ShowDialog(vmInitA, createViewF, null, completeA);
        }

        public void ShowDialog<VM>(Action<VM> vmInitA, Func<VM, Window> createViewF, Action<VM> vmInitUIA)
        {
            ShowDialog(vmInitA, createViewF, vmInitUIA, null);
        }

        public void ShowFaceOffDialog(FaceOffEvent fo, bool EditMode = false)
        {
            var vm = _Container.Resolve<RegisterFaceOffViewVM>();
            vm.SetupVM(fo, EditMode);

            var view = new RegisterFaceOffView(vm);

            RegionManager.SetRegionManager(view, this._RegionManager);
            // Called once the region manager is attached and before the window opens.
            vm.UpdateTeamSides();
            view.ShowDialog();              
            // After the dialog closes, both player regions are switched to EmptyView and then
            // removed in the navigation callbacks, so the region names are free the next time the
            // dialog opens.
            _RegionManager.RequestNavigate(Constants.RegionNames.GuestPlayersView, "EmptyView", res =>
            {
                _RegionManager.Regions.Remove(Constants.RegionNames.GuestPlayersView);
            });
            _RegionManager.RequestNavigate(Constants.RegionNames.HomePlayersView, "EmptyView", res =>
            {
                this._RegionManager.Regions.Remove(Constants.RegionNames.HomePlayersView);
            });
           }

        public void ShowSettingsDialog()
        {
            this.ShowDialog<SettingsVM>(vm => vm.PerformInit(), vm => new SettingsView(vm));
        }
        public void ShowSelectSidesDialog()
        {
            this.ShowDialog<SelectSidesVM>(vm => vm.PerformInit(), vm => new SelectSidesView(vm));
        }

        public void ShowIcingDialog(IcingEvent ie = null, bool editMode = false)
        {
            var vm = this._Container.Resolve<RegisterIcingVM>();
            // Unlike the face-off dialog, this window is created before SetupVM runs.
            var v = new RegisterIcingView(vm);

            vm.SetupVM(ie, editMode);

            var result = v.ShowDialog();

            // Only an explicit true result continues; false or null ends here. For example,
            // confirming an icing opens a new face-off dialog carrying the icing's game time.
            if (result.HasValue && result.Value == true)
            {
                FaceOffEvent fo = new FaceOffEvent() { GameTime = vm._Icing.GameTime.Value };
                this.ShowFaceOffDialog(fo);
            }

        }

        public void ShowEditDialog(Client.FaceOff.Types.EventBase ev)
        {

            // Other event types open nothing; the as casts pass the event on as the matching
            // subtype.
            switch (ev.EventType)
            {
                case GameEnums.EventTypeFO.FaceOff:
                    this.ShowFaceOffDialog(ev as FaceOffEvent, true);
                    break;
                case GameEnums.EventTypeFO.Icing:
                    this.ShowIcingDialog(ev as IcingEvent, true);
                    break;
                default:
                    break;
            }
        }
    }
}
