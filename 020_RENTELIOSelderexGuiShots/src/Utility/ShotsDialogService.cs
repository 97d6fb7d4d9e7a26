/*
 * Opens the client's modal dialogs. The generic ShowDialog resolves a view model from Unity, runs
 * optional setup callbacks on it and builds the window from it. It then attaches the shared region
 * manager, blocks until the window closes and runs an optional completion callback. The public
 * methods supply those callbacks for each dialog. The goal position dialog is built by hand and
 * clears its two regions afterwards, using a counter field to wait until both navigations have
 * finished.
 */
using System;
using System.Windows;
using RENTELIO.Selderex.Gui.Infrastructure.Base;
using RENTELIO.Selderex.Gui.Shots.GoalPositions.ViewModels;
using RENTELIO.Selderex.Gui.Shots.GoalPositions.Views;
using RENTELIO.Selderex.Gui.Shots.Main.ViewModels;
using RENTELIO.Selderex.Gui.Shots.Main.Views;
using RENTELIO.Selderex.Gui.Shots.Registered.ViewModels;
using RENTELIO.Selderex.Gui.Shots.Registered.Views;
using RENTELIO.Selderex.Gui.Shots.Reports.ViewModels;
using RENTELIO.Selderex.Gui.Shots.Reports.Views;
using RENTELIO.Selderex.Gui.Shots.Settings.ViewModels;
using RENTELIO.Selderex.Gui.Shots.Settings.Views;
using Prism.Regions;
using Unity;
using RENTELIO.Selderex.Client.Shots.Types;

namespace RENTELIO.Selderex.Gui.Shots.Utility
{
    public class ShotsDialogService : ViewModelBase, IShotsDialogService
    {
        //another hack, this makes sure that things don't explode when the user closes the GoalPosition dialog
        //which on close normaally navigates to 2 regions, we then remove those two, but we need to wait for both lambdas
        //to execute, that's why we count here
        private int emptyRegions = 0;

        private IUnityContainer _Container;
        private IRegionManager _RegionManager;

        public ShotsDialogService(IUnityContainer c, IRegionManager rm)
        {
            _Container = c;
            _RegionManager = rm;
        }
        #region Generics
        /// <summary>
        /// vmInitA runs before vmInitUIA, and both run before the window is created; completeA runs
        /// after ShowDialog returns, that is, once the user has closed the window.
        /// </summary>
        public void ShowDialog<VM>(Action<VM> vmInitA, Func<VM, Window> createViewF, Action<VM> vmInitUIA, Action completeA)
        {
            var vm = _Container.Resolve<VM>();
            vmInitA?.Invoke(vm);
            vmInitUIA?.Invoke(vm);
            var view = createViewF(vm);
            // Without the attached manager, regions named in the dialog's XAML would not join the
            // shared region manager, so navigation into them would fail.
            RegionManager.SetRegionManager(view, _RegionManager);
            RegionManager.UpdateRegions();
            view.ShowDialog();
            completeA?.Invoke();
        }

        /// <summary>
        /// These three overloads pass null for the omitted callbacks, and the main overload skips
        /// any null callback.
        /// </summary>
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
        #endregion Generics

        #region Public dialog
        public void ShowEditShotDialog(ActionBase action)
        {
            // The window is handed to the view model; after the dialog closes,
            // EditShotSelectPlayerRegion is removed so that reopening the dialog can register that
            // region name again.
            ShowDialog<EditShotVM>(vm => vm.SetAction(action),
            vm =>
            {
                var view = new EditShotView(vm);
                vm.setWindow(view);
                return view;
            },
            () => _RegionManager.Regions.Remove("EditShotSelectPlayerRegion"));
        }

        public void ShowReportsDialog()
        {
            ShowDialog<ReportsVM>(vm => vm.PerformInit(), vm => new ReportsView(vm));
        }

        public void ShowSelectSidesDialog(bool loadOtherClientData = false)
        {
            ShowDialog<SelectSideVM>(vm => vm.PerformInit(),
                vm => new SelectSideView(vm),
                vm =>
                {
                    // loadOtherClientData defaults to false; only when it is true does the view
                    // model start waiting for the other client to connect, after PerformInit has
                    // run.
                    if (loadOtherClientData)
                    {
                        //load other client data
                        vm.BeginWaitForClientConnect();
                    }
                });
        }

        public void ShowSettingsDialog()
        {
            ShowDialog<SettingsVM>(vm => vm.PerformInit(),
                vm => new SettingsView(vm));
        }

        public void ShowGoalPosDialog(ActionGoal action, bool save = true)
        {
            var vm = _Container.Resolve<GoalPositionsMainVM>();
            vm.SetGoal(action, save);
            var view = new GoalPositionsMainView(vm);
            RegionManager.SetRegionManager(view, _RegionManager);
            // InitViews runs after the region manager is attached and before the window opens;
            // unlike the generic path, this one does not call UpdateRegions.
            vm.InitViews();
            view.ShowDialog();
            // Reset before the two navigations, so that the count reflects only their callbacks.
            emptyRegions = 0;
            _RegionManager.RequestNavigate("ControlsRegion", "EmptyView", res => { cleanGoalPosRegions(); });
            _RegionManager.RequestNavigate("GoalRegion", "EmptyView", res => { cleanGoalPosRegions(); });
        }

        private void cleanGoalPosRegions()
        {
            emptyRegions++;
            // Example: the first callback raises the count to 1 and removes nothing; the second
            // raises it to 2 and removes both regions, so neither region is removed while the
            // other navigation is still pending.
            if (emptyRegions >= 2)
            {
                _RegionManager.Regions.Remove("GoalRegion");
                _RegionManager.Regions.Remove("ControlsRegion");
            }
        }
        #endregion Public dialog
    }
}
