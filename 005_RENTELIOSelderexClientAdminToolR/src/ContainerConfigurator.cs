/*
 * Registers the report services with the Unity container so that each report contract resolves to
 * its implementation. Every mapping uses ContainerControlledLifetimeManager, so the container
 * builds one instance per service on first resolution and then reuses it. ConfigureInstances adds
 * nothing.
 */
using RENTELIO.Selderex.Client.AdminTool.Reports.Contracts;
using RENTELIO.Selderex.Client.AdminTool.Reports.Impl;
using RENTELIO.Selderex.Infrastructure;
using Unity;
using Unity.Lifetime;

namespace RENTELIO.Selderex.Client.AdminTool.Reports
{
    public class ContainerConfigurator : IContainerConfigurator
    {
        public void ConfigureTypes(IUnityContainer container)
        {
            // A singleton lifetime means any state one of these services keeps is shared by every
            // caller that resolves it.
            container.RegisterType<ISummaryReportService, SummaryReportService>(new ContainerControlledLifetimeManager());
            container.RegisterType<IPDFReportService, PDFReportService>(new ContainerControlledLifetimeManager());
            container.RegisterType<IReportCreatorService, ReportCreatorService>(new ContainerControlledLifetimeManager());
            container.RegisterType<ITimeOnIceReportService, TimeOnIceReportService>(new ContainerControlledLifetimeManager());
        }
        
        public void ConfigureInstances(IUnityContainer container)
        {
            
        }
        
    }
}
