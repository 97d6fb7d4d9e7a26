/*
 * Starts the game clock from the Unity configuration and reads its UDP multicast broadcasts on the
 * internal port, as clients on this machine do. The constructor shares the port, joins the
 * configured group and resolves the clock. NextBroadcast deserializes each datagram and skips
 * those that do not match. Each test passes its own game number to Initialize, so its broadcasts
 * can be told apart from those of other clocks on the port. Dispose stops the clock before closing
 * the socket.
 */
using System;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using RENTELIO.Base.Extensions;
using RENTELIO.Selderex.Client.GameClock.Contracts;
using RENTELIO.Selderex.Client.GameClock.Types.Setup;
using RENTELIO.Selderex.Client.Infrastructure;
using RENTELIO.Selderex.Client.Infrastructure.Contracts.Configuration;
using RENTELIO.Types.Common;
using Unity;
using Xunit;

namespace Selderex.Tests.GameClock
{
    /// <summary>
    /// The clock broadcasts each change on the internal port of the broadcast configuration; the tests
    /// read those datagrams on this machine, as the clients on the same machine do.
    /// </summary>
    public class GameClockTests : IDisposable
    {
        /// <summary>
        /// This port must match the internal port of the broadcast configuration, or no datagram
        /// arrives.
        /// </summary>
        const int InternalPort = 52110;
        readonly UdpClient _Receiver = new UdpClient(AddressFamily.InterNetwork);
        readonly IGameClockService _Clock;

        public GameClockTests()
        {
            // The clients of other tests keep listening on the port (on any address); this receiver
            // shares it and joins the configured group, so it gets each datagram as they do.
            _Receiver.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            // ReuseAddress is set before Bind, so this socket can bind a port that other listeners
            // already hold.
            _Receiver.Client.Bind(new IPEndPoint(IPAddress.Any, InternalPort));
            var container = Resolver.SetAndConfigure(new UnityContainer(), "RENTELIOSelderex.unity");
            _Receiver.JoinMulticastGroup(IPAddress.Parse(container.Resolve<IBroadcastConfiguration>().MulticastAddress));
            _Clock = container.Resolve<IGameClockService>();
        }

        public void Dispose()
        {
            _Clock.Stop();
            _Receiver.Dispose();
        }

        /// <summary>
        /// Datagrams that do not match are read and dropped. Each Receive blocks for up to ten
        /// seconds and throws a SocketException if nothing arrives; the TimeoutException is thrown
        /// after ten seconds of datagrams that never match.
        /// </summary>
        ClockUpdateInfo NextBroadcast(Func<ClockUpdateInfo, bool> wanted)
        {
            var watch = Stopwatch.StartNew();
            while (watch.Elapsed < TimeSpan.FromSeconds(10))
            {
                _Receiver.Client.ReceiveTimeout = 10000;
                IPEndPoint from = null;
                var info = _Receiver.Receive(ref from).DeSerializeXml<ClockUpdateInfo>();
                if (wanted(info))
                    return info;
            }
            throw new TimeoutException("The clock did not broadcast the expected state");
        }

        [Fact]
        public void InitializeStartStepSetAndNextPeriodAreBroadcast()
        {
            // The game number 42 lets the predicate pick this clock's first broadcast: period 1,
            // time 0, not running.
            _Clock.Initialize(Periods.CreateDefaultSetup(), null, 42);
            var initial = NextBroadcast(x => x.GameNumber == 42);
            Assert.Equal(1, initial.CurrentPeriod);
            Assert.Equal(0, initial.TimeInPeriod);
            Assert.False(initial.IsRunning);

            _Clock.Start();
            Assert.True(NextBroadcast(x => x.IsRunning).IsRunning);
            _Clock.Stop();
            NextBroadcast(x => !x.IsRunning);

            _Clock.Set(1, 600);
            // The step is in milliseconds: 5000 adds five seconds, so 600 becomes 605.
            _Clock.Step(5000);
            Assert.Equal(605, NextBroadcast(x => x.TimeInPeriod == 605).TimeInPeriod);

            // Setting period 2 broadcasts time 0 and that period's length.
            _Clock.Set(2, 0);
            var next = NextBroadcast(x => x.CurrentPeriod == 2);
            Assert.Equal(0, next.TimeInPeriod);
            Assert.Equal(_Clock.GetPeriodLength(2), next.PeriodLength);
        }

        [Fact]
        public void AClockStartedASecondBeforeThePeriodEndStopsAtTheEnd()
        {
            _Clock.Initialize(Periods.CreateDefaultSetup(), null, 43);
            var length = _Clock.GetPeriodLength(1);
            // The clock starts one second before the end. It must stop by itself and broadcast
            // IsPeriodEnded at exactly the period length, no longer running.
            _Clock.Set(1, length - 1);
            _Clock.Start();

            var end = NextBroadcast(x => x.IsPeriodEnded);
            Assert.Equal(length, end.TimeInPeriod);
            Assert.False(end.IsRunning);
        }

        [Fact]
        public void APeriodTheSetupDoesNotHaveIsRefused()
        {
            _Clock.Initialize(Periods.CreateDefaultSetup(), null, 44);
            // The default setup has no period 5, and a time one second past the period's length is
            // out of range, so both calls throw.
            Assert.ThrowsAny<Exception>(() => _Clock.Set(5, 0));
            Assert.ThrowsAny<Exception>(() => _Clock.Set(1, _Clock.GetPeriodLength(1) + 1));
        }
    }
}
