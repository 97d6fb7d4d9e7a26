/*
 * Reads the clock send settings of two games, then runs one receiver cycle for game 9001:
 * initialize, send a plain and an extended clock update, and stop.
 */
using RENTELIO.Selderex.Proxy.Contracts;
using RENTELIO.Types.Common;
using Xunit;

namespace Selderex.Tests.Server
{
    [Collection(StandInServer.Collection)]
    public class BroadcastTests
    {
        [Fact]
        public void TheClockOfAGameIsSentToItsReceivers()
        {
            using var server = new StandInServer();
            var proxy = server.Proxy<IBroadcastClientProxy>();

            // Null would mean the proxy found the service unavailable.
            var settings = proxy.GetClockSendSettings(9001);
            Assert.True(settings.Send);
            Assert.False(settings.SendExtendedClockInfo);
            // Game 9001 sends without extended clock info, and game 9002 does not send at all.
            Assert.False(proxy.GetClockSendSettings(9002).Send);

            // Nothing is asserted on these four calls; the test passes as long as none of them
            // throws.
            proxy.InitializeReceivers(9001);
            proxy.UpdateClock(9001, new ClockUpdateInfo());
            proxy.UpdateClock(9001, new ClockUpdateInfoExtended());
            proxy.StopReceivers(9001);
        }
    }
}
