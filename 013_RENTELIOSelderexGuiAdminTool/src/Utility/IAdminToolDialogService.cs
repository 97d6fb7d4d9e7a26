using System;
using System.Collections.Generic;
using System.Windows;
using RENTELIO.Selderex.Server.Types.ClientService.Common;
using RENTELIO.Selderex.Client.AdminTool.Types.OutputFormat;

namespace RENTELIO.Selderex.Gui.AdminTool.Utility
{
    public interface IAdminToolDialogService
    {
        void ShowDialog<VM>(Action<VM> vmInitA, Func<VM, Window> createViewF, Action<VM> vmInitUIA, Action completeA);
        void ShowPreviewPublishDialog(int groupId, GameSearchCriteria sc, List<OutputFormat> formats);
    }
}
