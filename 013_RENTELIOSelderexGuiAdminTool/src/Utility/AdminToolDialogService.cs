/*
 * Opens modal windows whose view models come from the Unity container. ShowDialog passes two
 * stages to Call from the base class. The first resolves the view model and runs the optional init
 * callback. The second receives that view model, runs the optional UI-init callback, builds the
 * window through the factory and attaches the region manager. It then blocks until the window
 * closes and finally runs the completion callback. ShowPreviewPublishDialog is one concrete use of
 * this sequence.
 */
using Prism.Regions;
using System;
using System.Collections.Generic;
using System.Windows;
using Telerik.Windows.Controls;
using RENTELIO.Selderex.Gui.AdminTool.PDFReports.ViewModels;
using RENTELIO.Selderex.Gui.AdminTool.PDFReports.Views;
using RENTELIO.Selderex.Gui.Infrastructure.Base;
using RENTELIO.Selderex.Server.Types.ClientService.Common;
using Unity;
using Unity.Resolution;

namespace RENTELIO.Selderex.Gui.AdminTool.Utility
{
    public class AdminToolDialogService : ViewModelBase, IAdminToolDialogService, IRegionMemberLifetime
    {
        private IUnityContainer _Container;
        private IRegionManager _RegionManager;
        public AdminToolDialogService(IUnityContainer c, IRegionManager r)
        {
            _Container = c;
            _RegionManager = r;
        }

        public void ShowDialog<VM>(Action<VM> vmInitA, Func<VM, Window> createViewF, Action<VM> vmInitUIA, Action completeA)
        {
            Call(
                // Init VM
                () =>
                {
                    var vm = _Container.Resolve<VM>();
                    if (vmInitA != null)
                    {
                        vmInitA(vm);
                    }
                    return vm;
                },
                // Init View
                (vm) =>
                {
                    if (vmInitUIA != null)
                    {
                        vmInitUIA(vm);
                    }

                    var wnd = createViewF(vm);
                    // This attached property ties regions declared inside the new window to the
                    // injected region manager; without it those regions would not be registered
                    // with it.
                    RegionManager.SetRegionManager(wnd, _RegionManager);

                    // ShowDialog blocks until the window closes, so completeA runs only after the
                    // user dismisses it.
                    wnd.ShowDialog();
                    if (completeA != null)
                    {
                        completeA();
                    }
                });
        }

        public void ShowDialog<VM>(Action<VM> vmInitA, Func<VM, Window> createViewF)
        {
            // Passing null skips the UI-init and completion steps, since both are null-checked
            // before use.
            this.ShowDialog(vmInitA, createViewF, null, null);

        }

        public void ShowPreviewPublishDialog(int groupId, GameSearchCriteria sc, List<RENTELIO.Selderex.Client.AdminTool.Types.OutputFormat.OutputFormat> formats)
        {
            ShowDialog<PreviewPublishVM>(
                (vm) =>
                {
                    vm.Init(groupId, sc, formats);
                },
                (vm) =>
                {
                    return new PreviewPublishView(vm);
                }
            );
        }
    }
}
