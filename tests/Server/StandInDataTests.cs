/*
 * Each test starts its own StandInServer process, opens a client program against its address,
 * saves data through the client's services as the program's view models would, and then reads the
 * written game file or report output back. The Shots test saves three actions built by the local
 * Action helper and counts them with ShotFile. The FaceOff test saves a cancelled zone entry and
 * checks its attributes. The AdminTool test logs in and asks for a team-roster output by group.
 * The tests share no state, and the collection keeps them from running at once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Client.AdminTool.Contracts.Output;
using RENTELIO.Selderex.Client.AdminTool.Contracts.StatEntityData;
using RENTELIO.Selderex.Client.Common.CommonTypes;
using RENTELIO.Selderex.Client.Common.CommonTypes.Positions;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Client.FaceOff.Types;
using RENTELIO.Selderex.Client.Infrastructure.Contracts.Configuration;
using RENTELIO.Selderex.Client.Shots.Contracts;
using RENTELIO.Selderex.Client.Shots.Types;
using RENTELIO.Selderex.Server.Types.ClientService.Common;
using RENTELIO.Selderex.Types.Base;
using RENTELIO.Statistics.SingleGame.FaceOff;
using RENTELIO.Statistics.SingleGame.Shots;
using RENTELIO.Types.Enums;
using RENTELIO.Types.Infrastructure.Messages;
using Selderex.Tests.ClientCommon;
using Selderex.Tests.Reports;
using Unity;
using Xunit;
using FaceOffTeamService = RENTELIO.Selderex.Client.FaceOff.Contracts.DuringGame.ITeamService;
using IFaceOffService = RENTELIO.Selderex.Client.FaceOff.Contracts.DuringGame.IFaceOffService;

namespace Selderex.Tests.Server
{
    /// <summary>
    /// Jobs that need what the stand-in's data file serves: the Shots setup of game 5101, its NotSet
    /// zone entry type and the sections of the statistics document that the team-roster report reads.
    /// </summary>
    [Collection(StandInServer.Collection)]
    public class StandInDataTests : ClientCommonTestBase
    {
        [Fact]
        public void TheShotsProgramRegistersAWideShotABlockedShotAndAPassOnGame5101_024ReadsThemBack()
        {
            using var server = new StandInServer();
            // Every service below is resolved from this container, so all of them work on the one
            // game opened here.
            var program = OpenGameTests.OpenGame(server, "020_RENTELIOSelderexGuiShots", GameEnums.HomeGuest.Home);
            var shots = program.Resolve<IShotService>();
            // Builds an action for the client team in the current period at (0.7, 0.4), at 01:40,
            // by the single home skater; Single throws if the setup has no type, or more than one
            // type, for the enum, or if the home side lists more than one skater.
            ActionBase Action(GameEnums.ActionType type)
            {
                var action = ActionBase.Construct(program.Resolve<ISelectTeamService>().ClientTeam, program.Resolve<IIntermissionService>().CurrentPeriod,
                    shots.ActionTypes(false).Single(x => x.Enum == type), new XYPosition { XPos = 0.7, YPos = 0.4 });
                action.ShotInfo.GameTime = "01:40";
                action.Player = program.Resolve<IHomePlayerSelectorService>().GetAllPlayers(EnabledSelectPlayers.OnlyPlayers).Single();
                return action;
            }

            // Saved one after another; the count check below expects each to add exactly one to
            // its own statistic.
            shots.Save(Action(GameEnums.ActionType.SPG));
            shots.Save(Action(GameEnums.ActionType.SBL));
            // A goal's pass, as 020's pass registration checks and sets it.
            var goal = (ActionGoal)Action(GameEnums.ActionType.G);
            goal.OpponentPlayer = program.Resolve<IGuestPlayerSelectorService>().GetAllPlayers(EnabledSelectPlayers.OnlyGK).Single();
            goal.ShotInfo.OpponentGoals = 0;
            goal.ShotInfo.GoalShotTypeId = shots.GoalShotTypes.Single(x => x.Name == "Wrist shot").Id;
            // Asserted before the pass position is set, so a goal type without a pass fails here
            // rather than at the read-back.
            Assert.True(shots.HasPass(goal));
            goal.PassPosition = new XYPosition { XPos = 0.6, YPos = 0.3 };
            shots.Save(goal);

            // Season 25, game 5101, home side: the file the opened game writes to.
            var file = program.Resolve<IClientConfiguration>().GameFileName(25, 5101, GameEnums.HomeGuest.Home);
            var saved = new ShotFile(XDocument.Load(file), null).Game;
            // One action of each kind gives (1, 1, 1): SPG, SBL and the goal's GoalFor.
            Assert.Equal((1, 1, 1), (saved.Statistics.HomeStat.SPG, saved.Statistics.HomeStat.SBL, saved.Statistics.HomeStat.GoalFor));
            // The goal is found by type in DrawList, so its pass position is read from the file
            // and not from the object saved above.
            var pass = saved.DrawList.Single(x => x.ActionType == GameEnums.ActionType.G).PassPosition;
            Assert.Equal((0.6, 0.3), (pass.X, pass.Y));
        }

        [Fact]
        public void AZoneEntryCancelledOnGame5101IsSavedWithTheNotSetType()
        {
            using var server = new StandInServer();
            // Opened with no side, so the file name at the read-back is also asked for with null.
            var program = OpenGameTests.OpenGame(server, "015_RENTELIOSelderexGuiFaceOff", null);
            var faceoffs = program.Resolve<IFaceOffService>();

            // What 015's zone entry popup builds on arrival and saves on Cancel (RegisterZoneEntryPopupVM).
            faceoffs.Save(new ZoneEntryEvent
            {
                Zone = faceoffs.AvailableZones.Single(x => x.Enum == GameEnums.Zone.Left),
                Team = program.Resolve<FaceOffTeamService>().GetTeam(GameEnums.HomeGuest.Home),
                GameTime = 90,
                Period = (PeriodLookup)program.Resolve<IIntermissionService>().CurrentPeriod,
                Type = faceoffs.AvailableZoneEntryTypes.Single(x => x.Id == GameEnums.ZoneEntryType.NotSet.ToId()),
                IsByCancel = true
            }, true);

            // Loaded as raw XML so the attributes can be checked as written.
            var saved = XDocument.Load(program.Resolve<IClientConfiguration>().GameFileName(25, 5101, null));
            // 024 reads it back, as the reports do: it refuses a zone entry of a type the setup lacks.
            new FaceOffFile(saved);
            var entry = saved.Descendants("ZoneEntry").Single();
            // Type holds the NotSet id as text, expected here to be "0", and IsByCancel keeps the
            // popup's Cancel flag.
            Assert.Equal(("0", "true"), (entry.Attribute("Type").Value, entry.Attribute("IsByCancel").Value));
        }

        [Fact]
        public void TheTeamRosterPreviewWithTheDataFilterIsAPdf()
        {
            using var server = new StandInServer();
            var program = TestHost.StartProgram("013_RENTELIOSelderexGuiAdminTool", server.ServiceAddress);
            program.Resolve<ILoginService>().LoginUser(new SELDEREXUser { Username = "admin" }, "hockey1", new Version(1, 0), Environment.OSVersion);
            var format = program.Resolve<IStatEntityDataService>().GetOutputFormats(51).Single(x => x.GroupEnum == OutputEnums.OutputFormatGroupEnums.AdminTool.TeamRoster);

            // 013's ReportsVM with the data filter on: an empty criteria with the group's id.
            var pdf = program.Resolve<IOutputService>().GetPartialOutputByGroup(new GameSearchCriteria { GroupId = 51 }, new List<RENTELIO.Selderex.Client.AdminTool.Types.OutputFormat.OutputFormat> { format });

            Assert.Equal(ExportFormat.PDF, pdf.Format);
            // Reading text out of the bytes checks that they are a PDF, beyond the Format flag
            // checked above.
            ReportFiles.PdfText(pdf.Data);
        }
    }
}
