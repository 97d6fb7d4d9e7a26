/*
 * Publishes internal clock updates on the event aggregator, waits until IGameTimeService reports
 * each new time, and checks that only a backward move of the stopped clock raises ClockStepEvent.
 * TimeBeforeStep must then hold the time from before that step.
 */
using System;
using System.Threading;
using Prism.Events;
using RENTELIO.Selderex.Client.Common.Contracts.GameInformation;
using RENTELIO.Selderex.Client.Common.Events;
using RENTELIO.Selderex.Client.Infrastructure.Events;
using RENTELIO.Types.Common;
using Unity;
using Xunit;

namespace Selderex.Tests.FaceOff
{
    /// <summary>
    /// The FaceOff program's internal clock (on by default) as 006's game time reads it.
    /// </summary>
    public class GameTimeTests : FaceOffTestBase
    {
        [Fact]
        public void AStepBackOfTheStoppedClockKeepsTheTimeBeforeAndIsPublishedToTheViewsThatReload()
        {
            var events = Program.Resolve<IEventAggregator>();
            var time = Program.Resolve<IGameTimeService>();
            var stepped = new ManualResetEventSlim();
            // The handler runs on the publisher's thread and is kept alive by a strong reference.
            // Here it only sets the flag that the test waits on.
            events.GetEvent<ClockStepEvent>().Subscribe(x => stepped.Set(), ThreadOption.PublisherThread, true);
            void Clock(int timeInPeriod)
            {
                events.GetEvent<InternalClockUpdateEvent>().Publish(new InternalClockUpdateEvent
                {
                    ClockUpdate = new ClockUpdateInfo { CurrentPeriod = 1, TimeInPeriod = timeInPeriod, IsRunning = false }
                });
                // The time service may apply the update later, so the helper polls for up to five
                // seconds and fails the test if the new time never shows.
                Assert.True(SpinWait.SpinUntil(() => time.TimeInPeriod == timeInPeriod, TimeSpan.FromSeconds(5)));
            }

            Clock(100);
            Clock(110);
            Assert.False(stepped.IsSet);

            // Going from 110 to 90 moves the clock back, so this is the step; 100 to 110 moved it
            // forward and raised none.
            Clock(90);
            Assert.True(stepped.Wait(TimeSpan.FromSeconds(5)));
            Assert.Equal(110, time.TimeBeforeStep);
        }
    }
}
