/*
 * Shows the reports grid bound to ReportsVM. It groups the rows by the Group member, in descending
 * order, only while the player statistics tab is active. It listens to the view model's
 * TabChangedEvent to add or remove that one grouping. A mouse button event on a row setter runs
 * the preview command.
 */
using System;
using RENTELIO.Selderex.Gui.AdminTool.PDFReports.ViewModels;
using System.Windows;
using System.Windows.Controls;
using static RENTELIO.Base.Enums.OutputEnums;
using System.Diagnostics.CodeAnalysis;
using Telerik.Windows.Data;

namespace RENTELIO.Selderex.Gui.AdminTool.PDFReports.Views
{
    [ExcludeFromCodeCoverage(Justification = "No tests required")]
    public partial class ReportsView : UserControl
    {
        private ReportsVM VM;
        /// <summary>
        /// A single shared instance, so the same descriptor can be checked for, added and removed
        /// later.
        /// </summary>
        private GroupDescriptor descriptor = new GroupDescriptor();
        public ReportsView(ReportsVM vm)
        {
            InitializeComponent();
            
            DataContext = vm;
            VM = vm;

            vm.TabChangedEvent += vm_TabChangedEvent;

            descriptor.Member = "Group";
            descriptor.SortDirection = System.ComponentModel.ListSortDirection.Descending;
        }

        void vm_TabChangedEvent(object sender, ReportsVM.TabChangedArgs e)
        {
            if (e.Enum == OutputFormatGroupEnums.AdminTool.PlayerStatistics)
            {
                // The Contains check stops repeated tab changes from adding the same grouping
                // twice.
                if (!ReportGw.GroupDescriptors.Contains(descriptor))
                    ReportGw.GroupDescriptors.Add(descriptor);
            }
            else
            {
                ReportGw.GroupDescriptors.Remove(descriptor);
            }
        }

        private void EventSetter_OnHandler(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            VM.PreviewReportCommand.Execute();
        }
    }
}
