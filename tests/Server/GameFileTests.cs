/*
 * Game 9001's file is taken on a round trip through the common proxy. It is opened, a game event
 * is added to its GameInformation, the file is uploaded with UpdateGameFile and the game is
 * closed, and reopening the game shows the change.
 */
using System;
using System.IO;
using System.Xml.Linq;
using RENTELIO.Base.Enums;
using RENTELIO.Base.Extensions;
using RENTELIO.Base.Types;
using RENTELIO.Selderex.Proxy.Contracts;
using Xunit;

namespace Selderex.Tests.Server
{
    [Collection(StandInServer.Collection)]
    public class GameFileTests
    {
        [Fact]
        public void AnUploadedGameFileIsWhatTheGameOpensWithNextTime()
        {
            using var server = new StandInServer();
            var proxy = server.Proxy<ICommonClientProxy>();
            var context = proxy.Login("reporter", "puck2", new Version(1, 0), Environment.OSVersion).Context;

            var opened = proxy.OpenGame(context, 9001, ClientEnums.Type.Game, false);
            // OpenGame returns its own context, different from the login context, and the calls on
            // the open game below use opened.Context.
            Assert.NotEqual(context.Id, opened.Context.Id);
            // GameData is compressed XML, so it is decompressed before it is parsed.
            var file = XDocument.Load(new MemoryStream(opened.GameData.DeCompress()));
            var information = file.Root.Element("GameInformation");
            Assert.Equal("5101", information.Attribute("GameNumber").Value);
            Assert.Equal("1", file.Root.Attribute("ClientType").Value);

            information.Add(new XElement("GameEvent", new XAttribute("Id", 1), new XAttribute("Type", "GameStatus")));
            // The upload carries a clock message set to period 1 at time 0 alongside the edited
            // file.
            proxy.UpdateGameFile(opened.Context, file.ToByteArray(), new GameClockMessage { PeriodNo = 1, TimeInPeriod = 0 });
            proxy.CloseGame(opened.Context);

            // The game is reopened with the login context, because the game context was ended by
            // CloseGame.
            var reopened = proxy.OpenGame(context, 9001, ClientEnums.Type.Game, false);
            var changed = XDocument.Load(new MemoryStream(reopened.GameData.DeCompress()));
            Assert.Equal("GameStatus", changed.Root.Element("GameInformation").Element("GameEvent").Attribute("Type").Value);
        }
    }
}
