/*
 * Tests the container that Resolver.SetAndConfigure builds from the "RENTELIOSelderex.unity"
 * section. Every registration of two assemblies has to resolve, a missing section has to throw,
 * the subscription service has to end the subscriptions it tracks, and the region registration
 * service has to delete only the regions it was told to. Each test builds its own container.
 */
using System.Configuration;
using System.Linq;
using Prism.Events;
using Prism.Regions;
using RENTELIO.Selderex.Client.Infrastructure;
using RENTELIO.Selderex.Client.Infrastructure.Contracts.Teardown;
using Unity;
using Xunit;

namespace Selderex.Tests.ClientInfrastructure
{
    public class StartupTests
    {
        /// <summary>
        /// A private event type, so nothing else in the program subscribes to it. It also serves as
        /// its own payload.
        /// </summary>
        class TestEvent : PubSubEvent<TestEvent>
        {
        }

        [Fact]
        public void TheConfiguredContainerResolvesEveryServiceItsConfiguratorsRegister()
        {
            var container = Resolver.SetAndConfigure(new UnityContainer(), "RENTELIOSelderex.unity");

            // Only registrations whose mapped type comes from these two assemblies are checked,
            // matched by their assembly names as they stand.
            var configured = container.Registrations
                .Where(r => r.MappedToType.Assembly.GetName().Name is "RENTELIOSelderexClientInfrastruc" or "RENTELIOSelderexProxy")
                .ToList();
            // These two checks keep the filter from passing while it matches nothing.
            Assert.Contains(configured, r => r.RegisteredType == typeof(IEventSubscriptionsService));
            Assert.Contains(configured, r => r.RegisteredType == typeof(RENTELIO.Selderex.Proxy.Contracts.ICommonClientProxy));
            foreach (var registration in configured)
            {
                // The name is passed as well, so named registrations resolve too.
                Assert.NotNull(container.Resolve(registration.RegisteredType, registration.Name));
            }
        }

        [Fact]
        public void AMissingUnitySectionStopsTheStart()
        {
            Assert.ThrowsAny<System.Exception>(() => Resolver.SetAndConfigure(new UnityContainer(), "NoSuch.unity"));
        }

        [Fact]
        public void UnsubscribeAllEndsEverySubscriptionTakenThroughTheService()
        {
            var container = Resolver.SetAndConfigure(new UnityContainer(), "RENTELIOSelderex.unity");
            var subscriptions = container.Resolve<IEventSubscriptionsService>();
            var aggregator = container.Resolve<IEventAggregator>();
            int received = 0;
            // One subscription goes through the service and one is made on the aggregator and then
            // handed over, so a publish reaches both and received becomes 2.
            subscriptions.Subscribe<TestEvent>(e => received++, keepref: true);
            subscriptions.AddSubscription(aggregator.GetEvent<TestEvent>().Subscribe(e => received++, true));

            aggregator.GetEvent<TestEvent>().Publish(new TestEvent());
            Assert.Equal(2, received);

            subscriptions.UnsubscribeAll();
            aggregator.GetEvent<TestEvent>().Publish(new TestEvent());
            // After UnsubscribeAll neither handler runs, so the count stays at 2.
            Assert.Equal(2, received);
        }

        [Fact]
        public void DeleteRegionsRemovesOnlyTheRegionsRegisteredForDeletion()
        {
            var container = Resolver.SetAndConfigure(new UnityContainer(), "RENTELIOSelderex.unity");
            var regions = container.Resolve<IRegionManager>().Regions;
            // The same view is added to both regions and activated, so each region has an active
            // view to clear.
            var view = new object();
            foreach (var name in new[] { "Game", "Shell" })
            {
                var region = new Region(name);
                region.Add(view);
                region.Activate(view);
                regions.Add(region);
            }
            var registration = container.Resolve<IRegionRegistrationService>();
            registration.RegisterRegion("Game");
            // Passing false keeps Shell from being deleted, though ClearRegions still empties its
            // active views.
            registration.RegisterRegion("Shell", false);

            registration.ClearRegions();
            Assert.Empty(regions["Shell"].ActiveViews);

            registration.DeleteRegions();
            Assert.False(regions.ContainsRegionWithName("Game"));
            Assert.True(regions.ContainsRegionWithName("Shell"));
        }
    }
}
