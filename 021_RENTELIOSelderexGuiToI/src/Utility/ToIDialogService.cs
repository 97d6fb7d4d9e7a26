/*
 * Opens the time-on-ice module's modal dialogs. The generic ShowDialog resolves the view model
 * from Unity and runs an optional data-init callback, then an optional UI-init callback. It builds
 * the window through the given factory, attaches the region manager and shows the window modally.
 * After the window closes, it runs an optional completion callback. The shorter overloads pass
 * null for the callbacks they lack. The named methods choose the home or guest services where
 * needed and call the view model's PerformInit.
 */
using Prism.Mvvm;
using RENTELIO.Selderex.Gui.Infrastructure.Base;
using RENTELIO.Selderex.Gui.Infrastructure.Contracts;
using RENTELIO.Selderex.Gui.ToI.Settings.ViewModels;
using RENTELIO.Selderex.Gui.ToI.Settings.Views;
using Unity;
using System;
using System.Windows;
using Prism.Regions;
using RENTELIO.Selderex.Gui.ToI.Register.ViewModels;
using RENTELIO.Selderex.Client.ToI.Types.Events;
using RENTELIO.Selderex.Gui.ToI.Register.Views;
using RENTELIO.Selderex.Client.ToI;
using RENTELIO.Selderex.Client.ToI.Contracts.DuringGame;
using RENTELIO.Selderex.Gui.ToI.Player.ViewModels;
using RENTELIO.Selderex.Gui.ToI.Player.Views;
using RENTELIO.Selderex.Gui.ToI.Reports.ViewModels;
using RENTELIO.Selderex.Gui.ToI.Reports.Views;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Client.Infrastructure.Contracts.Manual;

namespace RENTELIO.Selderex.Gui.ToI.Utility
{
    public class ToIDialogService : ViewModelBase, IToIDialogService
    {
        private IUnityContainer _Container;
        private IRegionManager _RegionManager;

        public ToIDialogService(IUnityContainer c, IRegionManager rm)
        {
            _Container = c;
            _RegionManager = rm;

        }

        public void ShowDialog<VM>(Action<VM> vmInitA, Func<VM, Window> createViewF, Action<VM> vmInitUIA, Action completeA)
        {
            // A view model is resolved from the container on every call.
            VM vm = _Container.Resolve<VM>();

            if (vmInitA != null)
            {
                // Both init callbacks run before the window exists, so the view model is ready
                // when the window binds to it.
                vmInitA(vm);
            }

            if (vmInitUIA != null)
            {
                vmInitUIA(vm);
            }

            // createViewF is required; it builds the window around the prepared view model.
            Window dialog = createViewF(vm);

            // Gives the dialog the shared region manager, and UpdateRegions registers regions
            // declared in it before it is shown.
            RegionManager.SetRegionManager(dialog, _RegionManager);
            RegionManager.UpdateRegions();

            // Blocks until the user closes the dialog.
            dialog.ShowDialog();

          
            if (completeA != null)
            {
                // Runs only after the dialog has closed.
                completeA();
            }
        }

        public void ShowDialog<VM>(Action<VM> vmInitA, Func<VM, Window> createViewF)
        {
            // Overloads fill the missing callbacks with null.
            ShowDialog<VM>(vmInitA, createViewF, null, null);
        }

        public void ShowDialog<VM>(Action<VM> vmInitA, Func<VM, Window> createViewF, Action completeA)
        {
            ShowDialog<VM>(vmInitA, createViewF, null, completeA);
        }

        public void ShowDialog<VM>(Action<VM> vmInitA, Func<VM, Window> createViewF, Action<VM> vmInitUIA)
        {
            ShowDialog<VM>(vmInitA, createViewF, vmInitUIA, null);
        }

        public void ShowSettingsDialog()
        {
            ShowDialog<SettingsVM>(
                vm =>
                {
                    // Loads the settings to edit before the window binds.
                    vm.PerformInit();
                },
                vm =>
                {
                    Window dialog = new SettingsView(vm);
                    return dialog;
                }
            );
        }

        public void ShowEditEventDialog(EventBase ev)
        {
            // The event is cast with as, so an event that is not a Shift reaches PerformInit as
            // null.
            ShowDialog<EditShiftVM>(
                vm => { vm.PerformInit(ev as Shift); },
                vm =>
                {
                    Window dialog = new EditShiftView(vm);
                    return dialog;
                },
                 () =>
                 { 
                      // Removes the popup region after the dialog closes, so that a later open can
                      // register a region with the same name again.
                      _RegionManager.Regions.Remove(RENTELIO.Selderex.Gui.ToI.Constants.RegionNamesMainContent.EditShiftPopupRegion);
                 }
            );
        }

        public void ShowAddPlayer(int line, bool home)
        {
            IPlayerSelectorService ps;
            IPlayerInfoService pis;

            // The home flag picks the home or guest variants of both services.
            if (home)
            {
                ps = _Container.Resolve<IPlayerSelectorServiceHome>();
                pis = _Container.Resolve<IPlayerInfoServiceHome>();
            }
            else
            {
                ps = _Container.Resolve<IPlayerSelectorServiceGuest>();
                pis = _Container.Resolve<IPlayerInfoServiceGuest>();
            }

            ShowDialog<AddPlayerVM>(
                vm =>
                {
                    // The line number is passed to the view model as is.
                    vm.PerformInit(ps, pis, line);
                },
                vm =>
                {
                    Window dialog = new AddPlayerView(vm);
                    return dialog;
                }
            );
        }

        public void ShowEditGroup(int? evid, bool home)
        {
            IPlayerSelectorService ps;

            if (home)
            {
                // The home flag picks the home or guest player selector.
                ps = _Container.Resolve<IPlayerSelectorServiceHome>();
            }
            else
            {
                ps = _Container.Resolve<IPlayerSelectorServiceGuest>();
            }

            ShowDialog<CreateGroupVM>(vm =>
            {
                // The event id may be null and goes to PerformInit unchanged.
                vm.PerformInit(evid, ps);
            },
            vm =>
            {
                Window dialog = new CreateGroupView(vm);
                return dialog;
            }
            );
        }

        public void ShowReports()
        {
            ShowDialog<ReportsVM>(
                vm =>
                {
                    // Reloads the reports list after the load already done in the ReportsVM
                    // constructor.
                    vm.PerformInit();
                },
                vm =>
                {
                    Window dialog = new ReportsView(vm);
                    return dialog;
                }
           );
        }

    }
}
