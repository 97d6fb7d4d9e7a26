/*
 * Opens reports for the user. The extension methods resolve a CreateReportInstance from the given
 * Unity container and pass it a report, a report id or a game enum value. The reports service
 * first turns an id or enum value into a Report, and a null id or enum value does nothing. A
 * report whose CanPublish is true opens the preview and publish dialog modally. Any other report
 * is created directly by the service.
 */
using Prism.Events;
using RENTELIO.Selderex.Client.Common.CommonTypes.ReportManager;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Gui.Common.Impl.Reports.Views;
using RENTELIO.Selderex.Gui.Common.Impl.Reports.ViewModels;
using RENTELIO.Selderex.Gui.Infrastructure.Base;
using RENTELIO.Types.Enums;
using RENTELIO.Types.Infrastructure.Messages;
using Unity;
using Game = RENTELIO.Types.Enums.ReportEnums.Game;

namespace RENTELIO.Selderex.Gui.Common.Reports
{
    public class CreateReportInstance : ViewModelBase
    {
        private IReportsService _ReportsService;
        private IUnityContainer _Container;

        /// <summary>
        /// Unity calls this method with the resolved services after constructing the instance, so
        /// these fields are set only when the instance comes from the container.
        /// </summary>
        [InjectionMethod]
        public void SetServices(IUnityContainer c, IReportsService rs)
        {
            this._Container = c;
            this._ReportsService = rs;
        }

        // Show Preview or Publish bsed on Report settings
        private void showPreviewPublish(Report report)
        {
            var vm = this._Container.Resolve<PreviewPublishVM>();
            vm.SetReport(report);
            // ShowDialog blocks until the dialog closes, and a new view model is resolved for each
            // dialog.
            var view = new PreviewPublishView(vm);
            view.ShowDialog();
        }

        /// <summary>
        /// Creates a Report to present to the user.
        /// </summary>
        /// <param name="report"></param>
        public void ShowReport(Report report)
        {
            if (report.CanPublish)
            {
                this.showPreviewPublish(report);
            }
            else
            {
                Call(() =>
                {
                    this._ReportsService.CreateReport(report);

                });
            }
        }

        /// <summary>
        /// Creates a Report to present to the user.
        /// </summary>
        /// <param name="reportid"></param>
        public void ShowReport(int? reportid)
        {
            if (reportid == null) { return; }

            Call(() =>
            {
                // The id reaches this point only when it is not null, so the cast cannot throw.
                return this._ReportsService.GetReport((int)reportid);

            }, (report) =>
                {
                    this.ShowReport(report);
                });
        }

        public void ShowReport(Game? renum)
        {
            if (renum == null) { return; }

            Call(() =>
            {
                return this._ReportsService.GetReport((Game)renum);

            }, (report) =>
            {
                this.ShowReport(report);
            });
        }
    }

    /// <summary>
    /// Extensions that can be called from Model and shows the report
    /// </summary>
    public static class CreateReportExtensions
    {
        public static void CreateReport(this Report report, IUnityContainer c)
        {
            // Each call resolves its own instance from the container, which also injects its
            // services.
            var cri = c.Resolve<CreateReportInstance>();
            cri.ShowReport(report);
        }

        public static void CreateReport(this Game? renum, IUnityContainer c)
        {
            var cri = c.Resolve<CreateReportInstance>();
            cri.ShowReport(renum);
        }

        public static void CreateReport(this Game renum, IUnityContainer c)
        {
            // The non-nullable value is widened to its nullable form so it follows the same path
            // as the Game? overload.
            CreateReport((Game?)renum, c);
        }

        public static void CreateReport(this int? reportid, IUnityContainer c)
        {
            var cri = c.Resolve<CreateReportInstance>();
            cri.ShowReport(reportid);
        }
    }
}
