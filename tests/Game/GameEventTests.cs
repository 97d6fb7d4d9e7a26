/*
 * Builds goals, penalties, timeouts, keeper substitutions and game times and saves them through
 * IGameEventService. Each test then checks the written file twice: as raw GameEvent elements with
 * SavedEvents, and as parsed by the statistics reader with Saved. The checks cover which events
 * the service accepts and refuses (duplicate timeouts, later periods, earlier game times) and how
 * edits are written. Game clock updates, published on the event aggregator, end penalties once
 * their time has run out.
 */
using System.Collections.Generic;
using System.Linq;
using Prism.Events;
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Client.Common.CommonTypes;
using RENTELIO.Selderex.Client.Common.Events;
using RENTELIO.Selderex.Client.Game.Contracts;
using RENTELIO.Selderex.Client.Game.Types;
using RENTELIO.Types.Infrastructure.Messages;
using Unity;
using Xunit;
using Timeout = RENTELIO.Selderex.Client.Game.Types.Timeout;

namespace Selderex.Tests.Game
{
    /// <summary>
    /// The events of the game clerk, saved through IGameEventService into the local game file,
    /// which 024's GameFile reads back. Home skater #10 (id 12) scores on the guest keeper (id 21);
    /// guest skater #20 (id 22) gets two minutes for tripping.
    /// </summary>
    public class GameEventTests : GameTestBase
    {
        /// <summary>
        /// An even-strength home goal. Skater 12 scores and is the positive participant; guest
        /// skater 22 is the negative one.
        /// </summary>
        Goal HomeGoal(int time) => new Goal
        {
            PeriodNumber = 1, TimeInPeriod = time, Team = Home, GoalScoredBy = 12, OpponentGoalKeeper = 21, GameSituation = GameEnums.GameSituation.EQ,
            PositiveParticipant = new List<int> { 12 }, NegativeParticipant = new List<int> { 22 }
        };

        /// <summary>
        /// Offence 1 must have exactly one type with exactly one minutes value, or Single throws.
        /// The penalty's only minute starts at the given time.
        /// </summary>
        Penalty GuestMinor(int time)
        {
            var offence = Container.Resolve<IPenaltyService>().GetOffence(1);
            var type = offence.Types.Single();
            return new Penalty
            {
                PeriodNumber = 1, TimeInPeriod = time, Team = Guest, PenalizedPlayer = 22, OffenceId = offence.Id, OffenceTypeId = type.Id,
                Minutes = new List<MinutesSave> { new MinutesSave { Sort = 1, Minute = type.Minutes.Single(), StartTime = time } }
            };
        }

        /// <summary>
        /// By default the timeout is in period 1 at 500 seconds; tests pass another period or time
        /// to test the time checks.
        /// </summary>
        static Timeout TimeoutOf(Team team, int period = 1, int time = 500) => new Timeout { PeriodNumber = period, TimeInPeriod = time, Team = team };

        [Fact]
        public void AGoalAPenaltyAndATimeoutAreSavedAndCountedBy024()
        {
            Events.Save(HomeGoal(300));
            Events.Save(GuestMinor(400));
            Events.Save(TimeoutOf(Home));

            Assert.Single(SavedEvents("Goal"));
            Assert.Single(SavedEvents("Penalty"));
            Assert.Single(SavedEvents("Timeout"));
            // Saved parses the file again on each read, so it is read once into a local here.
            var saved = Saved;
            Assert.Equal(1, saved.Statistics.HomeStat.GoalFor);
            Assert.Equal(120, saved.Statistics.GuestStat.PIS);
            // Only the home team called a timeout.
            Assert.True(saved.HomeTeam.HasTimeout);
            Assert.False(saved.GuestTeam.HasTimeout);
        }

        [Fact]
        public void ASecondTimeoutOfATeamIsRefusedButNotTheOtherTeamsFirst()
        {
            Events.Save(TimeoutOf(Home));

            // Timeouts are limited per team: a second one for home is refused, while the guest's
            // first at the same time is accepted.
            var ex = Assert.Throws<MessageException>(() => Events.Save(TimeoutOf(Home, 1, 600)));
            Assert.Equal("Home HC already have a timeout registered", ex.Messages.Single().Label);
            Events.Save(TimeoutOf(Guest, 1, 600));

            Assert.Equal(2, SavedEvents("Timeout").Length);
            Assert.True(Saved.GuestTeam.HasTimeout);
        }

        [Fact]
        public void TheTeamsTimeoutCanBeMovedToAnotherTime()
        {
            Events.Save(TimeoutOf(Home));
            // The element's Id attribute is the id that Events.Get and GetEventById take.
            int id = (int)SavedEvents("Timeout").Single().Attribute("Id");

            var timeout = Events.Get(id);
            timeout.TimeInPeriod = 550;
            // Saving an edited timeout writes a new element. The reader then no longer returns the
            // old id, and the new id carries time 550.
            Events.Save(timeout);

            // The edit is written as a new event replacing the first one.
            int edit = (int)SavedEvents("Timeout").Last().Attribute("Id");
            var saved = Saved;
            Assert.Null(saved.GetEventById(id));
            Assert.Equal(550, saved.GetEventById(edit).TimeInPeriod);
        }

        [Fact]
        public void AnEventInALaterPeriodThanTheCurrentIsRefused()
        {
            // The current period is still 1, so an event in period 2 is refused and nothing is
            // written.
            var ex = Assert.Throws<MessageException>(() => Events.Save(TimeoutOf(Home, 2, 100)));

            Assert.Equal("You cannot register events in a later period than current", ex.Messages.Single().Label);
            Assert.Empty(SavedEvents("Timeout"));
        }

        /// <summary>
        /// The game clock (GameTimeChangedEvent) ends a minor once the clock has passed its end,
        /// at the time it ran out, not at the clock's time.
        /// </summary>
        [Fact]
        public void AMinorIsEndedWhenTheGameClockHasPassedItsEnd()
        {
            // The two-minute minor starts at 400, so it runs out at 520.
            Events.Save(GuestMinor(400));
            var clock = Container.Resolve<IEventAggregator>().GetEvent<GameTimeChangedEvent>();

            // At 510 the minor has not run out, so its end time stays null.
            clock.Publish(new GameTimeChangedEvent { PeriodNumber = 1, TimeInPeriod = 510 });
            Assert.Null(Saved.GuestTeam.Helper.Penalty.GetAllPenalties().Single().Minutes.Single().Endtime);

            // At 530 the clock is past 520, so the end time is set to 520, when the minor ran out,
            // not to the clock's 530.
            clock.Publish(new GameTimeChangedEvent { PeriodNumber = 1, TimeInPeriod = 530 });
            Assert.Equal(520, Saved.GuestTeam.Helper.Penalty.GetAllPenalties().Single().Minutes.Single().Endtime);
        }

        /// <summary>
        /// As GKSubstitutionVM saves an edit that keeps the time: the substitution already at that
        /// time (the edited one itself) is replaced, not lost.
        /// </summary>
        [Fact]
        public void AKeeperChangeEditedAtItsOwnTimeIsKept()
        {
            Events.Save(new GKSubst { PeriodNumber = 1, TimeInPeriod = 600, Team = Home });
            // The second substitution, at 700, brings in keeper 11. This is the one that gets
            // edited.
            Events.Save(new GKSubst { PeriodNumber = 1, TimeInPeriod = 700, Team = Home, GKInId = 11 });
            int id = (int)SavedEvents("GKSubst").Last().Attribute("Id");

            // The event is saved back unchanged, at its own time, so the new version replaces the
            // substitution already at 700.
            Events.Save(Events.Get(id));

            Assert.Equal(11, Saved.HomeTeam.Helper.Goalkeeper.GetSubstitutionOnTime(1, 700)?.Goalie.Id);
        }

        [Fact]
        public void AGameTimeInAnEarlierPeriodIsRefused()
        {
            // Moving to period 2 and saving a timeout at 100 there makes period 2 the current
            // time, so a game time in period 1 lies before it.
            Periods.SetCurrentPeriodStatus(GameEnums.PeriodStatus.Ended);
            Periods.SetNextPeriod();
            Events.Save(TimeoutOf(Home, 2, 100));

            var ex = Assert.Throws<MessageException>(() => Events.Save(new GameTime { PeriodNumber = 1, TimeInPeriod = 500 }));

            Assert.Equal("Please enter a game time later than the current time", ex.Messages.Single().Label);
        }
    }
}
