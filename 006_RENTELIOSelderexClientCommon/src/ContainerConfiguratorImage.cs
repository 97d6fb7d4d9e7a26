/*
 * Registers the image resolvers, image creators and local image service as one instance per
 * container. Its empty instance phase leaves nothing to do when ContainerConfigurator forwards
 * that call.
 */
using RENTELIO.Selderex.Client.Common.Contracts.ImageCreator;
using RENTELIO.Selderex.Client.Common.Impl.ImageCreator;
using RENTELIO.Selderex.Client.Common.Impl.Reports;
using RENTELIO.Selderex.Infrastructure;
using Unity;
using Unity.Lifetime;
using RENTELIO.Reports;
using RENTELIO.Selderex.Client.Common.Impl.ReportManager;
using RENTELIO.Selderex.Client.Common.Contracts;

namespace RENTELIO.Selderex.Client.Common
{
    class ContainerConfiguratorImage : IContainerConfigurator
    {
        public void ConfigureTypes( IUnityContainer container )
        {
            container.RegisterType<IImageResolver, ImageResolver>( new ContainerControlledLifetimeManager() );
            container.RegisterType<IGKImageCreator, GKImageCreator>( new ContainerControlledLifetimeManager() );
            container.RegisterType<IRinkImageCreator, RinkImageCreator>( new ContainerControlledLifetimeManager() );
            container.RegisterType<IShotImageResolverFactory, ShotImageResolverFactory>( new ContainerControlledLifetimeManager() );
            container.RegisterType<ILocalImageService, LocalImageService>( new ContainerControlledLifetimeManager() );
        }
        
        public void ConfigureInstances( IUnityContainer container )
        {
            
        }
    }
}
