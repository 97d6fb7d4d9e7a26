using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Prism.Events;
using RENTELIO.Base.Enums;
using RENTELIO.Base.Extensions;
using RENTELIO.Selderex.Client.Common.Contracts.GameInformation;
using RENTELIO.Selderex.Client.Common.Events;
using RENTELIO.Selderex.Client.Infrastructure.Contracts.Configuration;
using RENTELIO.Types.Common;
using Selderex.Tests.Shots;
using Unity;
using Xunit;

namespace Selderex.Tests.ClientCommon
{
    /// <summary>
    /// 006's GameTimeService in the Shots program (020), which listens to the clock's broadcast on the
    /// internal port of the broadcast configuration as soon as the service is built.
    /// </summary>
    public class GameTimeServiceTests : OpenGameTestBase
    {
        public GameTimeServiceTests() : base("020_RENTELIOSelderexGuiShots", NewGameFile((int)ClientEnums.Type.ShotsHome))
        {
        }

        [Fact]
        public void AfterTwoReconnectsAClockUpdateArrivesOnceAndDisposeCompletes()
        {
            var time = Container.Resolve<IGameTimeService>();
            var arrived = new List<int>();
            Container.Resolve<IEventAggregator>().GetEvent<ClockUpdateEvent>()
                .Subscribe(x => { lock (arrived) arrived.Add(x.ClockUpdate.TimeInPeriod); }, ThreadOption.PublisherThread, true);

            time.ReconnectBroadcast();
            time.ReconnectBroadcast();

            // Updates as the clock sends them, each from a socket of its own: sent to this machine's
            // address, an update reaches one of the programs listening on the port (those of other
            // tests too), picked by its sender's port; sent to a group, it reaches all of them.
            var broadcast = Container.Resolve<IBroadcastConfiguration>();
            var to = new IPEndPoint(IPAddress.Parse(broadcast.MulticastAddress), int.Parse(broadcast.InternalMulticastPort));
            for (int t = 1; t <= 100 && !SpinWait.SpinUntil(() => arrived.Count > 0, 100); t++)
            {
                using var sender = new UdpClient(AddressFamily.InterNetwork);
                var data = new ClockUpdateInfo { GameNumber = Game.GameNumber, CurrentPeriod = 1, TimeInPeriod = t }.ToSerializedXml().ToArray();
                sender.Send(data, data.Length, to);
            }
            Thread.Sleep(500);
            lock (arrived)
            {
                Assert.NotEmpty(arrived);
                Assert.Equal(arrived.Distinct().Count(), arrived.Count);
            }

            ((IDisposable)time).Dispose();
        }
    }
}
