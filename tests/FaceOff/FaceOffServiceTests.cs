/*
 * Saves face-off, icing, zone-entry and team-change events through the FaceOff services, then
 * reads the file back with ReadBack and checks its display list, its statistics and the possession
 * counts. The tests also drive the period flow through Periods. The helpers build each event in
 * the current period and resolve zones and players with Single, so a missing or duplicated entry
 * throws before anything is saved. FaceOffs, Periods, Possession and Program come from the base
 * class for each test. The second class repeats the setup with possession turned off.
 */
using System.Linq;
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Client.FaceOff.Contracts.DuringGame;
using RENTELIO.Selderex.Client.FaceOff.Types;
using RENTELIO.Types.Infrastructure.Messages;
using Unity;
using Xunit;
using static RENTELIO.Base.Enums.GameEnums;

namespace Selderex.Tests.FaceOff
{
    /// <summary>
    /// What the FaceOff program's screens do with the services: each event is saved at once to the
    /// FaceOff file, which 024 reads back for the statistics.
    /// </summary>
    public class FaceOffServiceTests : FaceOffTestBase
    {
        /// <summary>
        /// Single throws if the zone enum has no matching ZoneType in AvailableZones, or has more
        /// than one.
        /// </summary>
        ZoneType ZoneOf(Zone zone) => FaceOffs.AvailableZones.Single(x => x.Enum == zone);

        /// <summary>Home #10 wins the face-off in the neutral zone against guest #20.</summary>
        void SaveFaceOffWonByHome(int time) => FaceOffs.Save(new FaceOffEvent
        {
            GameTime = time, Period = Periods.CurrentPeriod, Team = Teams.HomeTeam, Zone = ZoneOf(Zone.Neutral),
            HomePlayer = Program.Resolve<IHomePlayerSelectorService>().GetAllPlayers(1, time).Single(x => x.JerseyNumber == 10),
            GuestPlayer = Program.Resolve<IGuestPlayerSelectorService>().GetAllPlayers(1, time).Single(x => x.JerseyNumber == 20)
        });

        /// <summary>
        /// The guest is credited with an icing in the left zone, so the home team gets it as an
        /// icing against.
        /// </summary>
        void SaveIcingByGuest(int time) =>
            FaceOffs.Save(new IcingEvent { GameTime = time, Period = Periods.CurrentPeriod, Team = Teams.GuestTeam, Zone = ZoneOf(Zone.Left) });

        /// <summary>
        /// SetNextPeriod refuses a period that has not ended, so the status must be set to Ended
        /// first.
        /// </summary>
        void EndPeriodAndGoOn()
        {
            Periods.SetCurrentPeriodStatus(PeriodStatus.Ended);
            Periods.SetNextPeriod();
        }

        [Fact]
        public void AFaceOffIsSavedReadBackCountedAndStartsThePeriodInTheNeutralZone()
        {
            // This face-off is the first event of the period, and it is what moves the period from
            // NotStarted to InProgress.
            SaveFaceOffWonByHome(30);

            var game = ReadBack();
            var faceoff = game.DisplayList.Single(x => x.Type == EventTypeFO.FaceOff);
            // The tuple order is winner jersey 10, loser jersey 20, a home team, and 30 seconds
            // into the period.
            Assert.Equal((10, 20, true, 30), (faceoff.WonByJersey, faceoff.LostByJersey, faceoff.TeamIsHome, faceoff.TimeInPeriod));
            Assert.Equal(1, game.Statistics.HomeStat.TotalFO.Won);
            Assert.Equal(1, game.Statistics.GuestStat.TotalFO.Lost);
            // With a single face-off, both the unfiltered query (null) and the period-1 query give
            // a count of 1 from either team's side.
            Assert.Equal(1, Possession.GetFaceOffs(null, HomeGuest.Home).NeuZone.Won);
            Assert.Equal(1, Possession.GetFaceOffs(1, HomeGuest.Guest).Total.Lost);
            Assert.Equal(PeriodStatus.InProgress, Periods.CurrentPeriod.Status);
            // The opening zone change is written with the face-off, at time 0 in the neutral zone.
            var opening = game.DisplayList.Single(x => x.Type == EventTypeFO.ZoneChange);
            Assert.Equal((0, Zone.Neutral), (opening.TimeInPeriod, opening.ZoneEnum));
        }

        [Fact]
        public void AnIcingIsSavedReadBackAndCountedButDoesNotStartThePeriod()
        {
            // Unlike a face-off, an icing leaves the period NotStarted.
            SaveIcingByGuest(60);

            var icing = ReadBack().DisplayList.Single(x => x.Type == EventTypeFO.Icing);
            Assert.Equal((false, Zone.Left, 60), (icing.TeamIsHome, icing.ZoneEnum, icing.TimeInPeriod));
            // The guest's icing counts as For on its own side and as Against on the home side.
            Assert.Equal(1, Possession.GetIcings(null, HomeGuest.Guest).For);
            Assert.Equal(1, Possession.GetIcings(1, HomeGuest.Home).Against);
            Assert.Equal(PeriodStatus.NotStarted, Periods.CurrentPeriod.Status);
        }

        [Fact]
        public void AZoneEntryIsSavedAndReadBack()
        {
            // Single throws unless exactly one entry type is named "Skating".
            FaceOffs.Save(new ZoneEntryEvent { GameTime = 90, Period = Periods.CurrentPeriod, Team = Teams.HomeTeam, Zone = ZoneOf(Zone.Left), Type = FaceOffs.AvailableZoneEntryTypes.Single(x => x.Name == "Skating") });

            var entry = ReadBack().DisplayList.Single(x => x.Type == EventTypeFO.ZoneEntry);
            Assert.Equal((true, Zone.Left, "Skating", 90), (entry.TeamIsHome, entry.ZoneEnum, entry.EntryType, entry.TimeInPeriod));
        }

        [Fact]
        public void ChangingTheTeamInPossessionIsSavedAndCountsItsTime()
        {
            // Home gets the puck at 10 and loses it to the guest at 70, so home held it for 60
            // seconds, shown as "01:00".
            Possession.SetCurrentTeam(HomeGuest.Home, null, 10);
            Possession.SetCurrentTeam(HomeGuest.Guest, null, 70);

            Assert.Equal(HomeGuest.Guest, Possession.GetCurrentTeam());
            // Each change is written as one TeamChange event, in the order saved: home, then
            // guest.
            Assert.Equal(new bool?[] { true, false }, ReadBack().DisplayList.Where(x => x.Type == EventTypeFO.TeamChange).Select(x => x.TeamIsHome));
            // home held the puck from 10 to 70, all in the neutral zone, as no zone change was made
            Assert.Equal("01:00", Possession.GetPossessionTime(1, HomeGuest.Home).NeuPoss);
        }

        [Fact]
        public void DeletingTheLastEventTakesItOut()
        {
            SaveFaceOffWonByHome(30);
            SaveIcingByGuest(60);
            // The icing was saved after the face-off at 60, so it is the last event in the game.
            var last = FaceOffs.GetLastEventInGame();
            var faceoff = ReadBack().DisplayList.Single(x => x.Type == EventTypeFO.FaceOff).EventId;
            Assert.Equal(EventTypeFO.Icing, last.Type);
            // With no type filter, the face-off is not last because the icing follows it; with the
            // FaceOff filter, it is the last face-off.
            Assert.False(FaceOffs.IsLastEvent(faceoff, null));
            Assert.True(FaceOffs.IsLastEvent(faceoff, EventTypeFO.FaceOff));

            // Deleting the icing removes it from the file and from the counts, and the face-off
            // becomes the last event again.
            FaceOffs.Delete(last.Id);

            var game = ReadBack();
            Assert.DoesNotContain(game.DisplayList, x => x.EventId == last.Id);
            Assert.Single(game.DisplayList, x => x.Type == EventTypeFO.FaceOff);
            Assert.Equal(0, Possession.GetIcings(null, HomeGuest.Guest).For);
            Assert.True(FaceOffs.IsLastEvent(faceoff, null));
        }

        [Fact]
        public void GoingBackFromTheFirstPeriodIsRefused()
        {
            // Period 1 has no earlier period, so the call throws a MessageException and the
            // current period does not change.
            var refused = Assert.Throws<MessageException>(() => Periods.SetPrevPeriod());

            Assert.Contains("Current period is the first", refused.Message);
            Assert.Equal(1, Periods.CurrentPeriod.Number);
        }

        [Fact]
        public void MovingOnBeforeThePeriodEndedIsRefused()
        {
            SaveFaceOffWonByHome(30);

            // The face-off put period 1 in progress, so moving on without ending it is refused,
            // and no second period is written.
            var refused = Assert.Throws<MessageException>(() => Periods.SetNextPeriod());

            Assert.Contains("Current period must be ended", refused.Message);
            Assert.Single(ReadBack().Periods);
        }

        [Fact]
        public void EndingAPeriodClosesItInTheNeutralZoneAtItsFullLength()
        {
            SaveFaceOffWonByHome(30);

            // Ending the period writes a closing zone change at the period's full length. The
            // read-back zone changes are 0 (the opening) and 1200 (the close).
            Periods.SetCurrentPeriodStatus(PeriodStatus.Ended);

            Assert.Equal(new int?[] { 0, 1200 }, ReadBack().DisplayList.Where(x => x.Type == EventTypeFO.ZoneChange).Select(x => x.TimeInPeriod));
        }

        [Fact]
        public void TheNextPeriodSwapsSidesAndGoingBackDeletesItOnlyWhileEmpty()
        {
            // In period 2 the teams swap ends, so home plays on the right.
            EndPeriodAndGoOn();
            Assert.Equal(TeamEnums.Side.Right, Teams.HomeTeamSide(2));
            // Period 2 has no events yet, so going back deletes it: period 1 is current again, and
            // one period is saved.
            Periods.SetPrevPeriod();
            Assert.Equal((1, 1), (Periods.CurrentPeriod.Number, ReadBack().Periods.Count));

            Periods.SetNextPeriod();
            SaveIcingByGuest(60);
            // Now period 2 holds the icing, so going back only moves the current period to 1, and
            // both periods are kept.
            Periods.SetPrevPeriod();

            Assert.Equal((1, 2), (Periods.CurrentPeriod.Number, ReadBack().Periods.Count));
        }

        [Fact]
        public void NoPeriodFollowsTheLastRegularOneWithoutOvertime()
        {
            // After two end-and-go-on steps the game is in period 3, the last regular period.
            EndPeriodAndGoOn();
            EndPeriodAndGoOn();

            // Validation reports an error before the period is ended. Once it is ended,
            // SetNextPeriod throws "No more periods allowed".
            Assert.True(Periods.ValidateSetNextPeriod().HasError);
            Periods.SetCurrentPeriodStatus(PeriodStatus.Ended);
            Assert.Contains("No more periods allowed", Assert.Throws<MessageException>(() => Periods.SetNextPeriod()).Message);
        }

        [Fact]
        public void AfterARestartTheGameGoesOnInThePeriodItWasIn()
        {
            SaveFaceOffWonByHome(30);
            EndPeriodAndGoOn();
            SaveIcingByGuest(60);

            // A fresh program opening the same game must rebuild its state from the saved file
            // alone.
            Program = StartProgram();
            OpenGame(Program);

            Assert.False(Periods.FirstTimeOpenGame);
            // The icing put period 2 in progress, so after the reopen the game continues there.
            Assert.Equal((2, PeriodStatus.InProgress), (Periods.CurrentPeriod.Number, Periods.CurrentPeriod.Status));
            Assert.Equal(2, ReadBack().Periods.Count);
            // The period-1 face-off still counts after the reopen.
            Assert.Equal(1, Possession.GetFaceOffs(null, HomeGuest.Home).Total.Won);
        }
    }

    public class FaceOffWithoutPossessionTests : FaceOffTestBase
    {
        public FaceOffWithoutPossessionTests() : base(usePossession: false)
        {
        }

        [Fact]
        public void WithPossessionOffNoTeamChangeIsWritten()
        {
            // With possession off, SetCurrentTeam returns null and writes no TeamChange event.
            Assert.Null(Possession.SetCurrentTeam(HomeGuest.Home, null, 10));
            Assert.DoesNotContain(ReadBack().DisplayList, x => x.Type == EventTypeFO.TeamChange);
        }
    }
}
