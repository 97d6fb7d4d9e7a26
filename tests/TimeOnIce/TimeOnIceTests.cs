using System.Linq;
using Prism.Events;
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Client.Common.CommonTypes;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Client.Common.Events;
using RENTELIO.Selderex.Client.ToI;
using RENTELIO.Selderex.Client.ToI.Contracts.DuringGame;
using RENTELIO.Selderex.Client.ToI.Events;
using RENTELIO.Selderex.Client.ToI.Types.Events;
using RENTELIO.Selderex.Client.ToI.Types.Player;
using RENTELIO.Statistics.SingleGame.ToI;
using RENTELIO.Types.Common;
using RENTELIO.Types.Infrastructure.Messages;
using Selderex.Tests.Shots;
using Unity;
using Xunit;

namespace Selderex.Tests.TimeOnIce
{
    /// <summary>
    /// The home ToI client: shifts, groups and out-of-games go through its services into the local
    /// ToI file, which 024's ToIFile reads back. Home: goalkeeper #1, skater #10.
    /// </summary>
    public class TimeOnIceTests : OpenGameTestBase
    {
        public TimeOnIceTests() : base("021_RENTELIOSelderexGuiToI", NewGameFile(5))
        {
            // The views of 021 resolve it at start; it registers the home side's player services.
            Container.Resolve<ITimeOnIceService>();
        }

        IShiftService Shifts => Container.Resolve<IShiftService>();

        RENTELIO.Statistics.SingleGame.ToI.Domain.Team Home => new ToIFile(SavedFile).Game.HomeTeam;

        int ToIOf(int jersey) => Home.Statistics.PlayerStat.Single(x => x.Player.Jerseynumber == jersey).ToI;

        Shift Shift(int time, bool shiftin, params int[] jerseys)
        {
            var shift = Shifts.ConstructShift();
            shift.TimeInPeriod = time;
            shift.ClockRunning = true;
            var players = jerseys.Select(j => new ShiftPlayer { JerseyNo = j, Position = j == 1 ? PlayerEnums.Position.GK : PlayerEnums.Position.LW }).ToList();
            if (shiftin) shift.PlayersIn = players; else shift.PlayersOut = players;
            return shift;
        }

        /// <summary>The clock broadcast as 006's GameTimeService hands it on.</summary>
        void Clock(int time, bool running) => Container.Resolve<IEventAggregator>().GetEvent<ClockUpdateEvent>()
            .Publish(new ClockUpdateEvent { ClockUpdate = new ClockUpdateInfo { CurrentPeriod = 1, TimeInPeriod = time, IsRunning = running } });

        [Fact]
        public void ShiftsAndTheClockGiveEachPlayersTimeOnIce()
        {
            Clock(0, true);
            Shifts.Save(Shift(0, true, 1, 10));
            Shifts.Save(Shift(45, false, 10));
            Shifts.Save(new[] { Shift(60, true, 10), Shift(80, false, 10) });
            Clock(90, false);

            Assert.Equal(45 + 20, ToIOf(10));
            // The keeper is still on the ice: counted up to the clock's stop.
            Assert.Equal(90, ToIOf(1));
        }

        [Fact]
        public void ACustomGroupIsSavedInTheFile()
        {
            var groups = Container.Resolve<IGroupService>();
            var group = groups.Construct();
            // As 021's CreateGroupVM: the group is of the intermission's period, not the clock's.
            group.Period = Container.Resolve<IIntermissionService>().CurrentPeriod.Number;
            group.Name = "PP1";
            group.Players.Add(new GroupPlayer(1) { Position = PlayerEnums.Position.GK });
            group.Players.Add(new GroupPlayer(10) { Position = PlayerEnums.Position.LW });

            groups.Save(group);

            var saved = Home.Groups.Single();
            Assert.Equal("PP1", saved.Name);
            Assert.Equal(new[] { 1, 10 }, saved.Players.Select(x => x.PlayerJersey).OrderBy(x => x));
            Assert.Equal(2, groups.Get("pp1").Players.Count);
        }

        [Fact]
        public void AGroupWithAPlayerAddedByHandIsReadAndShifted()
        {
            Container.Resolve<IPlayerSelectorServiceHome>().AddPlayer(15, PlayerEnums.Position.LW, 2);
            var groups = Container.Resolve<IGroupService>();
            var group = groups.Construct();
            group.Period = Container.Resolve<IIntermissionService>().CurrentPeriod.Number;
            group.Name = "PP2";
            group.Players.Add(new GroupPlayer(15) { Position = PlayerEnums.Position.LW });
            groups.Save(group);
            var info = Container.Resolve<IPlayerInfoServiceHome>();
            var members = groups.GetGroups().Single().Players;

            // As CustomGroupsVM reads its groups on load and after each shift.
            Assert.False(info.UpdateToIPlayer(members, 1, 30).Single().IsOnIce);
            Shifts.Save(Shift(40, true, 15));
            Assert.True(info.UpdateToIPlayer(members, 1, 50).Single().IsOnIce);
        }

        [Fact]
        public void OutOfGamesEndedLaterKeepTheirStartAndTheTeamIsFullAgainAfter()
        {
            var oogs = Container.Resolve<IOutOfGameService>();
            // As RegisterOutOfGameVM: a penalty for #10 and an injury for #1 at 200 (the clock's
            // time, which ConstructOutOfGame takes; no clock runs here).
            foreach (var (jersey, type) in new[] { (10, GameEnums.OutOfGameType.Penalty), (1, GameEnums.OutOfGameType.Injury) })
            {
                var start = oogs.ConstructOutOfGame(jersey);
                start.TimeInPeriod = 200;
                start.OutOfGameType = type;
                oogs.Save(start);
            }
            // As RegisteredOutOfGamesVM ends each row of its list (double click or the keyboard panel), at 250.
            foreach (var row in oogs.GetAllOutOfGames(1, 250))
            {
                var end = oogs.ConstructOutOfGame(row.Jersey);
                end.TimeInPeriod = 250;
                end.OutOfGameType = row.OutOfGameType;
                end.IsEnded = true;
                oogs.Save(end);
            }

            var player = Home.Helper.Player;
            Assert.Equal((int)GameEnums.OutOfGameType.Injury, player.GetCurrentOutOfGame(1, 1, 220, null).TypeId);
            foreach (var jersey in new[] { 10, 1 })
            {
                Assert.Equal(200, player.GetCurrentOutOfGame(jersey, 1, 220, null).TimeInPeriod);
                Assert.False(player.GetCurrentOutOfGame(jersey, 1, 220, null).IsEnded);
                Assert.True(player.GetCurrentOutOfGame(jersey, 1, 260, null).IsEnded);
            }
            // The team is short between the two and full after; the list no longer holds them.
            Assert.Equal(5, Shifts.AllowedPlayerCount(true, 1, 220));
            Assert.Equal(6, Shifts.AllowedPlayerCount(true, 1, 260));
            Assert.Empty(oogs.GetAllOutOfGames(1, 260));
        }

        [Fact]
        public void AJerseyNumberAnotherPlayerHasIsRefused()
        {
            var players = Container.Resolve<IPlayerSelectorServiceHome>();

            var refused = Assert.Throws<MessageException>(() => players.AddPlayer(10, PlayerEnums.Position.RW, 2));

            var message = refused.Messages.Single();
            Assert.Equal("Another player does already have jerseyno 10.", string.Format(message.Label, message.Parameters.ToArray()));
            Assert.Single(players.GetAllPlayers(EnabledSelectPlayers.OnlyPlayers), x => x.JerseyNumber == 10);
        }

        [Fact]
        public void AJerseyNumberOutside1To99IsRefused()
        {
            var players = Container.Resolve<IPlayerSelectorServiceHome>();

            var refused = Assert.Throws<MessageException>(() => players.AddPlayer(100, PlayerEnums.Position.RW, 2));

            Assert.Equal("Please enter a valid jersey number between 1-99", refused.Messages.Single().Label);
        }

        [Fact]
        public void TheOnIceCountTakesTheGoalkeeperOnlyWhenAsked()
        {
            Shifts.Save(Shift(0, true, 1, 10));

            Assert.Equal(2, Shifts.GetOnIceCount(null, true, 1, 30));
            Assert.Equal(1, Shifts.GetOnIceCount(null, false, 1, 30));
        }

        [Fact]
        public void EndingThePeriodShiftsOutThePlayersStillOnTheIceAndAnnouncesIt()
        {
            var announced = 0;
            Container.Resolve<IEventAggregator>().GetEvent<PeriodEndedEvent>().Subscribe(x => announced++, true);
            var intermission = Container.Resolve<IIntermissionService>();
            Shifts.Save(Shift(0, true, 1, 10));
            intermission.SetCurrentPeriodStatus(GameEnums.PeriodStatus.InProgress);

            intermission.SetCurrentPeriodStatus(GameEnums.PeriodStatus.Ended);

            // A regular period ends at its full length (GameXml: 1200).
            Assert.Equal(1200, ToIOf(10));
            Assert.Empty(Home.Helper.PoI.GetOnIcePoI(1, 1200).Where(x => x.IsOnIce));
            Assert.Equal(1, announced);
        }

        /// <summary>
        /// PlayersOnIceVM fills the opening shift of the current period from GetShift(period) and
        /// builds a new one when there is none, so a period without shifts must give none.
        /// </summary>
        [Fact]
        public void TheOpeningShiftOfAPeriodIsOnlyThatPeriods()
        {
            Shifts.Save(Shift(0, true, 1, 10));

            Assert.Equal(1, Shifts.GetShift(1).Period);
            Assert.Null(Shifts.GetShift(2));
        }
    }
}
