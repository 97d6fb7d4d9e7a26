/*
 * Builds, checks and saves intermission statistics for one game. It reads the local game file into
 * DTOs, overlays per-player shot and faceoff numbers and goalkeeper figures fetched from remote
 * shot and faceoff clients, checks user edits, and writes only changed values back through the
 * game file writer. Remote lookups try the full client first and fall back to the light client
 * when the full call reports an error; failure messages are carried in the returned
 * ExecutionResult. The save methods compare the DTO with the game file and fire
 * GameInformationChangedEvent when something was written. IntermissionStatistics reads
 * BestPlayerType, so performInit must run before that property is used.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Client.Common;
using RENTELIO.Selderex.Client.Common.CommonTypes;
using RENTELIO.Selderex.Client.Common.Events;
using RENTELIO.Selderex.Client.Game.Contracts;
using RENTELIO.Selderex.Client.Game.Types;
using RENTELIO.Statistics.SingleGame.Game.Domain;
using RENTELIO.Statistics.SingleGame.Game.Domain.Events;
using RENTELIO.Types.Infrastructure.Messages;
using Period = RENTELIO.Selderex.Client.Common.CommonTypes.Period;
using GWSShot = RENTELIO.Statistics.SingleGame.Game.Domain.Events.GWSShot;

namespace RENTELIO.Selderex.Client.Game.Impl.Intermission
{
    public class IntermissionStatisticsService : GameImplementationBase, IIntermissionStatisticsService
    {
        #region Properties
        /// <summary>
        /// Set once in performInit to a non-mandatory single-player type; IntermissionStatistics
        /// passes its Type when translating the game's best players.
        /// </summary>
        public BestPlayerType BestPlayerType { get; private set; }

        /// <summary>
        /// A team counts as connected when either its full or its light shot file is present on the
        /// info client, so this stays true when only the light variant exists.
        /// </summary>
        public bool ShotsHomeConnected => _InfoClient.ShotFileHome != null || _InfoClient.ShotLightFileHome != null;

        public bool ShotsGuestConnected => _InfoClient.ShotFileGuest != null || _InfoClient.ShotLightFileGuest != null;
        #endregion

        #region Constructor
        public IntermissionStatisticsService()
        {
        }
        #endregion

        #region Setup
        protected override void performInit()
        {
            BestPlayerType = new BestPlayerType()
            {
                IsMandatory = false,
                Type = GameEnums.BestPlayerType.Single
            };
        }
        #endregion
        

        #region Get Shots
        /// <summary>
        /// The result starts out holding the caller's list unchanged. If the full shot client for
        /// the chosen team succeeds, the list is filled and returned with no messages. Otherwise
        /// the full call's messages are kept and the light client is tried. If the light call
        /// succeeds, the list is filled but the earlier messages stay in the result. If both fail,
        /// the list comes back untouched with both sets of messages.
        /// </summary>
        public ExecutionResult<List<PlayerShotsFODTO>> GetRemoteIndividualShots(List<PlayerShotsFODTO> currentShotsFO, bool ishometeam, int? bindPeriod)
        {
            ExecutionResult<List<PlayerShotsFODTO>> result = new ExecutionResult<List<PlayerShotsFODTO>>() { Value = currentShotsFO};
             
            // The team flag picks which team's shot client is queried; the same flag later picks
            // HomeStat or GuestStat inside SetShotsData.
            var shotClientStats = ishometeam ? CallShotsHome(g => g.Statistics) : CallShotsGuest(g => g.Statistics);
            if (!shotClientStats.HasError)
            {
                result.Value = SetShotsData(currentShotsFO, ishometeam, bindPeriod, shotClientStats);
                return result;
            }
            else
            {
                result.Messages.AddRange(shotClientStats.Messages);
            }

            var shotLightClientStats = ishometeam ? CallShotsLightHome(g => g.Statistics) : CallShotsLightGuest(g => g.Statistics);
            if (!shotLightClientStats.HasError)
            {
                result.Value = SetShotsData(currentShotsFO, ishometeam, bindPeriod, shotLightClientStats);
            }
            else
            {
                result.Messages.AddRange(shotLightClientStats.Messages);
            }


            return result;
            
        }

        /// <summary>
        /// Copies the team's shot statistics into every player DTO, then credits the decisive
        /// game-winning-shot goal to its shooter as one extra SOG. The list is changed in place and
        /// returned. For example, a shooter with 3 SOG in total ends with 4.
        /// </summary>
        private List<PlayerShotsFODTO> SetShotsData(List<PlayerShotsFODTO> currentShotsFO, bool ishometeam, int? bindPeriod, ExecutionResult<RENTELIO.Statistics.SingleGame.Shots.Statistics.Game> shotClientStats)
        {
            currentShotsFO.ForEach(x => x.SetShotClientData(ishometeam ? shotClientStats.Value.HomeStat : shotClientStats.Value.GuestStat));

            if (LocalGameFile.Game.HasGWS)
            {
                GWSShot gwsgoal = LocalGameFile.Game.GWS.GetDecisiveGoal();

                if (gwsgoal != null && gwsgoal.Shooter != null)
                {
                    // Get player.
                    PlayerShotsFODTO player = currentShotsFO.SingleOrDefault(x => x.PlayerId == gwsgoal.Shooter.Id);

                    if (player != null)
                    {
                        // The same setup flag exposed as UseStatsByPeriod decides whether the
                        // extra SOG goes into the GWS period entry or into the player's overall
                        // Info.
                        if (LocalGameFile.Game.Setup.IntermissionStatistics.ShotsFOByPeriod)
                        {
                            // Get gws period
                            RENTELIO.Statistics.SingleGame.Game.Domain.Period gwsPeriod = LocalGameFile.Game.Periods.SingleOrDefault(x => x.Type == GameEnums.PeriodType.GWS);

                            // Add player period if it doesn't exist
                            if (!player.PeriodStats.Any(p => p.Period.Number == gwsPeriod.Number))
                            {
                                // A player may have no entry for the GWS period yet; this creates
                                // one so the increment below always finds exactly one entry.
                                player.PeriodStats.Add(new PlayerShotsFOInfo(gwsPeriod.Translate()));
                            }

                            // Set the goal shot
                            player.PeriodStats.SingleOrDefault(x => x.Period.Number == gwsPeriod.Number).SOG += 1;
                        }
                        else
                        {
                            // Without per-period stats, the goal counts toward the player's single
                            // overall line.
                            player.Info.SOG += 1;
                        }
                    }
                }

            }

            return currentShotsFO;
        }

        /// <summary>
        /// Same steps as the full-client overload. The compiler picks this one when the result
        /// comes from the light shot client, whose Game type is different.
        /// </summary>
        private List<PlayerShotsFODTO> SetShotsData(List<PlayerShotsFODTO> currentShotsFO, bool ishometeam, int? bindPeriod, ExecutionResult<RENTELIO.Statistics.SingleGame.ShotsLight.Statistics.Game> shotClientStats)
        {
            currentShotsFO.ForEach(x => x.SetShotClientData(ishometeam ? shotClientStats.Value.HomeStat : shotClientStats.Value.GuestStat));

            if (LocalGameFile.Game.HasGWS)
            {
                GWSShot gwsgoal = LocalGameFile.Game.GWS.GetDecisiveGoal();

                if (gwsgoal != null && gwsgoal.Shooter != null)
                {
                    // Get player.
                    PlayerShotsFODTO player = currentShotsFO.SingleOrDefault(x => x.PlayerId == gwsgoal.Shooter.Id);

                    if (player != null)
                    {
                        if (LocalGameFile.Game.Setup.IntermissionStatistics.ShotsFOByPeriod)
                        {
                            // Get gws period
                            RENTELIO.Statistics.SingleGame.Game.Domain.Period gwsPeriod = LocalGameFile.Game.Periods.SingleOrDefault(x => x.Type == GameEnums.PeriodType.GWS);

                            // Add player period if it doesn't exist
                            if (!player.PeriodStats.Any(p => p.Period.Number == gwsPeriod.Number))
                            {
                                player.PeriodStats.Add(new PlayerShotsFOInfo(gwsPeriod.Translate()));
                            }

                            // Set the goal shot
                            player.PeriodStats.SingleOrDefault(x => x.Period.Number == gwsPeriod.Number).SOG += 1;
                        }
                        else
                        {
                            player.Info.SOG += 1;
                        }
                    }
                }

            }

            return currentShotsFO;
        }
        #endregion

        #region Get FO
        /// <summary>
        /// The faceoff client is shared by both teams, so isHome only picks HomeStat or GuestStat
        /// from its result. Both results wrap the caller's list, so whichever call succeeds fills
        /// that same list in place.
        /// </summary>
        public ExecutionResult<List<PlayerShotsFODTO>> GetRemoteIndividualFO(List<PlayerShotsFODTO> currentShotsFO, bool isHome, int? bindPeriod)
        {
            ExecutionResult<List<PlayerShotsFODTO>> result = new ExecutionResult<List<PlayerShotsFODTO>>() { Value = currentShotsFO };
            var foClientStats = CallFaceOff(x => x.Statistics);
            if (foClientStats.HasError)
            {
                result.Messages.AddRange(foClientStats.Messages);
            }
            else
            {
                // A successful full faceoff call returns at once; the light client is consulted
                // only after a full failure.
                result.Value.ForEach(x => x.SetFaceOffClientData(isHome ? foClientStats.Value.HomeStat : foClientStats.Value.GuestStat));
                return result;
            }

            //Add in Light FO
            ExecutionResult<List<PlayerShotsFODTO>> foLight = new ExecutionResult<List<PlayerShotsFODTO>>() { Value = currentShotsFO };
            var foLightClientStats = CallFaceOffLight(x => x.Statistics);
            if (foLightClientStats.HasError)
            {
                foLight.Messages.AddRange(foLightClientStats.Messages);
            }
            else
            {
                // The light faceoff statistics expose plural HomeStats and GuestStats.
                foLight.Value.ForEach(x => x.SetFaceOffClientData(isHome ? foLightClientStats.Value.HomeStats : foLightClientStats.Value.GuestStats));
                return foLight;
            }

            // Reached only when both calls failed. The light messages come first, then the full
            // client's messages are appended.
            foLight.AddMessages(result);

            return foLight;
        }
        #endregion

        #region Get Intermission Stats
        /// <summary>
        /// Builds a fresh DTO from the game file and overlays goalkeeper figures for every period
        /// from the full shot clients only. The home client's GuestStat feeds the guest
        /// goalkeepers, and the guest client's HomeStat feeds the home goalkeepers. Each side is
        /// handled on its own, so a failure on one side still lets the other side fill.
        /// </summary>
        private ExecutionResult<IntermissionDTO> GetShotClientGKStats()
        {
            ExecutionResult<IntermissionDTO> shotClientStats = new ExecutionResult<IntermissionDTO>()
            {
                Value = IntermissionStatistics
            };

            //Full period
            var homeClientStats = CallShotsHome(g => g.Statistics);
            var guestClientStats = CallShotsGuest(g => g.Statistics);

            if (homeClientStats.HasError)
            {
                shotClientStats.Messages.AddRange(homeClientStats.Messages);
            }
            else
            {
                shotClientStats.Value.GKPeriodStatistics.ForEach(pstat =>
                {
                    pstat.GuestGKStats.ForEach(x => x.SetShotClientData(homeClientStats.Value.GuestStat, pstat.PeriodNumber));
                });
            }
            

            if (guestClientStats.HasError)
            {
                shotClientStats.Messages.AddRange(guestClientStats.Messages);
            }
            else
            {
                shotClientStats.Value.GKPeriodStatistics.ForEach(pstat =>
                {
                    pstat.HomeGKStats.ForEach(x => x.SetShotClientData(guestClientStats.Value.HomeStat, pstat.PeriodNumber));
                });
            }

            return shotClientStats;
        }

        /// <summary>
        /// Single-period variant that works on the caller's DTO. Single throws unless exactly one
        /// period in the DTO has this number. Both results wrap the same DTO, so SavedGKStat and
        /// SavedGKLightStat refer to the same period object.
        /// </summary>
        public ExecutionResult<IntermissionDTO> GetShotClientGKStats(IntermissionDTO currentstats, int periodnumber)
        {
            ExecutionResult<IntermissionDTO> shotClientStats = new ExecutionResult<IntermissionDTO>()
            {
                Value = currentstats
            };

            ExecutionResult<IntermissionDTO> shotLightClientStats = new ExecutionResult<IntermissionDTO>()
            {
                Value = currentstats
            };

            var SavedGKStat = shotClientStats.Value.GKPeriodStatistics.Single(x => x.PeriodNumber == periodnumber);
            var SavedGKLightStat = shotLightClientStats.Value.GKPeriodStatistics.Single(x => x.PeriodNumber == periodnumber);

            // Full
            var homeClientStats = CallShotsHome(g => g.Statistics);
            var guestClientStats = CallShotsGuest(g => g.Statistics);

            if (homeClientStats.HasError)
            {
                shotClientStats.Messages.AddRange(homeClientStats.Messages);
            }
            else
            {
                SavedGKStat.GuestGKStats.ForEach(x => x.SetShotClientData(homeClientStats.Value.GuestStat, periodnumber));
            }
            

            if (guestClientStats.HasError)
            {
                shotClientStats.Messages.AddRange(guestClientStats.Messages);
            }
            else
            {
                SavedGKStat.HomeGKStats.ForEach(x => x.SetShotClientData(guestClientStats.Value.HomeStat, periodnumber));
            }

            // The result is returned only when both full calls succeeded. If either failed, both
            // light clients are queried and their values are written into the same period object.
            if (!shotClientStats.HasError)
            {
                return shotClientStats;
            }

            // Light
            var homeLightClientStats = CallShotsLightHome(g => g.Statistics);
            var guestLightClientStats = CallShotsLightGuest(g => g.Statistics);

            if (homeLightClientStats.HasError)
            {
                shotLightClientStats.Messages.AddRange(homeLightClientStats.Messages);
            }
            else
            {
                SavedGKLightStat.GuestGKStats.ForEach(x => x.SetShotClientData(homeLightClientStats.Value.GuestStat, periodnumber));
            }

            if (guestLightClientStats.HasError)
            {
                shotLightClientStats.Messages.AddRange(guestLightClientStats.Messages);
            }
            else
            {
                SavedGKLightStat.HomeGKStats.ForEach(x => x.SetShotClientData(guestLightClientStats.Value.HomeStat, periodnumber));
            }

            // On this path, only the light calls' messages are returned; messages from the failed
            // full calls are left out.
            return shotLightClientStats;
        }
        #endregion
        #region Intermission Statistics


        /// <summary>
        /// Each read builds a new DTO from the game file's per-period statistics, best players and
        /// spectators, so changes to a returned instance do not touch the game file until Save is
        /// called.
        /// </summary>
        public IntermissionDTO IntermissionStatistics
        {
            get
            {
                return new IntermissionDTO()
                {
                    PeriodStatistics = LocalGameFile.Game.Statistics.PeriodStat.Select(x => x.Value.TranslatePeriodStatistics()).ToList(),
                    GKPeriodStatistics = LocalGameFile.Game.Statistics.PeriodStat.Select(x => x.Value.TranslateGKPeriodStatistic()).ToList(),
                    BestPlayers = LocalGameFile.Game.BestPlayer.Translate(BestPlayerType.Type),
                    Spectators = LocalGameFile.Game.Spectators
                };
            }
        }
        #endregion

        #region Validate Save
        /// <summary>
        /// A negative spectator count is an error, and each goalkeeper period adds its own checks.
        /// The entered goalkeeper SOG is then compared with fresh shot-client figures, skipping GWS
        /// periods, and a warning is added per difference. If either side of the shot-client fetch
        /// failed, the comparison is skipped entirely.
        /// </summary>
        public ExecutionResult ValidateSave(IntermissionDTO saveDTO)
        {
            ExecutionResult result = new ExecutionResult();
            
            if (saveDTO.Spectators < 0)
            {
                result.AddError("Please enter a number of spectators greater than zero");
            }

            
             saveDTO.GKPeriodStatistics.ForEach(x => x.Validate(result));

            //Shot clients stats
            ExecutionResult<IntermissionDTO> shotClientStats = GetShotClientGKStats();
            if (!shotClientStats.HasError)
            {
                saveDTO.GKPeriodStatistics.Where(x => x.PeriodType != GameEnums.PeriodType.GWS)
                    .ToList()
                    .GetDiffs(shotClientStats.Value.GKPeriodStatistics)
                    .ForEach(x => result.AddWarning("{0}: SOG in period {1} differs from SOG in shot client", x.DisplayName, x.PeriodNumber));
            }
          
            
            return result;
        }
        #endregion
        #region Save
        /// <summary>
        /// Writes only the parts that differ from the game file: spectators, best players,
        /// goalkeeper statistics and period times. It fires one change event at the end if any
        /// write happened, rather than one per write.
        /// </summary>
        public void Save(IntermissionDTO saveDTO)
        {
            var shouldFire = false;
            if (saveDTO.Spectators != LocalGameFile.Game.Spectators)
            {
                LocalGameFileWriter.WriteSpectators(saveDTO.Spectators);
                shouldFire = true;
            }

            if (saveDTO.BestPlayers.IsDifferent(LocalGameFile.Game.BestPlayer))
            {
                 LocalGameFileWriter.WriteBestPlayers(saveDTO.BestPlayers);
                 shouldFire = true;
            }

            List<GKStatisticsDTO> diffs = saveDTO.GKPeriodStatistics.GetDiffs(LocalGameFile.Game);

            if (diffs.Count() > 0)
            {
                LocalGameFileWriter.WriteGKStatistics(diffs);
                shouldFire = true;
            }

            // For each period whose DTO differs from the stored period, a period event is written.
            // It keeps the stored number, type, status and actual length and takes only the start
            // and end times from the DTO. Single throws if the DTO carries a period number the
            // game file does not have.
            foreach (var diff in saveDTO.PeriodStatistics.Where(x => x.IsDifferent(LocalGameFile.Game.Periods.Single(p => p.Number == x.PeriodNumber))).ToList())
            {
                Period p = LocalGameFile.Game.Periods.Single(x => x.Number == diff.PeriodNumber).Translate();

                LocalGameFileWriter.WritePeriodEvent(p.Number, p.Type, p.Status, p.ActualLength, diff.PeriodStartTime,
                    diff.PeriodEndTime);
                shouldFire = true;
            }

            if (shouldFire)
            {
                FireEvent(new GameInformationChangedEvent());
            }

        }
        #endregion

        #region Get Stat Periods
        /// <summary>
        /// Only ended periods are offered for statistics entry.
        /// </summary>
        public List<Period> GetStatPeriods()
        {
            return LocalGameFile.Game.Periods.Where(x=>x.IsEnded).Select(x => x.Translate()).ToList();
        }
        #endregion

        #region Use Stats By Period

        public bool UseStatsByPeriod => LocalGameFile.Game.Setup.IntermissionStatistics.ShotsFOByPeriod;
        public bool ShotsFOClientExist => false;
        public ShotsFODTO ShotsFO
        {
            get
            {
                // Translates the game file into a new shots and faceoffs DTO on every read.
                return LocalGameFile.Game.TranslateToShotsFO();
            }
        }

        /// <summary>
        /// Validation receives the game statistics, the setup's mandatory flag, and a flag that is
        /// true when the game has no periods yet.
        /// </summary>
        public ExecutionResult ValidateSave(ShotsFODTO shotsFO)
        {
            bool mandatory = LocalGameFile.Game.Setup.IntermissionStatistics.IsMandatory;
            bool hasPeriods = LocalGameFile.Game.Periods.Any();
            return shotsFO.Validate(LocalGameFile.Game.Statistics, mandatory, !hasPeriods);
        }

        /// <summary>
        /// Only the differences against the game file are written, and the change event fires only
        /// when there was at least one.
        /// </summary>
        public void Save(ShotsFODTO shotsFO)
        {
            var diffs = shotsFO.GetDiffs(LocalGameFile.Game);
            if (diffs.Count > 0)
            {
                LocalGameFileWriter.WriteShotsFO(diffs);
                FireEvent(new GameInformationChangedEvent());
            }
        }
        #endregion

        #region Notes
        public string GetNotes()
        {
            return LocalGameFile.Game.Notes;
        }

        /// <summary>
        /// Notes are written only when they differ from the stored text, and unlike the other saves
        /// this method fires no change event.
        /// </summary>
        public void SaveNotes(string notes)
        {
            if (notes != LocalGameFile.Game.Notes)
            {
                LocalGameFileWriter.WriteNotes(notes);
            }
        }

        #endregion
    }
}
