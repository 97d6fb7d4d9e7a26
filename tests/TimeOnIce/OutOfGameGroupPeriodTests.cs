using System.Linq;
using Prism.Events;
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Client.ToI;
using RENTELIO.Selderex.Client.ToI.Contracts.DuringGame;
using RENTELIO.Selderex.Client.ToI.Events;
using RENTELIO.Selderex.Client.ToI.Types.Events;
using RENTELIO.Selderex.Client.ToI.Types.Player;
using RENTELIO.Statistics.SingleGame.ToI;
using Selderex.Tests.Shots;
using Unity;
using Xunit;

namespace Selderex.Tests.TimeOnIce
{
    /// <summary>
    /// The home ToI client (goalkeeper #1, skater #10) through the 012 calls that 021's view models
    /// make: ending an out-of-game, a group with a player added by hand, the end of a period.
    /// </summary>
    public class OutOfGameGroupPeriodTests : OpenGameTestBase
    {
        public OutOfGameGroupPeriodTests() : base("021_RENTELIOSelderexGuiToI", NewGameFile(5))
        {
            Container.Resolve<ITimeOnIceService>();
        }

        IShiftService Shifts => Container.Resolve<IShiftService>();

        void ShiftIn(int time, int jersey, PlayerEnums.Position position)
        {
            var shift = Shifts.ConstructShift();
            shift.TimeInPeriod = time;
            shift.PlayersIn = new[] { new ShiftPlayer { JerseyNo = jersey, Position = position } }.ToList();
            Shifts.Save(shift);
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

            var player = new ToIFile(SavedFile).Game.HomeTeam.Helper.Player;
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
            ShiftIn(40, 15, PlayerEnums.Position.LW);
            Assert.True(info.UpdateToIPlayer(members, 1, 50).Single().IsOnIce);
        }

        [Fact]
        public void TheEndOfThePeriodIsAnnounced()
        {
            var announced = 0;
            Container.Resolve<IEventAggregator>().GetEvent<PeriodEndedEvent>().Subscribe(x => announced++, true);
            var intermission = Container.Resolve<IIntermissionService>();
            intermission.SetCurrentPeriodStatus(GameEnums.PeriodStatus.InProgress);

            intermission.SetCurrentPeriodStatus(GameEnums.PeriodStatus.Ended);

            Assert.Equal(1, announced);
        }
    }
}
