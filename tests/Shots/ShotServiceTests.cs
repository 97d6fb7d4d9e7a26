/*
 * Each test gets a fresh container from OpenGameTestBase, with the Shots program and a game file
 * whose setup also has the blocked-shot type. Shot builds actions that go through IShotService's
 * Save and Delete. Saved parses the local file again on every read, so each assertion sees what is
 * on disk and not what the service holds in memory. ShotId finds the shot on goal through the
 * sorted display list, so it works only while exactly one SSG action exists.
 */
using System.Linq;
using System.Xml.Linq;
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Client.Common.CommonTypes;
using RENTELIO.Selderex.Client.Common.CommonTypes.Positions;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Client.Shots.Contracts;
using RENTELIO.Selderex.Client.Shots.Types;
using RENTELIO.Statistics.SingleGame.Shots;
using RENTELIO.Types.Infrastructure.Messages;
using Unity;
using Xunit;

namespace Selderex.Tests.Shots
{
    /// <summary>
    /// The home Shots client: shots of the home skater (#10) go through IShotService into the local
    /// Shots file, which 024's ShotFile reads back as the reports and the other clients do.
    /// </summary>
    public class ShotServiceTests : OpenGameTestBase
    {
        public ShotServiceTests() : base("020_RENTELIOSelderexGuiShots", ShotsGame())
        {
        }

        /// <summary>GameXml's game, with the blocked shot among the action types of its setup.</summary>
        static XDocument ShotsGame()
        {
            var doc = NewGameFile(2);
            // GameXml's setup lists only the goal (1) and the shot on goal (2); without this Type,
            // Shot(SBL) would find no action type and Single would throw.
            doc.Descendants("Setup").Single().Element("ActionTypes").Add(XElement.Parse("""<Type Id="4" Sign="B" Code="SBL" Name="Blocked" Sort="3" />"""));
            return doc;
        }

        IShotService Shots => Container.Resolve<IShotService>();

        /// <summary>
        /// A property, not a field: two reads in one test parse the file twice, so the second read
        /// also shows any later save.
        /// </summary>
        RENTELIO.Statistics.SingleGame.Shots.Domain.Game Saved => new ShotFile(SavedFile, null).Game;

        /// <summary>A shot of #10 at 01:40; a shot on goal is on the guest keeper (#30).</summary>
        ActionBase Shot(GameEnums.ActionType type, double x, double y, Team team = null, bool withkeeper = true)
        {
            // A team passed in replaces the client team; the refusal test passes the guest team
            // this way.
            var shot = ActionBase.Construct(team ?? Container.Resolve<ISelectTeamService>().ClientTeam, Container.Resolve<IIntermissionService>().CurrentPeriod,
                Shots.ActionTypes(false).Single(t => t.Enum == type), new XYPosition { XPos = x, YPos = y });
            shot.ShotInfo.GameTime = "01:40";
            // OnlyPlayers leaves the goalkeeper (#1) out, so the single home player is the skater
            // #10.
            shot.Player = Container.Resolve<IHomePlayerSelectorService>().GetAllPlayers(EnabledSelectPlayers.OnlyPlayers).Single();
            // Only a shot on goal gets an opponent keeper; withkeeper false leaves it unset so the
            // refusal can be tested.
            if (type == GameEnums.ActionType.SSG && withkeeper)
                shot.OpponentPlayer = Container.Resolve<IGuestPlayerSelectorService>().GetAllPlayers(EnabledSelectPlayers.OnlyGK).Single();
            return shot;
        }

        int ShotId => Shots.SortedDisplayList(Container.Resolve<ISettingsService>().GetSettings(), 1).Single(x => x.ActionType == GameEnums.ActionType.SSG).Id;

        [Fact]
        public void AShotAndABlockedShotAreSavedAndCountedByTheShotsFile()
        {
            Shots.Save(Shot(GameEnums.ActionType.SSG, 0.52, 0.15));
            Shots.Save(Shot(GameEnums.ActionType.SBL, 0.70, 0.40));

            var home = Saved.Statistics.HomeStat;
            Assert.Equal(1, home.ShotsOnGoal);
            Assert.Equal(1, home.SBL);
            var shot = Saved.GetActionById(ShotId);
            Assert.Equal((0.52, 0.15), (shot.Position.X, shot.Position.Y));
        }

        [Fact]
        public void EditingAShotsPositionMovesItAndLeavesOneShot()
        {
            Shots.Save(Shot(GameEnums.ActionType.SSG, 0.52, 0.15));

            // Get returns the saved shot with its opponent keeper, #30, filled in.
            var shot = Shots.Get(ShotId);
            Assert.Equal(30, shot.OpponentPlayer.JerseyNumber);
            shot.Position = new XYPosition { XPos = 0.30, YPos = 0.60 };
            // Saving an action that already has an id replaces it, so the shot count stays at 1.
            Shots.Save(shot);

            var moved = Saved.GetActionById(ShotId);
            Assert.Equal((0.3, 0.6), (moved.Position.X, moved.Position.Y));
            Assert.Equal(1, Saved.Statistics.HomeStat.ShotsOnGoal);
        }

        [Fact]
        public void ADeletedShotIsNoLongerCounted()
        {
            Shots.Save(Shot(GameEnums.ActionType.SSG, 0.52, 0.15));
            // Taken before the delete, since ShotId's Single would throw once no shot on goal is
            // left.
            var id = ShotId;

            Shots.Delete(id);

            // GetActionById gives null for an id that is not in the file.
            Assert.Null(Saved.GetActionById(id));
            Assert.Equal(0, Saved.Statistics.HomeStat.ShotsOnGoal);
        }

        [Fact]
        public void AShotOnGoalWithoutTheGoalkeeperIsRefused()
        {
            var refused = Assert.Throws<MessageException>(() => Shots.Save(Shot(GameEnums.ActionType.SSG, 0.52, 0.15, withkeeper: false)));

            Assert.Equal("You must select a goal keeper", refused.Messages.Single().Label);
            // A refused save writes no Action element at all.
            Assert.Empty(SavedFile.Descendants("Action"));
        }

        [Fact]
        public void AShotOfTheOtherTeamIsRefused()
        {
            // The guest team, which the home Shots client may not edit.
            var guest = Container.Resolve<ISelectTeamService>().OtherClientTeam;

            var refused = Assert.Throws<MessageException>(() => Shots.Save(Shot(GameEnums.ActionType.SSG, 0.52, 0.15, guest)));

            Assert.Equal("You cannot edit shots for the other team", refused.Messages.Single().Label);
            Assert.Empty(SavedFile.Descendants("Action"));
        }

        [Fact]
        public void TheNextPeriodIsSetWithoutAConnectedInfoChannel()
        {
            var periods = Container.Resolve<IIntermissionService>();
            // A period has to be ended before the next one can be set.
            periods.SetCurrentPeriodStatus(GameEnums.PeriodStatus.Ended);

            // As the program's next-period command does it: validation first.
            Assert.False(periods.ValidateSetNextPeriod().HasMessages);
            periods.SetNextPeriod();

            Assert.Equal(2, periods.CurrentPeriod.Number);
            // Both periods are in the file, not only in the service's state.
            Assert.Equal(2, Saved.Periods.Count);
        }

        /// <summary>As SelectSideVM asks on the home client for a period not yet in its file.</summary>
        [Fact]
        public void TheHomeSideOfAPeriodNotYetInTheFileIsUnknown()
        {
            // The file has no entry for period 2 yet, so its side is unknown (null).
            Assert.Null(Container.Resolve<ISelectTeamService>().HomeClientHomeTeamSide(2));
        }
    }
}
