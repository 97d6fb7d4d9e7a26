/*
 * Computes one team's statistics for a single game by reading from up to six kinds of files held
 * in a GameFileCollection: the game file, the faceoff and FOLight files, and the per-side shots,
 * shots-light and ToI files. A derived class supplies IsHome, and every lookup helper uses it to
 * pick the home or guest file and stat object; an opponent flag swaps which per-side file is
 * opened. Many figures follow a fallback chain: the detailed file first, then its light version,
 * then the game file, with the first two often gated by useClientStats, which holds while the game
 * is below Official status. Display strings give a dash before the game starts and a dash or empty
 * string when no source has the figure. The constructor refreshes the shot stores of both shot
 * files before any getter runs, and the PlayerStats getter writes the other files' data into the
 * game file's player objects on each read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RENTELIO.Base.Enums;
using RENTELIO.Base.Extensions;
using RENTELIO.Statistics.SingleGame.FaceOff;
using RENTELIO.Statistics.SingleGame.FaceOff.Statistics;
using RENTELIO.Statistics.SingleGame.FOLight;
using RENTELIO.Statistics.SingleGame.FOLight.Statistics;
using RENTELIO.Statistics.SingleGame.Game.Domain;
using RENTELIO.Statistics.SingleGame.Game.Statistics;
using RENTELIO.Statistics.SingleGame.Shots;
using RENTELIO.Statistics.SingleGame.Shots.Statistics;
using RENTELIO.Statistics.SingleGame.ShotsLight;
using RENTELIO.Statistics.SingleGame.ShotsLight.Statistics;
using RENTELIO.Statistics.SingleGame.ToI;
using RENTELIO.Statistics.SingleGame.ToI.Statistics;

namespace RENTELIO.Statistics.SingleGame.Statistics
{
    /// <summary>
    /// Base for the home and guest view of one game; IsHome is the only abstract member, and no
    /// getter caches its result, so every read recomputes from the shared files and reflects their
    /// state at that moment.
    /// </summary>
    abstract internal class TeamStatisticsBase : ITeamStatistics
    {
        /// <summary>
        /// Placeholder text returned by the display getters when a figure cannot be shown: before
        /// the game starts, or when no loaded file carries it.
        /// </summary>
        private const string DASH = "-";

        private IGameStatistics _GameStat;
        /// <summary>
        /// Collection of loaded files read by every getter, set once in the constructor. FaceOff,
        /// FOLight and the shots, shots-light and ToI members may be null and are checked by the
        /// lookup helpers, while Game is dereferenced without a check and must be present.
        /// </summary>
        private GameFileCollection _Files;

        /// <summary>
        /// Decides which side's stat object is read (HomeStat/HomeStats when true,
        /// GuestStat/GuestStats when false) and which per-side file counts as own or opponent.
        /// </summary>
        protected abstract bool IsHome { get; }

        /// <summary>
        /// Goals for from counter attacks, taken from this team's own shots file; yields 0 instead
        /// of throwing when that file is missing. The GF properties down to GF3on3 use the same
        /// pattern with the breakdown fields of GoalsByCounterAttack.
        /// </summary>
        public int GFCounterAttacks
        {
            get
            {
                var stat = GetShotsTeamStat();
                return stat == null ? 0 : stat.ExtendedStats.GoalsByCounterAttack.Total;
            }
        }

        public int GFBreakAway
        {
            get
            {
                var stat = GetShotsTeamStat();
                return stat == null ? 0 : stat.ExtendedStats.GoalsByCounterAttack.BreakAway;
            }
        }

        public int GF1on1
        {
            get
            {
                var stat = GetShotsTeamStat();
                return stat == null ? 0 : stat.ExtendedStats.GoalsByCounterAttack.Goals1on1;
            }
        }

        public int GF2on1
        {
            get
            {
                var stat = GetShotsTeamStat();
                return stat == null ? 0 : stat.ExtendedStats.GoalsByCounterAttack.Goals2on1;
            }
        }

        public int GF3on1
        {
            get
            {
                var stat = GetShotsTeamStat();
                return stat == null ? 0 : stat.ExtendedStats.GoalsByCounterAttack.Goals3on1;
            }
        }

        public int GF2on2
        {
            get
            {
                var stat = GetShotsTeamStat();
                return stat == null ? 0 : stat.ExtendedStats.GoalsByCounterAttack.Goals2on2;
            }
        }

        public int GF3on2
        {
            get
            {
                var stat = GetShotsTeamStat();
                return stat == null ? 0 : stat.ExtendedStats.GoalsByCounterAttack.Goals3on2;
            }
        }

        public int GF3on3
        {
            get
            {
                var stat = GetShotsTeamStat();
                return stat == null ? 0 : stat.ExtendedStats.GoalsByCounterAttack.Goals3on3;
            }
        }

        /// <summary>
        /// The GA variants pass true, so the other side's shots file is opened, yet
        /// GetShotsTeamStat still picks the stat object by IsHome; for a home team this reads
        /// ShotsGuest's HomeStat. A missing file gives 0, as for the GF variants.
        /// </summary>
        public int GACounterAttacks
        {
            get
            {
                var stat = GetShotsTeamStat(true);
                return stat == null ? 0 : stat.ExtendedStats.GoalsByCounterAttack.Total;
            }
        }

        public int GABreakAway
        {
            get
            {
                var stat = GetShotsTeamStat(true);
                return stat == null ? 0 : stat.ExtendedStats.GoalsByCounterAttack.BreakAway;
            }
        }

        public int GA1on1
        {
            get
            {
                var stat = GetShotsTeamStat(true);
                return stat == null ? 0 : stat.ExtendedStats.GoalsByCounterAttack.Goals1on1;
            }
        }

        public int GA2on1
        {
            get
            {
                var stat = GetShotsTeamStat(true);
                return stat == null ? 0 : stat.ExtendedStats.GoalsByCounterAttack.Goals2on1;
            }
        }

        public int GA3on1
        {
            get
            {
                var stat = GetShotsTeamStat(true);
                return stat == null ? 0 : stat.ExtendedStats.GoalsByCounterAttack.Goals3on1;
            }
        }

        public int GA2on2
        {
            get
            {
                var stat = GetShotsTeamStat(true);
                return stat == null ? 0 : stat.ExtendedStats.GoalsByCounterAttack.Goals2on2;
            }
        }

        public int GA3on2
        {
            get
            {
                var stat = GetShotsTeamStat(true);
                return stat == null ? 0 : stat.ExtendedStats.GoalsByCounterAttack.Goals3on2;
            }
        }

        public int GA3on3
        {
            get
            {
                var stat = GetShotsTeamStat(true);
                return stat == null ? 0 : stat.ExtendedStats.GoalsByCounterAttack.Goals3on3;
            }
        }

        /// <summary>
        /// Goals by offensive zone play: the GF form reads the own shots file, the GA form below
        /// reads the same field from the other side's file; both give 0 when the file is absent.
        /// </summary>
        public int GFOffPlay
        {
            get
            {
                var stat = GetShotsTeamStat();
                return stat == null ? 0 : stat.ExtendedStats.GoalsByOffZonePlay;
            }
        }

        public int GAOffPlay
        {
            get
            {
                var stat = GetShotsTeamStat(true);
                return stat == null ? 0 : stat.ExtendedStats.GoalsByOffZonePlay;
            }
        }

        /// <summary>
        /// Same pattern for the GoalsByForchecking field (spelled as declared), own file for GF and
        /// the other side's file for GA.
        /// </summary>
        public int GFForechecking
        {
            get
            {
                var stat = GetShotsTeamStat();
                return stat == null ? 0 : stat.ExtendedStats.GoalsByForchecking;
            }
        }

        public int GAForechecking
        {
            get
            {
                var stat = GetShotsTeamStat(true);
                return stat == null ? 0 : stat.ExtendedStats.GoalsByForchecking;
            }
        }

        #region FaceOff
        /// <summary>
        /// Returns the faceoff file after making sure its possession statistics exist. When
        /// HasStatistics is false it calls CreatePossessionStatistics with the game file and both
        /// shots files; the ?. operators hand null to that call for any file that is missing
        /// instead of throwing here. Returns null when no faceoff file was loaded, which callers
        /// read as no faceoff data.
        /// </summary>
        private FaceOffFile GetFaceOffFile()
        {
            if (_Files.FaceOff == null)
                return null;

            // The build happens on first demand only, so faceoff getters go through this method;
            // reading _Files.FaceOff.Game.Statistics directly would bypass the build.
            if (!_Files.FaceOff.Game.HasStatistics)
                _Files.FaceOff.Game.CreatePossessionStatistics(_Files.Game?.Game, _Files.ShotsHome?.Game, _Files.ShotsGuest?.Game);

            return _Files.FaceOff;
        }

        /// <summary>
        /// Picks HomeStat or GuestStat of the faceoff statistics by IsHome. A null from
        /// GetFaceOffFile passes through, and the faceoff getters turn it into 0, an empty string
        /// or a dash.
        /// </summary>
        private FaceOff.Statistics.Team GetFaceOffTeamStat()
        {
            var faceoffFile = GetFaceOffFile();
            if (faceoffFile == null)
                return null;

            var stat = IsHome ? faceoffFile.Game.Statistics.HomeStat : faceoffFile.Game.Statistics.GuestStat;
            return stat;
        }

        /// <summary>
        /// Finds this team's faceoff stat for one period by Period.Number; null when there is no
        /// faceoff file or no matching period. SingleOrDefault throws if two period entries share
        /// the number.
        /// </summary>
        private FaceOff.Statistics.TeamPeriod GetFaceOffTeamPeriodStat(int periodno)
        {
            var stat = GetFaceOffTeamStat();
            if (stat == null)
                return null;

            var periodstat = stat.PeriodStat.SingleOrDefault(x => x.Period.Number == periodno);
            if (periodstat == null)
                return null;

            return periodstat;
        }

        /// <summary>
        /// Looks up a player's faceoff stat by player Id in this team's faceoff stat; null when the
        /// file is missing or the player has no entry. PlayerStats uses it to overlay faceoff
        /// counts onto the game file's player objects.
        /// </summary>
        public FaceOff.Statistics.Player GetPlayerFOStat(int playerid)
        {
            var stat = GetFaceOffTeamStat();
            if (stat == null)
                return null;

            var playerstat = stat.PlayerStat.SingleOrDefault(x => x.Player.Id == playerid);
            return playerstat;
        }
        #endregion

        #region FOLight
        /// <summary>
        /// Returns the FOLight file or null when absent. When HasStatistics is false it reads
        /// Statistics and discards the value, so whatever that getter does runs before callers read
        /// HomeStats or GuestStats.
        /// </summary>
        private FOLightFile GetFOLightFile()
        {
            if (_Files.FOLight == null)
                return null;

            if (!_Files.FOLight.Game.HasStatistics)
                _ = _Files.FOLight.Game.Statistics;

            return _Files.FOLight;
        }

        /// <summary>
        /// Same side choice as the faceoff variant, but the FOLight statistics name the members
        /// HomeStats and GuestStats.
        /// </summary>
        private FOLight.Statistics.Team GetFOLightTeamStat()
        {
            var FOLightFile = GetFOLightFile();
            if (FOLightFile == null)
                return null;

            var stat = IsHome ? FOLightFile.Game.Statistics.HomeStats : FOLightFile.Game.Statistics.GuestStats;
            return stat;
        }

        /// <summary>
        /// Per-period FOLight lookup by Period.Number; null when the file or the period is missing,
        /// and duplicates make SingleOrDefault throw.
        /// </summary>
        private FOLight.Statistics.TeamPeriod GetFOLightTeamPeriodStat(int periodno)
        {
            var stat = GetFOLightTeamStat();
            if (stat == null)
                return null;

            var periodstat = stat.PeriodStat.SingleOrDefault(x => x.Period.Number == periodno);
            if (periodstat == null)
                return null;

            return periodstat;
        }

        /// <summary>
        /// Player lookup by Id in this team's FOLight stat; PlayerStats falls back to it when the
        /// faceoff file has no entry for a player.
        /// </summary>
        public FOLight.Statistics.Player GetPlayerFOLightStat(int playerid)
        {
            var stat = GetFOLightTeamStat();
            if (stat == null)
                return null;

            var playerstat = stat.PlayerStat.SingleOrDefault(x => x.Player.Id == playerid);
            return playerstat;
        }
        #endregion

        /// <summary>
        /// Faceoffs won as text. Before the start it gives a dash. Below Official the faceoff file
        /// is used if present, then the FOLight file; from Official on both are skipped and the
        /// game file's FOWon is shown, e.g. an Official game with all three files loaded returns
        /// gameStat.FOWon.
        /// </summary>
        public string FaceOffWonDisplay
        {
            get
            {
                // Relies on the order of GameEnums.GameStatus values: any status at or below
                // NotStarted counts as not started.
                if (_Files.Game.Game.Status <= GameEnums.GameStatus.NotStarted)
                    return DASH;

                var Stat = GetFaceOffTeamStat();
                if (Stat != null && useClientStats())
                    return Stat.TotalFO.Won.ToString();

                var FOLightStat = GetFOLightTeamStat();
                if (FOLightStat != null && useClientStats())
                    return FOLightStat.TotalFO.Won.ToString();

                // from Game File
                var gameStat = GetGameTeamStat();
                return gameStat.FOWon.ToString();
            }
        }

        /// <summary>
        /// Same source order as FaceOffWonDisplay; each source's own FOPercentDisplay string is
        /// returned unchanged.
        /// </summary>
        public string FaceOffPercentDisplay
        {
            get
            {
                if (_Files.Game.Game.Status <= GameEnums.GameStatus.NotStarted)
                    return DASH;

                var faceoffStat = GetFaceOffTeamStat();
                if (faceoffStat != null && useClientStats())
                    return faceoffStat.FOPercentDisplay;

                var FOLightStat = GetFOLightTeamStat();
                if (FOLightStat != null && useClientStats())
                    return FOLightStat.FOPercentDisplay;

                // from Game File
                var gameStat = GetGameTeamStat();
                return gameStat.FOPercentDisplay;
            }
        }

        /// <summary>
        /// Offensive-zone faceoffs won, read from the faceoff file and then FOLight only while
        /// below Official; from Official on it ends with a dash even when both files are loaded.
        /// </summary>
        public string OffensiveFaceOffWonDisplay
        {
            get
            {
                if (_Files.Game.Game.Status <= GameEnums.GameStatus.NotStarted)
                    return DASH;

                var faceoffStat = GetFaceOffTeamStat();
                if (faceoffStat != null && useClientStats())
                    return faceoffStat.OffensiveFO.Won.ToString();

                var FOLightStat = GetFOLightTeamStat();
                if (FOLightStat != null && useClientStats())
                    return FOLightStat.OffensiveFO.Won.ToString();

                // the Game File holds no faceoffs by zone
                return DASH;
            }
        }

        /// <summary>
        /// Neutral-zone counterpart with the same gating and the same dash at Official and later.
        /// </summary>
        public string NeutralFaceOffWonDisplay
        {
            get
            {
                if (_Files.Game.Game.Status <= GameEnums.GameStatus.NotStarted)
                    return DASH;

                var faceoffStat = GetFaceOffTeamStat();
                if (faceoffStat != null && useClientStats())
                    return faceoffStat.NeutralFO.Won.ToString();

                var FOLightStat = GetFOLightTeamStat();
                if (FOLightStat != null && useClientStats())
                    return FOLightStat.NeutralFO.Won.ToString();

                // the Game File holds no faceoffs by zone
                return DASH;
            }
        }

        /// <summary>
        /// Defensive-zone counterpart; on the FOLight path the member read is DefensiveZone.
        /// </summary>
        public string DefensiveFaceOffWonDisplay
        {
            get
            {
                if (_Files.Game.Game.Status <= GameEnums.GameStatus.NotStarted)
                    return DASH;

                var faceoffStat = GetFaceOffTeamStat();
                if (faceoffStat != null && useClientStats())
                    return faceoffStat.DefensiveFO.Won.ToString();

                var FOLightStat = GetFOLightTeamStat();
                if (FOLightStat != null && useClientStats())
                    return FOLightStat.DefensiveZone.Won.ToString();

                // the Game File holds no faceoffs by zone
                return DASH;
            }
        }

        /// <summary>
        /// Per-period faceoffs won. Unlike the totals it is not gated by useClientStats: once the
        /// game has started it uses the faceoff file's period, then FOLight's, at any status, and
        /// returns a dash when neither has that period number.
        /// </summary>
        public string GetFaceOffWonDisplay(int periodno)
        {
            var Stat = GetFaceOffTeamPeriodStat(periodno);
            if (Stat != null && _Files.Game.Game.Status > GameEnums.GameStatus.NotStarted)
                return Stat.TotalFO.Won.ToString();

            var FOLightStat = GetFOLightTeamPeriodStat(periodno);
            if (FOLightStat != null && _Files.Game.Game.Status > GameEnums.GameStatus.NotStarted)
                return FOLightStat.TotalFO.Won.ToString();

            return DASH;
        }

        /// <summary>
        /// Numeric total with the same source order as FaceOffWonDisplay but without the
        /// not-started check, so before the start it returns whatever the chosen source holds.
        /// </summary>
        public int FaceOffWon
        {
            get
            {
                var Stat = GetFaceOffTeamStat();
                if (Stat != null && useClientStats())
                    return Stat.TotalFO.Won;

                var FOLightStat = GetFOLightTeamStat();
                if (FOLightStat != null && useClientStats())
                    return FOLightStat.TotalFO.Won;

                // from Game File
                var gameStat = GetGameTeamStat();
                return gameStat.FOWon;
            }
        }

        /// <summary>
        /// Uses the same conditions as FaceOffWon, so for a given status both numbers come from the
        /// same file and a win ratio built from them does not mix sources.
        /// </summary>
        public int FaceOffLost
        {
            get
            {
                var Stat = GetFaceOffTeamStat();
                if (Stat != null && useClientStats())
                    return Stat.TotalFO.Lost;

                var FOLightStat = GetFOLightTeamStat();
                if (FOLightStat != null && useClientStats())
                    return FOLightStat.TotalFO.Lost;

                // from Game File
                var gameStat = GetGameTeamStat();
                return gameStat.FOLost;
            }
        }

        /// <summary>
        /// Possession time text from the faceoff file only, with no FOLight or game file fallback.
        /// A dash before the start, an empty string when the faceoff file is missing, and not gated
        /// by useClientStats, so it stays filled after Official.
        /// </summary>
        public string PossessionDisplay
        {
            get
            {
                if (_Files.Game.Game.Status <= GameEnums.GameStatus.NotStarted)
                    return DASH;

                var stat = GetFaceOffTeamStat();
                if (stat != null)
                    return stat.PossessionSummary.TimeForDisplay;

                return string.Empty;
            }
        }

        /// <summary>
        /// Possession percentage text with the same rules as PossessionDisplay: dash before the
        /// start, empty string without a faceoff file.
        /// </summary>
        public string PossessionPercentDisplay
        {
            get
            {
                if (_Files.Game.Game.Status <= GameEnums.GameStatus.NotStarted)
                    return DASH;

                var stat = GetFaceOffTeamStat();
                if (stat != null)
                    return stat.PossessionSummary.TimePercentDisplay;

                return string.Empty;
            }
        }

        /// <summary>
        /// No not-started check: whenever a faceoff file exists it returns TimePercentAsInt as
        /// digits, otherwise an empty string.
        /// </summary>
        public string PossessionPercentDisplayInt   // for Charts
        {
            get
            {
                var stat = GetFaceOffTeamStat();
                if (stat != null)
                    return stat.PossessionSummary.TimePercentAsInt.ToString();

                return string.Empty;
            }
        }

        /// <summary>
        /// Offensive, neutral and defensive possession texts follow PossessionDisplay's rules, each
        /// reading its own field of PossessionSummary.
        /// </summary>
        public string OffensivePossessionDisplay
        {
            get
            {
                if (_Files.Game.Game.Status <= GameEnums.GameStatus.NotStarted)
                    return DASH;

                var stat = GetFaceOffTeamStat();
                if (stat != null)
                    return stat.PossessionSummary.OffensiveTimeForDisplay;

                return string.Empty;
            }
        }

        public string NeutralPossessionDisplay
        {
            get
            {
                if (_Files.Game.Game.Status <= GameEnums.GameStatus.NotStarted)
                    return DASH;

                var stat = GetFaceOffTeamStat();
                if (stat != null)
                    return stat.PossessionSummary.NeutralTimeForDisplay;

                return string.Empty;
            }
        }

        public string DefensivePossessionDisplay
        {
            get
            {
                if (_Files.Game.Game.Status <= GameEnums.GameStatus.NotStarted)
                    return DASH;

                var stat = GetFaceOffTeamStat();
                if (stat != null)
                    return stat.PossessionSummary.DefensiveTimeForDisplay;

                return string.Empty;
            }
        }

        /// <summary>
        /// Per-period possession text from the faceoff file; a dash before the start, an empty
        /// string when the faceoff file or that period is missing.
        /// </summary>
        public string GetPossessionDisplay(int periodno)
        {
            if (_Files.Game.Game.Status <= GameEnums.GameStatus.NotStarted)
                return DASH;

            var stat = GetFaceOffTeamPeriodStat(periodno);
            if (stat != null)
                return stat.PossessionSummary.TimeForDisplay;

            return string.Empty;
        }

        /// <summary>
        /// Offensive possession for one period, same rules as GetPossessionDisplay.
        /// </summary>
        public string GetOffensivePossessionDisplay(int periodno)
        {
            if (_Files.Game.Game.Status <= GameEnums.GameStatus.NotStarted)
                return DASH;

            var stat = GetFaceOffTeamPeriodStat(periodno);
            if (stat != null)
                return stat.PossessionSummary.OffensiveTimeForDisplay;

            return string.Empty;
        }

        /// <summary>
        /// Per-period integer percentage as digits with no status check; empty string when the
        /// faceoff file or period is missing.
        /// </summary>
        public string GetPossessionDisplayInt(int periodno)
        {
            var stat = GetFaceOffTeamPeriodStat(periodno);
            if (stat != null)
                return stat.PossessionSummary.TimePercentAsInt.ToString();

            return string.Empty;
        }

        /// <summary>
        /// Sum of the three zone times, each 0 without a faceoff file; e.g. 300 offensive + 200
        /// neutral + 100 defensive gives 600. Each term calls GetFaceOffTeamStat again.
        /// </summary>
        public int TotalPossessionFor => OffensivePossession + NeutralPossession + DefensivePossession;

        /// <summary>
        /// Same sum over the Against fields; e.g. 250 + 150 + 200 gives 600.
        /// </summary>
        public int TotalPossesionAgainst => OffensivePossessionAgainst + NeutralPossessionAgainst + DefensivePossessionAgainst;

        /// <summary>
        /// This and each zone property down to NeutralTimeSHAgainst return 0 when there is no
        /// faceoff file and otherwise pass the PossessionSummary field through unchanged, with no
        /// status check.
        /// </summary>
        public int OffensivePossession
        {
            get
            {
                var stat = GetFaceOffTeamStat();
                if (stat == null)
                    return 0;

                return stat.PossessionSummary.OffensiveTimeFor;
            }
        }

        public int NeutralPossession
        {
            get
            {
                var stat = GetFaceOffTeamStat();
                if (stat == null)
                    return 0;

                return stat.PossessionSummary.NeutralTimeFor;
            }
        }

        public int DefensivePossession
        {
            get
            {
                var stat = GetFaceOffTeamStat();
                if (stat == null)
                    return 0;

                return stat.PossessionSummary.DefensiveTimeFor;
            }
        }

        public int OffensivePossessionAgainst
        {
            get
            {
                var stat = GetFaceOffTeamStat();
                if (stat == null)
                    return 0;

                return stat.PossessionSummary.OffensiveTimeAgainst;
            }
        }

        public int NeutralPossessionAgainst
        {
            get
            {
                var stat = GetFaceOffTeamStat();
                if (stat == null)
                    return 0;

                return stat.PossessionSummary.NeutralTimeAgainst;
            }
        }

        public int DefensivePossessionAgainst
        {
            get
            {
                var stat = GetFaceOffTeamStat();
                if (stat == null)
                    return 0;

                return stat.PossessionSummary.DefensiveTimeAgainst;
            }
        }

        /// <summary>
        /// Tied-game fields of PossessionSummary, For and Against, same pass-through with 0 as
        /// fallback.
        /// </summary>
        public int OffensiveTimeTiedGameFor
        {
            get
            {
                var stat = GetFaceOffTeamStat();
                if (stat == null)
                    return 0;

                return stat.PossessionSummary.OffensiveTimeTiedGameFor;
            }
        }

        public int NeutralTimeTiedGameFor
        {
            get
            {
                var stat = GetFaceOffTeamStat();
                if (stat == null)
                    return 0;

                return stat.PossessionSummary.NeutralTimeTiedGameFor;
            }
        }

        public int DefensiveTiedGameFor
        {
            get
            {
                var stat = GetFaceOffTeamStat();
                if (stat == null)
                    return 0;

                return stat.PossessionSummary.DefensiveTiedGameFor;
            }
        }

        public int OffensiveTimeTiedGameAgainst
        {
            get
            {
                var stat = GetFaceOffTeamStat();
                if (stat == null)
                    return 0;

                return stat.PossessionSummary.OffensiveTimeTiedGameAgainst;
            }
        }

        public int NeutralTimeTiedGameAgainst
        {
            get
            {
                var stat = GetFaceOffTeamStat();
                if (stat == null)
                    return 0;

                return stat.PossessionSummary.NeutralTimeTiedGameAgainst;
            }
        }

        public int DefensiveTiedGameAgainst
        {
            get
            {
                var stat = GetFaceOffTeamStat();
                if (stat == null)
                    return 0;

                return stat.PossessionSummary.DefensiveTiedGameAgainst;
            }
        }

        /// <summary>
        /// Leading-game fields, same pass-through.
        /// </summary>
        public int OffensiveTimeLeadingGameFor
        {
            get
            {
                var stat = GetFaceOffTeamStat();
                if (stat == null)
                    return 0;

                return stat.PossessionSummary.OffensiveTimeLeadingGameFor;
            }
        }

        public int NeutralTimeLeadingGameFor
        {
            get
            {
                var stat = GetFaceOffTeamStat();
                if (stat == null)
                    return 0;

                return stat.PossessionSummary.NeutralTimeLeadingGameFor;
            }
        }

        public int DefensiveLeadingGameFor
        {
            get
            {
                var stat = GetFaceOffTeamStat();
                if (stat == null)
                    return 0;

                return stat.PossessionSummary.DefensiveLeadingGameFor;
            }
        }

        public int OffensiveTimeLeadingGameAgainst
        {
            get
            {
                var stat = GetFaceOffTeamStat();
                if (stat == null)
                    return 0;

                return stat.PossessionSummary.OffensiveTimeLeadingGameAgainst;
            }
        }

        public int NeutralTimeLeadingGameAgainst
        {
            get
            {
                var stat = GetFaceOffTeamStat();
                if (stat == null)
                    return 0;

                return stat.PossessionSummary.NeutralTimeLeadingGameAgainst;
            }
        }

        public int DefensiveLeadingGameAgainst
        {
            get
            {
                var stat = GetFaceOffTeamStat();
                if (stat == null)
                    return 0;

                return stat.PossessionSummary.DefensiveLeadingGameAgainst;
            }
        }

        /// <summary>
        /// Trailing-game fields, same pass-through.
        /// </summary>
        public int OffensiveTimeTrailingGameFor
        {
            get
            {
                var stat = GetFaceOffTeamStat();
                if (stat == null)
                    return 0;

                return stat.PossessionSummary.OffensiveTimeTrailingGameFor;
            }
        }

        public int NeutralTimeTrailingGameFor
        {
            get
            {
                var stat = GetFaceOffTeamStat();
                if (stat == null)
                    return 0;

                return stat.PossessionSummary.NeutralTimeTrailingGameFor;
            }
        }

        public int DefensiveTrailingGameFor
        {
            get
            {
                var stat = GetFaceOffTeamStat();
                if (stat == null)
                    return 0;

                return stat.PossessionSummary.DefensiveTrailingGameFor;
            }
        }

        public int OffensiveTimeTrailingGameAgainst
        {
            get
            {
                var stat = GetFaceOffTeamStat();
                if (stat == null)
                    return 0;

                return stat.PossessionSummary.OffensiveTimeTrailingGameAgainst;
            }
        }

        public int NeutralTimeTrailingGameAgainst
        {
            get
            {
                var stat = GetFaceOffTeamStat();
                if (stat == null)
                    return 0;

                return stat.PossessionSummary.NeutralTimeTrailingGameAgainst;
            }
        }

        public int DefensiveTrailingGameAgainst
        {
            get
            {
                var stat = GetFaceOffTeamStat();
                if (stat == null)
                    return 0;

                return stat.PossessionSummary.DefensiveTrailingGameAgainst;
            }
        }

        /// <summary>
        /// EQ fields for each zone, For and Against.
        /// </summary>
        public int DefensiveTimeEQFor
        {
            get
            {
                var stat = GetFaceOffTeamStat();
                if (stat == null)
                    return 0;

                return stat.PossessionSummary.DefensiveTimeEQFor;
            }
        }

        public int DefensiveTimeEQAgainst
        {
            get
            {
                var stat = GetFaceOffTeamStat();
                if (stat == null)
                    return 0;

                return stat.PossessionSummary.DefensiveTimeEQAgainst;
            }
        }

        public int OffensiveTimeEQFor
        {
            get
            {
                var stat = GetFaceOffTeamStat();
                if (stat == null)
                    return 0;

                return stat.PossessionSummary.OffensiveTimeEQFor;
            }
        }

        public int OffensiveTimeEQAgainst
        {
            get
            {
                var stat = GetFaceOffTeamStat();
                if (stat == null)
                    return 0;

                return stat.PossessionSummary.OffensiveTimeEQAgainst;
            }
        }

        public int NeutralTimeEQFor
        {
            get
            {
                var stat = GetFaceOffTeamStat();
                if (stat == null)
                    return 0;

                return stat.PossessionSummary.NeutralTimeEQFor;
            }
        }

        public int NeutralTimeEQAgainst
        {
            get
            {
                var stat = GetFaceOffTeamStat();
                if (stat == null)
                    return 0;

                return stat.PossessionSummary.NeutralTimeEQAgainst;
            }
        }

        /// <summary>
        /// PP fields for each zone, For and Against.
        /// </summary>
        public int DefensiveTimePPFor
        {
            get
            {
                var stat = GetFaceOffTeamStat();
                if (stat == null)
                    return 0;

                return stat.PossessionSummary.DefensiveTimePPFor;
            }
        }

        public int DefensiveTimePPAgainst
        {
            get
            {
                var stat = GetFaceOffTeamStat();
                if (stat == null)
                    return 0;

                return stat.PossessionSummary.DefensiveTimePPAgainst;
            }
        }

        public int OffensiveTimePPFor
        {
            get
            {
                var stat = GetFaceOffTeamStat();
                if (stat == null)
                    return 0;

                return stat.PossessionSummary.OffensiveTimePPFor;
            }
        }

        public int OffensiveTimePPAgainst
        {
            get
            {
                var stat = GetFaceOffTeamStat();
                if (stat == null)
                    return 0;

                return stat.PossessionSummary.OffensiveTimePPAgainst;
            }
        }

        public int NeutralTimePPFor
        {
            get
            {
                var stat = GetFaceOffTeamStat();
                if (stat == null)
                    return 0;

                return stat.PossessionSummary.NeutralTimePPFor;
            }
        }

        public int NeutralTimePPAgainst
        {
            get
            {
                var stat = GetFaceOffTeamStat();
                if (stat == null)
                    return 0;

                return stat.PossessionSummary.NeutralTimePPAgainst;
            }
        }

        /// <summary>
        /// SH fields for each zone, For and Against.
        /// </summary>
        public int DefensiveTimeSHFor
        {
            get
            {
                var stat = GetFaceOffTeamStat();
                if (stat == null)
                    return 0;

                return stat.PossessionSummary.DefensiveTimeSHFor;
            }
        }

        public int DefensiveTimeSHAgainst
        {
            get
            {
                var stat = GetFaceOffTeamStat();
                if (stat == null)
                    return 0;

                return stat.PossessionSummary.DefensiveTimeSHAgainst;
            }
        }

        public int OffensiveTimeSHFor
        {
            get
            {
                var stat = GetFaceOffTeamStat();
                if (stat == null)
                    return 0;

                return stat.PossessionSummary.OffensiveTimeSHFor;
            }
        }

        public int OffensiveTimeSHAgainst
        {
            get
            {
                var stat = GetFaceOffTeamStat();
                if (stat == null)
                    return 0;

                return stat.PossessionSummary.OffensiveTimeSHAgainst;
            }
        }

        public int NeutralTimeSHFor
        {
            get
            {
                var stat = GetFaceOffTeamStat();
                if (stat == null)
                    return 0;

                return stat.PossessionSummary.NeutralTimeSHFor;
            }
        }

        public int NeutralTimeSHAgainst
        {
            get
            {
                var stat = GetFaceOffTeamStat();
                if (stat == null)
                    return 0;

                return stat.PossessionSummary.NeutralTimeSHAgainst;
            }
        }

        /// <summary>
        /// Reads the member PossessionEffiency (spelled as declared); 0 without a faceoff file. The
        /// Gain properties for both For and Against read fields of this same team stat object, not
        /// of the opponent's.
        /// </summary>
        public int GainDefTimeNeutralToOffensiveFor
        {
            get
            {
                var stat = GetFaceOffTeamStat();
                if (stat == null)
                    return 0;

                return stat.PossessionEffiency.GainDefTimeNeutralToOffensiveFor;
            }
        }

        public int GainDefCountNeutralToOffensiveFor
        {
            get
            {
                var stat = GetFaceOffTeamStat();
                if (stat == null)
                    return 0;

                return stat.PossessionEffiency.GainDefCountNeutralToOffensiveFor;
            }
        }

        public int GainDefTimeDefensiveToNeutralFor
        {
            get
            {
                var stat = GetFaceOffTeamStat();
                if (stat == null)
                    return 0;

                return stat.PossessionEffiency.GainDefTimeDefensiveToNeutralFor;
            }
        }

        public int GainDefCountDefensiveToNeutralFor
        {
            get
            {
                var stat = GetFaceOffTeamStat();
                if (stat == null)
                    return 0;

                return stat.PossessionEffiency.GainDefCountDefensiveToNeutralFor;
            }
        }

        public int GainDefTimeDefensiveToOffensiveFor
        {
            get
            {
                var stat = GetFaceOffTeamStat();
                if (stat == null) return 0;

                return stat.PossessionEffiency.GainDefTimeDefensiveToOffensiveFor;
            }
        }

        public int GainDefCountDefensiveToOffensiveFor
        {
            get
            {
                var stat = GetFaceOffTeamStat();
                if (stat == null) return 0;

                return stat.PossessionEffiency.GainDefCountDefensiveToOffensiveFor;
            }
        }

        public int GainNeuCountNeutralToOffensiveFor
        {
            get
            {
                var stat = GetFaceOffTeamStat();
                if (stat == null) return 0;

                return stat.PossessionEffiency.GainNeuCountNeutralToOffensiveFor;
            }
        }

        public int GainNeuTimeNeutralToOffensiveFor
        {
            get
            {
                var stat = GetFaceOffTeamStat();
                if (stat == null)
                    return 0;

                return stat.PossessionEffiency.GainNeuTimeNeutralToOffensiveFor;
            }
        }

        public int GainNeuThenRegroupsFor
        {
            get
            {
                var stat = GetFaceOffTeamStat();
                if (stat == null)
                    return 0;

                return stat.PossessionEffiency.GainNeuThenRegroupsFor;
            }
        }

        public int GainNeuThenAttacksFor
        {
            get
            {
                var stat = GetFaceOffTeamStat();
                if (stat == null)
                    return 0;

                return stat.PossessionEffiency.GainNeuThenAttacksFor;
            }
        }

        /// <summary>
        /// Against counterparts of the Gain fields, read from the same team stat object with the
        /// same 0 fallback.
        /// </summary>
        public int GainDefTimeNeutralToOffensiveAgainst
        {
            get
            {
                var stat = GetFaceOffTeamStat();
                if (stat == null)
                    return 0;

                return stat.PossessionEffiency.GainDefTimeNeutralToOffensiveAgainst;
            }
        }

        public int GainDefCountNeutralToOffensiveAgainst
        {
            get
            {
                var stat = GetFaceOffTeamStat();
                if (stat == null)
                    return 0;

                return stat.PossessionEffiency.GainDefCountNeutralToOffensiveAgainst;
            }
        }

        public int GainDefTimeDefensiveToNeutralAgainst
        {
            get
            {
                var stat = GetFaceOffTeamStat();
                if (stat == null)
                    return 0;

                return stat.PossessionEffiency.GainDefTimeDefensiveToNeutralAgainst;
            }
        }

        public int GainDefCountDefensiveToNeutralAgainst
        {
            get
            {
                var stat = GetFaceOffTeamStat();
                if (stat == null)
                    return 0;

                return stat.PossessionEffiency.GainDefCountDefensiveToNeutralAgainst;
            }
        }

        public int GainDefTimeDefensiveToOffensiveAgainst
        {
            get
            {
                var stat = GetFaceOffTeamStat();
                if (stat == null)
                    return 0;

                return stat.PossessionEffiency.GainDefTimeDefensiveToOffensiveAgainst;
            }
        }

        public int GainDefCountDefensiveToOffensiveAgainst
        {
            get
            {
                var stat = GetFaceOffTeamStat();
                if (stat == null)
                    return 0;

                return stat.PossessionEffiency.GainDefCountDefensiveToOffensiveAgainst;
            }
        }

        public int GainNeuCountNeutralToOffensiveAgainst
        {
            get
            {
                var stat = GetFaceOffTeamStat();
                if (stat == null)
                    return 0;

                return stat.PossessionEffiency.GainNeuCountNeutralToOffensiveAgainst;
            }
        }

        public int GainNeuTimeNeutralToOffensiveAgainst
        {
            get
            {
                var stat = GetFaceOffTeamStat();
                if (stat == null)
                    return 0;

                return stat.PossessionEffiency.GainNeuTimeNeutralToOffensiveAgainst;
            }
        }

        public int GainNeuThenRegroupsAgainst
        {
            get
            {
                var stat = GetFaceOffTeamStat();
                if (stat == null)
                    return 0;

                return stat.PossessionEffiency.GainNeuThenRegroupsAgainst;
            }
        }

        public int GainNeuThenAttacksAgainst
        {
            get
            {
                var stat = GetFaceOffTeamStat();
                if (stat == null)
                    return 0;

                return stat.PossessionEffiency.GainNeuThenAttacksAgainst;
            }
        }

        /// <summary>
        /// Zone entry figures from ZoneEntryStats of this team's faceoff stat, passed through
        /// unchanged; 0 when no faceoff file is loaded.
        /// </summary>
        public int FaceOffEntryGoalsFor
        {
            get
            {
                var stat = GetFaceOffTeamStat();
                if (stat == null)
                    return 0;

                return stat.ZoneEntryStats.FaceOffEntryGoalsFor;
            }
        }

        public int SkatingGoalsFor
        {
            get
            {
                var stat = GetFaceOffTeamStat();
                if (stat == null)
                    return 0;

                return stat.ZoneEntryStats.SkatingGoalsFor;
            }
        }

        public int DumpInGoalsFor
        {
            get
            {
                var stat = GetFaceOffTeamStat();
                if (stat == null)
                    return 0;

                return stat.ZoneEntryStats.DumpInGoalsFor;
            }
        }

        public int PassGoalsFor
        {
            get
            {
                var stat = GetFaceOffTeamStat();
                if (stat == null)
                    return 0;

                return stat.ZoneEntryStats.PassGoalsFor;
            }
        }

        public int ShotGoalsFor
        {
            get
            {
                var stat = GetFaceOffTeamStat();
                if (stat == null)
                    return 0;

                return stat.ZoneEntryStats.ShotGoalsFor;
            }
        }

        /// <summary>
        /// Controlled and Uncontrolled properties map to the Total-prefixed fields of
        /// ZoneEntryStats.
        /// </summary>
        public int ControlledFor
        {
            get
            {
                var stat = GetFaceOffTeamStat();
                if (stat == null)
                    return 0;

                return stat.ZoneEntryStats.TotalControlledFor;
            }
        }

        public int UncontrolledFor
        {
            get
            {
                var stat = GetFaceOffTeamStat();
                if (stat == null)
                    return 0;

                return stat.ZoneEntryStats.TotalUncontrolledFor;
            }
        }

        public int ControlledGoalsFor
        {
            get
            {
                var stat = GetFaceOffTeamStat();
                if (stat == null)
                    return 0;

                return stat.ZoneEntryStats.TotalControlledGoalsFor;
            }
        }

        public int UncontrolledGoalsFor
        {
            get
            {
                var stat = GetFaceOffTeamStat();
                if (stat == null)
                    return 0;

                return stat.ZoneEntryStats.TotalUncontrolledGoalsFor;
            }
        }

        /// <summary>
        /// Against side of the zone entry goals, read from the same team stat object.
        /// </summary>
        public int FaceOffEntryGoalsAgainst
        {
            get
            {
                var stat = GetFaceOffTeamStat();
                if (stat == null)
                    return 0;

                return stat.ZoneEntryStats.FaceOffEntryGoalsAgainst;
            }
        }

        public int SkatingGoalsAgainst
        {
            get
            {
                var stat = GetFaceOffTeamStat();
                if (stat == null)
                    return 0;

                return stat.ZoneEntryStats.SkatingGoalsAgainst;
            }
        }

        public int DumpInGoalsAgainst
        {
            get
            {
                var stat = GetFaceOffTeamStat();
                if (stat == null)
                    return 0;

                return stat.ZoneEntryStats.DumpInGoalsAgainst;
            }
        }

        public int PassGoalsAgainst
        {
            get
            {
                var stat = GetFaceOffTeamStat();
                if (stat == null)
                    return 0;

                return stat.ZoneEntryStats.PassGoalsAgainst;
            }
        }

        public int ShotGoalsAgainst
        {
            get
            {
                var stat = GetFaceOffTeamStat();
                if (stat == null)
                    return 0;

                return stat.ZoneEntryStats.ShotGoalsAgainst;
            }
        }

        /// <summary>
        /// Entry counts; FaceOffEntrysFor maps to the field FaceOffEntryFor.
        /// </summary>
        public int FaceOffEntrysFor
        {
            get
            {
                var stat = GetFaceOffTeamStat();
                if (stat == null)
                    return 0;

                return stat.ZoneEntryStats.FaceOffEntryFor;
            }
        }

        public int SkatingFor
        {
            get
            {
                var stat = GetFaceOffTeamStat();
                if (stat == null)
                    return 0;

                return stat.ZoneEntryStats.SkatingFor;
            }
        }

        public int DumpInFor
        {
            get
            {
                var stat = GetFaceOffTeamStat();
                if (stat == null)
                    return 0;

                return stat.ZoneEntryStats.DumpInFor;
            }
        }

        public int PassFor
        {
            get
            {
                var stat = GetFaceOffTeamStat();
                if (stat == null)
                    return 0;

                return stat.ZoneEntryStats.PassFor;
            }
        }

        public int ShotFor
        {
            get
            {
                var stat = GetFaceOffTeamStat();
                if (stat == null)
                    return 0;

                return stat.ZoneEntryStats.ShotFor;
            }
        }

        /// <summary>
        /// Against entry counts, same pass-through with 0 as fallback.
        /// </summary>
        public int FaceOffEntryAgainst
        {
            get
            {
                var stat = GetFaceOffTeamStat();
                if (stat == null)
                    return 0;

                return stat.ZoneEntryStats.FaceOffEntryAgainst;
            }
        }

        public int SkatingAgainst
        {
            get
            {
                var stat = GetFaceOffTeamStat();
                if (stat == null)
                    return 0;

                return stat.ZoneEntryStats.SkatingAgainst;
            }
        }

        public int DumpInAgainst
        {
            get
            {
                var stat = GetFaceOffTeamStat();
                if (stat == null)
                    return 0;

                return stat.ZoneEntryStats.DumpInAgainst;
            }
        }

        public int PassAgainst
        {
            get
            {
                var stat = GetFaceOffTeamStat();
                if (stat == null)
                    return 0;

                return stat.ZoneEntryStats.PassAgainst;
            }
        }

        public int ShotAgainst
        {
            get
            {
                var stat = GetFaceOffTeamStat();
                if (stat == null)
                    return 0;

                return stat.ZoneEntryStats.ShotAgainst;
            }
        }

        public int ControlledAgainst
        {
            get
            {
                var stat = GetFaceOffTeamStat();
                if (stat == null)
                    return 0;

                return stat.ZoneEntryStats.TotalControlledAgainst;
            }
        }

        public int UncontrolledAgainst
        {
            get
            {
                var stat = GetFaceOffTeamStat();
                if (stat == null)
                    return 0;

                return stat.ZoneEntryStats.TotalUncontrolledAgainst;
            }
        }

        public int ControlledGoalsAgainst
        {
            get
            {
                var stat = GetFaceOffTeamStat();
                if (stat == null)
                    return 0;

                return stat.ZoneEntryStats.TotalControlledGoalsAgainst;
            }
        }

        public int UncontrolledGoalsAgainst
        {
            get
            {
                var stat = GetFaceOffTeamStat();
                if (stat == null)
                    return 0;

                return stat.ZoneEntryStats.TotalUncontrolledGoalsAgainst;
            }
        }

        /// <summary>
        /// Icing counts for and against from the faceoff stat; 0 without a faceoff file.
        /// </summary>
        public int IcingsFor
        {
            get
            {
                var stat = GetFaceOffTeamStat();
                if (stat == null) return 0;

                return stat.IcingsFor;
            }
        }

        public int IcingsAgainst
        {
            get
            {
                var stat = GetFaceOffTeamStat();
                if (stat == null) return 0;

                return stat.IcingsAgainst;
            }
        }

        /// <summary>
        /// Reads EfficiencySummary.GFPTFor and returns the stored int unchanged; 0 without a
        /// faceoff file.
        /// </summary>
        public int GFPTAvg
        {
            get
            {
                var stat = GetFaceOffTeamStat();
                if (stat == null)
                    return 0;

                return stat.EfficiencySummary.GFPTFor;
            }
        }

        public int GFPTAvgAgainst
        {
            get
            {
                var stat = GetFaceOffTeamStat();
                if (stat == null)
                    return 0;

                return stat.EfficiencySummary.GFPTAgainst;
            }
        }

        /// <summary>
        /// Game file result flags combined with the side: AsHome is true only when the flag is set
        /// and this is the home team, AsGuest only for the guest, so for one team at most one of
        /// each pair can be true, while the plain For variants ignore the side. These and all
        /// ResultFor/ResultAgainst properties call GetGameTeamStat and so need the game file.
        /// </summary>
        public bool FirstGoalWinAsHome => GetGameTeamStat().ResultFor.FirstGoalWin && IsHome;
        public bool FirstGoalTiedAsHome => GetGameTeamStat().ResultFor.FirstGoalTied && IsHome;
        public bool FirstGoalLostAsHome => GetGameTeamStat().ResultFor.FirstGoalLost && IsHome;
        public bool FirstGoalWinAsGuest => GetGameTeamStat().ResultFor.FirstGoalWin && !IsHome;
        public bool FirstGoalTiedAsGuest => GetGameTeamStat().ResultFor.FirstGoalTied && !IsHome;
        public bool FirstGoalLostAsGuest => GetGameTeamStat().ResultFor.FirstGoalLost && !IsHome;
        public bool FirstGoalWinFor => GetGameTeamStat().ResultFor.FirstGoalWin;
        public bool FirstGoalTiedFor => GetGameTeamStat().ResultFor.FirstGoalTied;
        public bool FirstGoalLostFor => GetGameTeamStat().ResultFor.FirstGoalLost;

        /// <summary>
        /// Period-one result counts passed through from ResultFor; each is an int, not a flag.
        /// </summary>
        public int LeadingPeriodOneWinFor => GetGameTeamStat().ResultFor.LeadingPeriodOneWin;
        public int LeadingPeriodOneTiedFor => GetGameTeamStat().ResultFor.LeadingPeriodOneTied;
        public int LeadingPeriodOneLostFor => GetGameTeamStat().ResultFor.LeadingPeriodOneLost;
        public int TrailingPeriodOneWinFor => GetGameTeamStat().ResultFor.TrailingPeriodOneWin;
        public int TrailingPeriodOneTiedFor => GetGameTeamStat().ResultFor.TrailingPeriodOneTied;
        public int TrailingPeriodOneLostFor => GetGameTeamStat().ResultFor.TrailingPeriodOneLost;
        public int TiedPeriodOneWinFor => GetGameTeamStat().ResultFor.TiedPeriodOneWin;
        public int TiedPeriodOneTiedFor => GetGameTeamStat().ResultFor.TiedPeriodOneTied;
        public int TiedPeriodOneLostFor => GetGameTeamStat().ResultFor.TiedPeriodOneLost;

        /// <summary>
        /// Period-two counterparts from ResultFor.
        /// </summary>
        public int LeadingPeriodTwoWinFor => GetGameTeamStat().ResultFor.LeadingPeriodTwoWin;
        public int LeadingPeriodTwoTiedFor => GetGameTeamStat().ResultFor.LeadingPeriodTwoTied;
        public int LeadingPeriodTwoLostFor => GetGameTeamStat().ResultFor.LeadingPeriodTwoLost;
        public int TrailingPeriodTwoWinFor => GetGameTeamStat().ResultFor.TrailingPeriodTwoWin;
        public int TrailingPeriodTwoTiedFor => GetGameTeamStat().ResultFor.TrailingPeriodTwoTied;
        public int TrailingPeriodTwoLostFor => GetGameTeamStat().ResultFor.TrailingPeriodTwoLost;
        public int TiedPeriodTwoWinFor => GetGameTeamStat().ResultFor.TiedPeriodTwoWin;
        public int TiedPeriodTwoTiedFor => GetGameTeamStat().ResultFor.TiedPeriodTwoTied;
        public int TiedPeriodTwoLostFor => GetGameTeamStat().ResultFor.TiedPeriodTwoLost;

        /// <summary>
        /// Same combination using ResultAgainst; IsHome still refers to this team, so
        /// FirstGoalWinAsHomeAgainst can only be true on the home team's object.
        /// </summary>
        public bool FirstGoalWinAsHomeAgainst => GetGameTeamStat().ResultAgainst.FirstGoalWin && IsHome;
        public bool FirstGoalTiedAsHomeAgainst => GetGameTeamStat().ResultAgainst.FirstGoalTied && IsHome;
        public bool FirstGoalLostAsHomeAgainst => GetGameTeamStat().ResultAgainst.FirstGoalLost && IsHome;
        public bool FirstGoalWinAsGuestAgainst => GetGameTeamStat().ResultAgainst.FirstGoalWin && !IsHome;
        public bool FirstGoalTiedAsGuestAgainst => GetGameTeamStat().ResultAgainst.FirstGoalTied && !IsHome;
        public bool FirstGoalLostAsGuestAgainst => GetGameTeamStat().ResultAgainst.FirstGoalLost && !IsHome;
        public bool FirstGoalWinAgainst => GetGameTeamStat().ResultAgainst.FirstGoalWin;
        public bool FirstGoalTiedAgainst => GetGameTeamStat().ResultAgainst.FirstGoalTied;
        public bool FirstGoalLostAgainst => GetGameTeamStat().ResultAgainst.FirstGoalLost;

        /// <summary>
        /// Period-one counts from ResultAgainst.
        /// </summary>
        public int LeadingPeriodOneWinAgainst => GetGameTeamStat().ResultAgainst.LeadingPeriodOneWin;
        public int LeadingPeriodOneTiedAgainst => GetGameTeamStat().ResultAgainst.LeadingPeriodOneTied;
        public int LeadingPeriodOneLostAgainst => GetGameTeamStat().ResultAgainst.LeadingPeriodOneLost;
        public int TrailingPeriodOneWinAgainst => GetGameTeamStat().ResultAgainst.TrailingPeriodOneWin;
        public int TrailingPeriodOneTiedAgainst => GetGameTeamStat().ResultAgainst.TrailingPeriodOneTied;
        public int TrailingPeriodOneLostAgainst => GetGameTeamStat().ResultAgainst.TrailingPeriodOneLost;
        public int TiedPeriodOneWinAgainst => GetGameTeamStat().ResultAgainst.TiedPeriodOneWin;
        public int TiedPeriodOneTiedAgainst => GetGameTeamStat().ResultAgainst.TiedPeriodOneTied;
        public int TiedPeriodOneLostAgainst => GetGameTeamStat().ResultAgainst.TiedPeriodOneLost;

        /// <summary>
        /// Period-two counts from ResultAgainst.
        /// </summary>
        public int LeadingPeriodTwoWinAgainst => GetGameTeamStat().ResultAgainst.LeadingPeriodTwoWin;
        public int LeadingPeriodTwoTiedAgainst => GetGameTeamStat().ResultAgainst.LeadingPeriodTwoTied;
        public int LeadingPeriodTwoLostAgainst => GetGameTeamStat().ResultAgainst.LeadingPeriodTwoLost;
        public int TrailingPeriodTwoWinAgainst => GetGameTeamStat().ResultAgainst.TrailingPeriodTwoWin;
        public int TrailingPeriodTwoTiedAgainst => GetGameTeamStat().ResultAgainst.TrailingPeriodTwoTied;
        public int TrailingPeriodTwoLostAgainst => GetGameTeamStat().ResultAgainst.TrailingPeriodTwoLost;
        public int TiedPeriodTwoWinAgainst => GetGameTeamStat().ResultAgainst.TiedPeriodTwoWin;
        public int TiedPeriodTwoTiedAgainst => GetGameTeamStat().ResultAgainst.TiedPeriodTwoTied;
        public int TiedPeriodTwoLostAgainst => GetGameTeamStat().ResultAgainst.TiedPeriodTwoLost;

        /// <summary>
        /// Nullable pass-throughs: a null in ResultFor reaches the caller unchanged, so consumers
        /// must handle a missing value.
        /// </summary>
        public int? PeriodOneWin => GetGameTeamStat().ResultFor.PeriodOneWin;
        public int? PeriodOneTied => GetGameTeamStat().ResultFor.PeriodOneTied;
        public int? PeriodOneLost => GetGameTeamStat().ResultFor.PeriodOneLost;

        public int? PeriodTwoWin => GetGameTeamStat().ResultFor.PeriodTwoWin;
        public int? PeriodTwoTied => GetGameTeamStat().ResultFor.PeriodTwoTied;
        public int? PeriodTwoLost => GetGameTeamStat().ResultFor.PeriodTwoLost;

        /// <summary>
        /// Period three, same nullable pass-through.
        /// </summary>
        public int? PeriodThreeWin => GetGameTeamStat().ResultFor.PeriodThreeWin;
        public int? PeriodThreeTied => GetGameTeamStat().ResultFor.PeriodThreeTied;
        public int? PeriodThreeLost => GetGameTeamStat().ResultFor.PeriodThreeLost;

        /// <summary>
        /// Overtime, same nullable pass-through.
        /// </summary>
        public int? PeriodOTWin => GetGameTeamStat().ResultFor.PeriodOTWin;
        public int? PeriodOTTied => GetGameTeamStat().ResultFor.PeriodOTTied;
        public int? PeriodOTLost => GetGameTeamStat().ResultFor.PeriodOTLost;

        /// <summary>
        /// GWS fields, same nullable pass-through.
        /// </summary>
        public int? PeriodGWSWin => GetGameTeamStat().ResultFor.PeriodGWSWin;
        public int? PeriodGWSTied => GetGameTeamStat().ResultFor.PeriodGWSTied;
        public int? PeriodGWSLost => GetGameTeamStat().ResultFor.PeriodGWSLost;

        /// <summary>
        /// Stores the files and refreshes shot stores before any getter reads them. The two shots
        /// files are updated as a pair and only when both are loaded, so with a single shots file
        /// neither is updated here; the two shots-light files follow the same rule. Each update
        /// takes files.Game.Game, so the game file must be set when constructing.
        /// </summary>
        public TeamStatisticsBase(IGameStatistics stat, GameFileCollection files)
        {
            _GameStat = stat;
            _Files = files;

            if (files.ShotsHome != null && files.ShotsGuest != null)
            {
                // Both sides receive the same Game object, so their shot stores are refreshed from
                // one game state.
                files.ShotsHome.Game.Statistics.UpdateShotStore(files.Game.Game);
                files.ShotsGuest.Game.Statistics.UpdateShotStore(files.Game.Game);
            }

            if (files.ShotLightHome != null && files.ShotLightGuest != null)
            {
                files.ShotLightHome.Game.Statistics.UpdateShotStore(files.Game.Game);
                files.ShotLightGuest.Game.Statistics.UpdateShotStore(files.Game.Game);
            }
        }

        /// <summary>
        /// Home or guest stat of the game file with no null check of its own; a missing game file
        /// makes every caller throw a NullReferenceException.
        /// </summary>
        private Game.Statistics.Team GetGameTeamStat()
        {
            var stat = IsHome ? _Files.Game.Game.Statistics.HomeStat : _Files.Game.Game.Statistics.GuestStat;
            return stat;
        }

        /// <summary>
        /// Chooses ToIHome or ToIGuest; opponent flips IsHome. A home team gets ToIHome for itself
        /// and ToIGuest as opponent; a guest team gets ToIGuest and ToIHome.
        /// </summary>
        private ToIFile GetToIFile(bool opponent)
        {
            var toIFile = (opponent == true ? !IsHome : IsHome) ? _Files.ToIHome : _Files.ToIGuest;
            return toIFile;
        }

        /// <summary>
        /// Opens the chosen ToI file but still selects HomeStat or GuestStat by this team's IsHome,
        /// not by the file's side; null when that file is missing.
        /// </summary>
        private ToI.Statistics.Team GetToITeamStat(bool opponentfile = false)
        {
            var toIFile = GetToIFile(opponentfile);
            if (toIFile == null)
                return null;

            var stat = IsHome ? toIFile.Game.Statistics.HomeStat : toIFile.Game.Statistics.GuestStat;
            return stat;
        }

        /// <summary>
        /// Same flip as GetToIFile: e.g. guest team with opponent true evaluates !false = true and
        /// gets ShotsHome.
        /// </summary>
        private ShotFile GetShotFile(bool opponent = false)
        {
            var shotFile = (opponent == true ? !IsHome : IsHome) ? _Files.ShotsHome : _Files.ShotsGuest;
            return shotFile;

        }
        /// <summary>
        /// Default false reads the own file. With true the file flips but the stat object is still
        /// chosen by IsHome, so a guest team reads ShotsHome.Game.Statistics.GuestStat. Null when
        /// the chosen file is absent, which callers turn into 0 or a dash.
        /// </summary>
        private Shots.Statistics.Team GetShotsTeamStat(bool opponentfile = false)
        {
            var shotFile = GetShotFile(opponentfile);
            if (shotFile == null)
                return null;

            var stat = IsHome ? shotFile.Game.Statistics.HomeStat : shotFile.Game.Statistics.GuestStat;
            return stat;
        }

        /// <summary>
        /// Private overload with an opponent flag. A call with only periodno binds to the public
        /// overload below, since C# prefers the candidate that needs no default argument; both
        /// return the same period stat when the file and its PeriodStat are present.
        /// </summary>
        private Shots.Statistics.TeamPeriod GetShotsTeamPeriodStat(int periodno, bool opponentfile = false)
        {
            var stat = GetShotsTeamStat(opponentfile);
            if (stat == null)
                return null;

            var periodstat = stat.PeriodStat.SingleOrDefault(x => x.Period.Number == periodno);
            if (periodstat == null)
                return null;

            return periodstat;
        }

        /// <summary>
        /// Shots-light file choice with the same IsHome flip as GetShotFile.
        /// </summary>
        private ShotLightFile GetShotsLightFile(bool opponent = false)
        {
            var shotsLightfile = (opponent == true ? !IsHome : IsHome) ? _Files.ShotLightHome : _Files.ShotLightGuest;
            return shotsLightfile;
        }

        /// <summary>
        /// Shots-light stat object chosen by IsHome inside the chosen file; null when that file is
        /// missing.
        /// </summary>
        private RENTELIO.Statistics.SingleGame.ShotsLight.Statistics.Team GetShotsLightTeamStat(bool opponentfile = false)
        {
            var shotsLightfile = GetShotsLightFile(opponentfile);
            if (shotsLightfile == null)
                return null;

            var stat = IsHome ? shotsLightfile.Game.Statistics.HomeStat : shotsLightfile.Game.Statistics.GuestStat;
            return stat;
        }

        /// <summary>
        /// Per-period shots-light lookup by Period.Number with an opponent flag; one-argument calls
        /// bind to the public overload instead.
        /// </summary>
        private RENTELIO.Statistics.SingleGame.ShotsLight.Statistics.TeamPeriod GetShotsLightTeamPeriodStat(int periodno, bool opponentfile = false)
        {
            var stat = GetShotsLightTeamStat(opponentfile);
            if (stat == null)
                return null;

            var periodstat = stat.PeriodStat.SingleOrDefault(x => x.Period.Number == periodno);
            if (periodstat == null)
                return null;

            return periodstat;
        }

        /// <summary>
        /// Basiert die Statistik vom Client, d.h. hat ev. unvollständige (vor eigentlichen Schlusspfiff)?
        /// </summary>
        private bool useClientStats()
        {
            // Strict comparison: status exactly Official already returns false, so from that
            // status on the file-based totals give way to the game file wherever callers gate on
            // this method.
            if (_Files.Game.Game.Status < GameEnums.GameStatus.Official)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Public lookup of the game file's period stat by number; null when no period matches.
        /// GetGoalFor and GetPIMDisplay dereference the result directly, so they need a valid
        /// periodno.
        /// </summary>
        public Game.Statistics.TeamPeriod GetGameTeamPeriodStat(int periodno)
        {
            var stat = GetGameTeamStat();
            var periodstat = stat.PeriodStat.SingleOrDefault(x => x.Period.Number == periodno);
            if (periodstat == null)
                return null;

            return periodstat;
        }

        /// <summary>
        /// One-argument form; ?. on the team stat and on PeriodStat returns null when either is
        /// missing instead of throwing.
        /// </summary>
        public Shots.Statistics.TeamPeriod GetShotsTeamPeriodStat(int periodno)
        {
            var stat = GetShotsTeamStat();
            return stat?.PeriodStat?.SingleOrDefault(x => x.Period.Number == periodno);
        }

        /// <summary>
        /// Shots-light one-argument form with the same null-propagating lookup.
        /// </summary>
        public ShotsLight.Statistics.TeamPeriod GetShotsLightTeamPeriodStat(int periodno)
        {
            var stat = GetShotsLightTeamStat();
            return stat?.PeriodStat?.SingleOrDefault(x => x.Period.Number == periodno);
        }

        /// <summary>
        /// Home or guest team of the game file, chosen by IsHome.
        /// </summary>
        public Game.Domain.Team Team => IsHome ? _Files.Game.Game.HomeTeam : _Files.Game.Game.GuestTeam;

        /// <summary>
        /// Goals for, from the game file; GetGoalFor gives the count for one period.
        /// </summary>
        public int GoalFor => GetGameTeamStat().GoalFor;
        public int GetGoalFor(int periodno) => GetGameTeamPeriodStat(periodno).GoalFor;

        /// <summary>
        /// Reads GoalAgainstEnded rather than a plain goals-against field.
        /// </summary>
        public int GoalAgainst => GetGameTeamStat().GoalAgainstEnded;

        /// <summary>
        /// Empty-net goals against from the game file.
        /// </summary>
        public int ENGAgainst => GetGameTeamStat().ENGAgainst;

        /// <summary>
        /// True when GoalAgainstEnded is 0; there is no status check, so it is true whenever the
        /// stored value is 0.
        /// </summary>
        public bool Shutout => GetGameTeamStat().GoalAgainstEnded == 0;

        /// <summary>
        /// Reached through the team stat's Team.Game.Helper.Time chain.
        /// </summary>
        public int GAADivider => GetGameTeamStat().Team.Game.Helper.Time.GAADivider;

        /// <summary>
        /// Sums ActualLength over all periods of the team's game; e.g. three periods of 1200 give
        /// 3600.
        /// </summary>
        public int SIP => Team.Game.Periods.Sum(x => x.ActualLength);

        /// <summary>
        /// The GoalsForAgainst indexer takes true for goals for and false for goals against; PP and
        /// SH map to the PP1 and SH1 situations.
        /// </summary>
        public int GoalForEQ => GetGameTeamStat().GoalsForAgainst[true, GameEnums.GameSituation.EQ];
        public int GoalForPP => GetGameTeamStat().GoalsForAgainst[true, GameEnums.GameSituation.PP1];
        public int GoalForSH => GetGameTeamStat().GoalsForAgainst[true, GameEnums.GameSituation.SH1];

        public int GoalAgainstEQ => GetGameTeamStat().GoalsForAgainst[false, GameEnums.GameSituation.EQ];
        public int GoalAgainstPP => GetGameTeamStat().GoalsForAgainst[false, GameEnums.GameSituation.PP1];
        public int GoalAgainstSH => GetGameTeamStat().GoalsForAgainst[false, GameEnums.GameSituation.SH1];

        /// <summary>
        /// Same indexer keyed by POICountEnum values for ENG, GWS and PS.
        /// </summary>
        public int GoalForENG => GetGameTeamStat().GoalsForAgainst[true, RENTELIO.Statistics.SingleGame.Game.Statistics.Goals.TeamGoalsForAgainst.POICountEnum.ENG];
        public int GoalForGWS => GetGameTeamStat().GoalsForAgainst[true, RENTELIO.Statistics.SingleGame.Game.Statistics.Goals.TeamGoalsForAgainst.POICountEnum.GWS];
        public int GoalForPS => GetGameTeamStat().GoalsForAgainst[true, RENTELIO.Statistics.SingleGame.Game.Statistics.Goals.TeamGoalsForAgainst.POICountEnum.PS];

        public int GoalAgainstENG => GetGameTeamStat().GoalsForAgainst[false, RENTELIO.Statistics.SingleGame.Game.Statistics.Goals.TeamGoalsForAgainst.POICountEnum.ENG];
        public int GoalAgainstGWS => GetGameTeamStat().GoalsForAgainst[false, RENTELIO.Statistics.SingleGame.Game.Statistics.Goals.TeamGoalsForAgainst.POICountEnum.GWS];
        public int GoalAgainstPS => GetGameTeamStat().GoalsForAgainst[false, RENTELIO.Statistics.SingleGame.Game.Statistics.Goals.TeamGoalsForAgainst.POICountEnum.PS];

        /// <summary>
        /// Goals by manpower count, For side, keyed by POICountEnum.
        /// </summary>
        public int GoalForFiveOnFive => GetGameTeamStat().GoalsForAgainst[true, RENTELIO.Statistics.SingleGame.Game.Statistics.Goals.TeamGoalsForAgainst.POICountEnum.FiveOnFive];
        public int GoalForFiveOnFour => GetGameTeamStat().GoalsForAgainst[true, RENTELIO.Statistics.SingleGame.Game.Statistics.Goals.TeamGoalsForAgainst.POICountEnum.FiveOnFour];
        public int GoalForFiveOnThree => GetGameTeamStat().GoalsForAgainst[true, RENTELIO.Statistics.SingleGame.Game.Statistics.Goals.TeamGoalsForAgainst.POICountEnum.FiveOnThree];

        public int GoalForFourOnFour => GetGameTeamStat().GoalsForAgainst[true, RENTELIO.Statistics.SingleGame.Game.Statistics.Goals.TeamGoalsForAgainst.POICountEnum.FourOnFour];
        public int GoalForFourOnThree => GetGameTeamStat().GoalsForAgainst[true, RENTELIO.Statistics.SingleGame.Game.Statistics.Goals.TeamGoalsForAgainst.POICountEnum.FourOnThree];

        public int GoalForThreeOnThree => GetGameTeamStat().GoalsForAgainst[true, RENTELIO.Statistics.SingleGame.Game.Statistics.Goals.TeamGoalsForAgainst.POICountEnum.ThreeOnThree];
        public int GoalForThreeOnFour => GetGameTeamStat().GoalsForAgainst[true, RENTELIO.Statistics.SingleGame.Game.Statistics.Goals.TeamGoalsForAgainst.POICountEnum.ThreeOnFour];
        public int GoalForThreeOnFive => GetGameTeamStat().GoalsForAgainst[true, RENTELIO.Statistics.SingleGame.Game.Statistics.Goals.TeamGoalsForAgainst.POICountEnum.ThreeOnFive];
        public int GoalForFourOnFive => GetGameTeamStat().GoalsForAgainst[true, RENTELIO.Statistics.SingleGame.Game.Statistics.Goals.TeamGoalsForAgainst.POICountEnum.FourOnFive];

        /// <summary>
        /// Against side of the manpower counts, same keys with false.
        /// </summary>
        public int GoalAgainstFiveOnFive => GetGameTeamStat().GoalsForAgainst[false, RENTELIO.Statistics.SingleGame.Game.Statistics.Goals.TeamGoalsForAgainst.POICountEnum.FiveOnFive];
        public int GoalAgainstFiveOnFour => GetGameTeamStat().GoalsForAgainst[false, RENTELIO.Statistics.SingleGame.Game.Statistics.Goals.TeamGoalsForAgainst.POICountEnum.FiveOnFour];
        public int GoalAgainstFiveOnThree => GetGameTeamStat().GoalsForAgainst[false, RENTELIO.Statistics.SingleGame.Game.Statistics.Goals.TeamGoalsForAgainst.POICountEnum.FiveOnThree];

        public int GoalAgainstFourOnFour => GetGameTeamStat().GoalsForAgainst[false, RENTELIO.Statistics.SingleGame.Game.Statistics.Goals.TeamGoalsForAgainst.POICountEnum.FourOnFour];
        public int GoalAgainstFourOnThree => GetGameTeamStat().GoalsForAgainst[false, RENTELIO.Statistics.SingleGame.Game.Statistics.Goals.TeamGoalsForAgainst.POICountEnum.FourOnThree];

        public int GoalAgainstThreeOnThree => GetGameTeamStat().GoalsForAgainst[false, RENTELIO.Statistics.SingleGame.Game.Statistics.Goals.TeamGoalsForAgainst.POICountEnum.ThreeOnThree];
        public int GoalAgainstThreeOnFour => GetGameTeamStat().GoalsForAgainst[false, RENTELIO.Statistics.SingleGame.Game.Statistics.Goals.TeamGoalsForAgainst.POICountEnum.ThreeOnFour];
        public int GoalAgainstThreeOnFive => GetGameTeamStat().GoalsForAgainst[false, RENTELIO.Statistics.SingleGame.Game.Statistics.Goals.TeamGoalsForAgainst.POICountEnum.ThreeOnFive];
        public int GoalAgainstFourOnFive => GetGameTeamStat().GoalsForAgainst[false, RENTELIO.Statistics.SingleGame.Game.Statistics.Goals.TeamGoalsForAgainst.POICountEnum.FourOnFive];

        /// <summary>
        /// Penalty shots for and against from the game file.
        /// </summary>
        public int PenaltyShotFor => GetGameTeamStat().PShotFor;

        public int PenaltyShotAgainst => GetGameTeamStat().PShotAgainst;

        /// <summary>
        /// PP percentage and PP time texts as formatted by the game file stat.
        /// </summary>
        public string PPPercentDisplay => GetGameTeamStat().PPPercentDisplay;
        public string TPPDisplay => GetGameTeamStat().TPPDisplay;

        public int PPGF => GetGameTeamStat().PPGF;
        public int SHGA => GetGameTeamStat().SHGA;

        /// <summary>
        /// PPOpp maps to PPOP and PPTime to TPP.
        /// </summary>
        public int PPOpp => GetGameTeamStat().PPOP;
        public int PPTime => GetGameTeamStat().TPP;

        /// <summary>
        /// SHOpp maps to PPDVG and SHTime to TSH.
        /// </summary>
        public int SHOpp => GetGameTeamStat().PPDVG;
        public int SHTime => GetGameTeamStat().TSH;
        public int SHGF => GetGameTeamStat().SHGF;
        public int PPGA => GetGameTeamStat().PPGA;
        /// <summary>
        /// Short-handed goals for minus against, e.g. 2 - 1 = 1; it can be negative.
        /// </summary>
        public int SHGNet => this.SHGF - this.SHGA;

        public string PIMDisplay => GetGameTeamStat().PIMDisplay;

        public int PMinor => GetGameTeamStat().PMinor;
        public int PMajor => GetGameTeamStat().PMajor;
        public int P10 => GetGameTeamStat().P10;
        public int PGM => GetGameTeamStat().PGM;
        public int PMatch => GetGameTeamStat().PMatch;
        /// <summary>
        /// Integer division of PIS by 60 drops the remainder: 150 gives 2 and 59 gives 0.
        /// </summary>
        public int PIM => GetGameTeamStat().PIS / 60;
        public int PIS => GetGameTeamStat().PIS;

        /// <summary>
        /// Per-period PIM text; throws when the period number has no game file entry, since the
        /// lookup result is used unchecked.
        /// </summary>
        public string GetPIMDisplay(int periodno)
        {
            var periodstat = GetGameTeamPeriodStat(periodno);
            return periodstat.PIMDisplay;
        }

        /// <summary>
        /// Reads the own shots file only; scFor chooses between the period's ScoringChanceFor and
        /// ScoringChanceAgainst objects of that same stat. Null when the file or the period is
        /// missing, with no status or client gating.
        /// </summary>
        public Shots.Statistics.ScoringChance GetTeamScoringChanceStat(int period, bool scFor)
        {
            var statShot = GetShotsTeamStat();
            if (statShot == null)
                return null;

            var periodstat = statShot.PeriodStat.SingleOrDefault(x => x.Period.Number == period);
            if (periodstat == null)
                return null;

            if (scFor)
                return periodstat.ScoringChanceFor;

            return periodstat.ScoringChanceAgainst;
        }

        /// <summary>
        /// Scoring chance texts come from the own shots file only and only while below Official;
        /// with no game file fallback they return a dash from Official on.
        /// </summary>
        public string SCGZoneADisplayFor
        {
            get
            {
                // The stat is fetched before the status check; on the dash path the value goes
                // unused, so the order does not change the result.
                var statShot = GetShotsTeamStat();
                if (_Files.Game.Game.Status <= GameEnums.GameStatus.NotStarted)
                    return DASH;

                if (statShot != null && useClientStats())
                    return statShot.ScoringChanceFor.GZoneA.ToString();

                return DASH;
            }
        }

        public string SCSPGZoneADisplayFor
        {
            get
            {
                var statShot = GetShotsTeamStat();
                if (_Files.Game.Game.Status <= GameEnums.GameStatus.NotStarted)
                    return DASH;

                if (statShot != null && useClientStats())
                    return statShot.ScoringChanceFor.SPGZoneA.ToString();

                return DASH;
            }
        }

        public string SCSOGZoneADisplayFor
        {
            get
            {
                var statShot = GetShotsTeamStat();
                if (_Files.Game.Game.Status <= GameEnums.GameStatus.NotStarted)
                    return DASH;

                if (statShot != null && useClientStats())
                    return statShot.ScoringChanceFor.SOGZoneA.ToString();

                return DASH;
            }
        }

        public string SCSBLZoneADisplayFor
        {
            get
            {
                var statShot = GetShotsTeamStat();
                if (_Files.Game.Game.Status <= GameEnums.GameStatus.NotStarted)
                    return DASH;

                if (statShot != null && useClientStats())
                    return statShot.ScoringChanceFor.SBLZoneA.ToString();

                return DASH;
            }
        }

        /// <summary>
        /// Adds the four zone-A counts, e.g. 3 + 1 + 2 + 5 = 11, while the int SCTotalZoneAFor
        /// instead reads the stored TotalZoneA.
        /// </summary>
        public string SCTotalZoneADisplayFor
        {
            get
            {
                var statShot = GetShotsTeamStat();
                if (_Files.Game.Game.Status <= GameEnums.GameStatus.NotStarted)
                    return DASH;

                if (statShot != null && useClientStats())
                    return (statShot.ScoringChanceFor.GZoneA + statShot.ScoringChanceFor.SOGZoneA + statShot.ScoringChanceFor.SBLZoneA + statShot.ScoringChanceFor.SPGZoneA).ToString();

                return DASH;
            }
        }

        /// <summary>
        /// The int forms have no status gate; ?. with ?? gives 0 when there is no own shots file.
        /// </summary>
        public int SCGZoneAFor
        {
            get
            {
                var statShot = GetShotsTeamStat();
                return statShot?.ScoringChanceFor.GZoneA ?? 0;
            }
        }

        public int SCSPGZoneAFor
        {
            get
            {
                var statShot = GetShotsTeamStat();
                return statShot?.ScoringChanceFor.SPGZoneA ?? 0;
            }
        }

        public int SCSOGZoneAFor
        {
            get
            {
                var statShot = GetShotsTeamStat();
                return statShot?.ScoringChanceFor.SOGZoneA ?? 0;
            }
        }

        public int SCSBLZoneAFor
        {
            get
            {
                var statShot = GetShotsTeamStat();
                return statShot?.ScoringChanceFor.SBLZoneA ?? 0;
            }
        }

        public int SCTotalZoneAFor
        {
            get
            {
                var statShot = GetShotsTeamStat();
                return statShot?.ScoringChanceFor.TotalZoneA ?? 0;
            }
        }

        /// <summary>
        /// Against forms read ScoringChanceAgainst from the other side's shots file, with the stat
        /// object again chosen by IsHome.
        /// </summary>
        public int SCGZoneAAgainst
        {
            get
            {
                var statShot = GetShotsTeamStat(true);
                return statShot?.ScoringChanceAgainst.GZoneA ?? 0;
            }
        }

        public int SCSPGZoneAAgainst
        {
            get
            {
                var statShot = GetShotsTeamStat(true);
                return statShot?.ScoringChanceAgainst.SPGZoneA ?? 0;
            }
        }

        public int SCSOGZoneAAgainst
        {
            get
            {
                var statShot = GetShotsTeamStat(true);
                return statShot?.ScoringChanceAgainst.SOGZoneA ?? 0;
            }
        }

        public int SCSBLZoneAAgainst
        {
            get
            {
                var statShot = GetShotsTeamStat(true);
                return statShot?.ScoringChanceAgainst.SBLZoneA ?? 0;
            }
        }

        public int SCTotalZoneAAgainst
        {
            get
            {
                var statShot = GetShotsTeamStat(true);
                return statShot?.ScoringChanceAgainst.TotalZoneA ?? 0;
            }
        }

        /// <summary>
        /// Giveaways: the shots file is used at any status, the shots-light file only below
        /// Official, and 0 otherwise, with no game file fallback.
        /// </summary>
        public int GWY
        {
            get
            {
                var statShot = GetShotsTeamStat();
                if (statShot != null)
                    return statShot.Giveaway;

                var statShotLight = GetShotsLightTeamStat();
                if (statShotLight != null && useClientStats())
                    return statShotLight.Giveaway;

                return 0;
            }
        }

        /// <summary>
        /// Takeaways with the same rules as GWY.
        /// </summary>
        public int TWY
        {
            get
            {
                var statShot = GetShotsTeamStat();
                if (statShot != null)
                    return statShot.Takeaway;

                var statShotLight = GetShotsLightTeamStat();
                if (statShotLight != null && useClientStats())
                    return statShotLight.Takeaway;

                return 0;
            }
        }

        /// <summary>
        /// Three-level chain: shots file, then shots-light, both only below Official, then the game
        /// file's ShotsOnGoal; from Official on the game file value is returned even when detailed
        /// files are loaded.
        /// </summary>
        public int SOG
        { 
            get
            {
                var statShot = GetShotsTeamStat();
                if (statShot != null && useClientStats())
                    return statShot.ShotsOnGoal;

                var statShotLight = GetShotsLightTeamStat();
                if (statShotLight != null && useClientStats())
                    return statShotLight.ShotsOnGoal;

                return GetGameTeamStat().ShotsOnGoal;
            }
        }

        /// <summary>
        /// Read from the game file only, at any status.
        /// </summary>
        public int SOGAgainst => GetGameTeamStat().ShotsOnGoalAgainst;

        /// <summary>
        /// Text form of SOG: dash before the start, then shots file and shots-light below Official,
        /// then the game file.
        /// </summary>
        public string SOGDisplay
        {
            get
            {
                var statShot = GetShotsTeamStat();
                if (_Files.Game.Game.Status <= GameEnums.GameStatus.NotStarted)
                    return DASH;

                if (statShot != null && useClientStats())
                    return statShot.SOGDisplay.ToString() ;

                var statShotLight = GetShotsLightTeamStat();
                if (statShotLight != null && useClientStats())
                    return statShotLight.SOGDisplay;

                var gameStat = GetGameTeamStat();
                return gameStat.SOGDisplay.ToString();
            }
        }

        /// <summary>
        /// Percentage text with the same source order as SOGDisplay.
        /// </summary>
        public string SOGPercentDisplay
        {
            get
            {
                var statShot = GetShotsTeamStat();
                if (_Files.Game.Game.Status <= GameEnums.GameStatus.NotStarted)
                    return DASH;

                if (statShot != null && useClientStats())
                    return statShot.SOGPercentDisplay;

                var statShotLight = GetShotsLightTeamStat();
                if (statShotLight != null && useClientStats())
                    return statShotLight.SOGPercentDisplay;

                var gameStat = GetGameTeamStat();
                return gameStat.SOGPercentDisplay;
            }
        }

        /// <summary>
        /// Per-situation values from ShotsStore, shots file first then shots-light, with no status
        /// gating and 0 when neither exists; the local FOLighttat holds the shots-light stat.
        /// </summary>
        public int SOGForEQ
        {
            get
            {
                var Stat = GetShotsTeamStat();
                if (Stat != null)
                    return Stat.ShotsStore.SOGForEQ;

                var FOLighttat = GetShotsLightTeamStat();
                if (FOLighttat != null)
                    return FOLighttat.ShotsStore.SOGForEQ;

                return 0;
            }
        }
        /// <summary>
        /// PP counterpart from the same ShotsStore chain.
        /// </summary>
        public int SOGForPP
        {
            get
            {
                var Stat = GetShotsTeamStat();
                if (Stat != null)
                    return Stat.ShotsStore.SOGForPP;

                var FOLighttat = GetShotsLightTeamStat();
                if (FOLighttat != null)
                    return FOLighttat.ShotsStore.SOGForPP;

                return 0;
            }
        }
        /// <summary>
        /// SH counterpart from the same ShotsStore chain.
        /// </summary>
        public int SOGForSH
        {
            get
            {
                var Stat = GetShotsTeamStat();
                if (Stat != null)
                    return Stat.ShotsStore.SOGForSH;

                var FOLighttat = GetShotsLightTeamStat();
                if (FOLighttat != null)
                    return FOLighttat.ShotsStore.SOGForSH;

                return 0;
            }
        }

        /// <summary>
        /// Against forms open the other side's shots and shots-light files but still read the stat
        /// object chosen by IsHome.
        /// </summary>
        public int SOGAgainstEQ
        {
            get
            {
                var Stat = GetShotsTeamStat(true);
                if (Stat != null)
                    return Stat.ShotsStore.SOGAgainstEQ;

                var FOLighttat = GetShotsLightTeamStat(true);
                if (FOLighttat != null)
                    return FOLighttat.ShotsStore.SOGAgainstEQ;

                return 0;
            }
        }
        public int SOGAgainstPP
        {
            get
            {
                var Stat = GetShotsTeamStat(true);
                if (Stat != null)
                    return Stat.ShotsStore.SOGAgainstPP;

                var FOLighttat = GetShotsLightTeamStat(true);
                if (FOLighttat != null)
                    return FOLighttat.ShotsStore.SOGAgainstPP;

                return 0;
            }
        }
        public int SOGAgainstSH
        {
            get
            {
                var Stat = GetShotsTeamStat(true);
                if (Stat != null)
                    return Stat.ShotsStore.SOGAgainstSH;

                var FOLighttat = GetShotsLightTeamStat(true);
                if (FOLighttat != null)
                    return FOLighttat.ShotsStore.SOGAgainstSH;

                return 0;
            }
        }

        /// <summary>
        /// No status gating: the shots file wins at any status, then shots-light, else 0.
        /// </summary>
        public int SPG
        { 
            get
            {
                var statShot = GetShotsTeamStat();
                if (statShot != null)
                    return statShot.SPG;

                var statShotLight = GetShotsLightTeamStat();
                if (statShotLight != null)
                    return statShotLight.SPG;

                return 0;
            }
        }

        /// <summary>
        /// Per-period text from the own shots file, then shots-light; a dash before the start or
        /// when neither has that period. The one-int call binds to the public
        /// GetShotsTeamPeriodStat overload.
        /// </summary>
        public string GetSPGDisplay(int periodno)
        {
            var gamePeriod = _Files.Game.Game.Periods.SingleOrDefault(x => x.Number == periodno);

            if (_Files.Game.Game.Status <= GameEnums.GameStatus.NotStarted)
                return DASH;

            var statShot = GetShotsTeamPeriodStat(periodno);
            if (statShot != null)
                return statShot.SPGDisplay.ToString();

            var statShotLight = GetShotsLightTeamPeriodStat(periodno);
            if (statShotLight != null)
                return statShotLight.SPGDisplay;

            return DASH;
        }

        /// <summary>
        /// Text form of SPG; dash before the start or without either file, and not gated by
        /// useClientStats.
        /// </summary>
        public string SPGDisplay
        {
            get
            {
                var statShot = GetShotsTeamStat();
                if (_Files.Game.Game.Status <= GameEnums.GameStatus.NotStarted)
                    return DASH;

                if (statShot != null)
                    return statShot.SPGDisplay.ToString();

                var statShotLight = GetShotsLightTeamStat();
                if (statShotLight != null)
                    return statShotLight.SPGDisplay;

                return DASH;
            }
        }

        /// <summary>
        /// Percentage text with the same source order as SPGDisplay.
        /// </summary>
        public string SPGPercentDisplay
        {
            get
            {
                var statShot = GetShotsTeamStat();
                if (_Files.Game.Game.Status <= GameEnums.GameStatus.NotStarted)
                    return DASH;

                if (statShot != null)
                    return statShot.SPGPercentDisplay;

                var statShotLight = GetShotsLightTeamStat();
                if (statShotLight != null)
                    return statShotLight.SPGPercentDisplay;

                return DASH;
            }
        }

        /// <summary>
        /// Per-situation values from ShotsStore, own shots file first then shots-light, 0 when
        /// neither exists.
        /// </summary>
        public int SPGForEQ
        {
            get
            {
                var Stat = GetShotsTeamStat();
                if (Stat != null)
                    return Stat.ShotsStore.SPGForEQ;

                var FOLighttat = GetShotsLightTeamStat();
                if (FOLighttat != null)
                    return FOLighttat.ShotsStore.SPGForEQ;

                return 0;
            }
        }

        public int SPGForPP
        {
            get
            {
                var Stat = GetShotsTeamStat();
                if (Stat != null)
                    return Stat.ShotsStore.SPGForPP;

                var FOLighttat = GetShotsLightTeamStat();
                if (FOLighttat != null)
                    return FOLighttat.ShotsStore.SPGForPP;

                return 0;
            }
        }

        public int SPGForSH
        {
            get
            {
                var Stat = GetShotsTeamStat();
                if (Stat != null)
                    return Stat.ShotsStore.SPGForSH;

                var FOLighttat = GetShotsLightTeamStat();
                if (FOLighttat != null)
                    return FOLighttat.ShotsStore.SPGForSH;

                return 0;
            }
        }

        /// <summary>
        /// Against forms read the other side's files, as for SOGAgainstEQ.
        /// </summary>
        public int SPGAgainstEQ
        {
            get
            {
                var Stat = GetShotsTeamStat(true);
                if (Stat != null)
                    return Stat.ShotsStore.SPGAgainstEQ;

                var FOLighttat = GetShotsLightTeamStat(true);
                if (FOLighttat != null)
                    return FOLighttat.ShotsStore.SPGAgainstEQ;

                return 0;
            }
        }
        public int SPGAgainstPP
        {
            get
            {
                var Stat = GetShotsTeamStat(true);
                if (Stat != null)
                    return Stat.ShotsStore.SPGAgainstPP;

                var FOLighttat = GetShotsLightTeamStat(true);
                if (FOLighttat != null)
                    return FOLighttat.ShotsStore.SPGAgainstPP;

                return 0;
            }
        }
        public int SPGAgainstSH
        {
            get
            {
                var Stat = GetShotsTeamStat(true);
                if (Stat != null)
                    return Stat.ShotsStore.SPGAgainstSH;

                var FOLighttat = GetShotsLightTeamStat(true);
                if (FOLighttat != null)
                    return FOLighttat.ShotsStore.SPGAgainstSH;

                return 0;
            }
        }

        /// <summary>
        /// Reads SPGA from the other side's shots file, then its shots-light file; 0 when neither
        /// exists.
        /// </summary>
        public int SPGA
        {
            get
            {
                var statShot = GetShotsTeamStat(true);
                if (statShot != null)
                    return statShot.SPGA;

                var statShotLight = GetShotsLightTeamStat(true);
                if (statShotLight != null)
                    return statShotLight.SPGA;

                return 0;
            }
        }

        /// <summary>
        /// Per-period form passing true to the private overloads, so the other side's files are
        /// searched for the period.
        /// </summary>
        public string GetSPGADisplay(int periodno)
        {
            var gamePeriod = _Files.Game.Game.Periods.SingleOrDefault(x => x.Number == periodno);

            if (_Files.Game.Game.Status <= GameEnums.GameStatus.NotStarted)
                return DASH;

            var statShot = GetShotsTeamPeriodStat(periodno, true);
            if (statShot != null)
                return statShot.SPGADisplay.ToString();

            var statShotLight = GetShotsLightTeamPeriodStat(periodno, true);
            if (statShotLight != null)
                return statShotLight.SPGADisplay;

            return DASH;
        }

        /// <summary>
        /// Text form of SPGA from the other side's files; dash before the start or without either
        /// file.
        /// </summary>
        public string SPGADisplay
        {
            get
            {
                var statShot = GetShotsTeamStat(true);
                if (_Files.Game.Game.Status <= GameEnums.GameStatus.NotStarted)
                    return DASH;

                if (statShot != null)
                    return statShot.SPGADisplay.ToString();

                var statShotLight = GetShotsLightTeamStat(true);
                if (statShotLight != null)
                    return statShotLight.SPGADisplay;

                return DASH;
            }
        }

        /// <summary>
        /// Percentage text with the same files as SPGADisplay.
        /// </summary>
        public string SPGAPercentDisplay
        {
            get
            {
                var statShot = GetShotsTeamStat(true);
                if (_Files.Game.Game.Status <= GameEnums.GameStatus.NotStarted)
                    return DASH;

                if (statShot != null)
                    return statShot.SPGAPercentDisplay;

                var statShotLight = GetShotsLightTeamStat(true);
                if (statShotLight != null)
                    return statShotLight.SPGAPercentDisplay;

                return DASH;
            }
        }

        /// <summary>
        /// Per-situation values from ShotsStore, own shots file first then shots-light, 0 when
        /// neither exists.
        /// </summary>
        public int SBLForEQ
        {
            get
            {
                var Stat = GetShotsTeamStat();
                if (Stat != null)
                    return Stat.ShotsStore.SBLForEQ;

                var FOLighttat = GetShotsLightTeamStat();
                if (FOLighttat != null)
                    return FOLighttat.ShotsStore.SBLForEQ;

                return 0;
            }
        }
        public int SBLForPP
        {
            get
            {
                var Stat = GetShotsTeamStat();
                if (Stat != null)
                    return Stat.ShotsStore.SBLForPP;

                var FOLighttat = GetShotsLightTeamStat();
                if (FOLighttat != null)
                    return FOLighttat.ShotsStore.SBLForPP;

                return 0;
            }
        }
        public int SBLForSH
        {
            get
            {
                var Stat = GetShotsTeamStat();
                if (Stat != null)
                    return Stat.ShotsStore.SBLForSH;

                var FOLighttat = GetShotsLightTeamStat();
                if (FOLighttat != null)
                    return FOLighttat.ShotsStore.SBLForSH;

                return 0;
            }
        }

        /// <summary>
        /// Against forms open the other side's files, same fallback order.
        /// </summary>
        public int SBLAgainstEQ
        {
            get
            {
                var Stat = GetShotsTeamStat(true);
                if (Stat != null)
                    return Stat.ShotsStore.SBLAgainstEQ;

                var FOLighttat = GetShotsLightTeamStat(true);
                if (FOLighttat != null)
                    return FOLighttat.ShotsStore.SBLAgainstEQ;

                return 0;
            }
        }
        public int SBLAgainstPP
        {
            get
            {
                var Stat = GetShotsTeamStat(true);
                if (Stat != null)
                    return Stat.ShotsStore.SBLAgainstPP;

                var FOLighttat = GetShotsLightTeamStat(true);
                if (FOLighttat != null)
                    return FOLighttat.ShotsStore.SBLAgainstPP;

                return 0;
            }
        }
        public int SBLAgainstSH
        {
            get
            {
                var Stat = GetShotsTeamStat(true);
                if (Stat != null)
                    return Stat.ShotsStore.SBLAgainstSH;

                var FOLighttat = GetShotsLightTeamStat(true);
                if (FOLighttat != null)
                    return FOLighttat.ShotsStore.SBLAgainstSH;

                return 0;
            }
        }

        /// <summary>
        /// Own shots file then shots-light at any status, else 0.
        /// </summary>
        public int SBL
        {
            get
            {
                var statShot = GetShotsTeamStat();
                if (statShot != null)
                    return statShot.SBL;

                var statShotLight = GetShotsLightTeamStat();
                if (statShotLight != null)
                    return statShotLight.SBL;

                return 0;
            }
        }

        /// <summary>
        /// Per-period text from the own files; dash before the start or when neither has that
        /// period.
        /// </summary>
        public string GetSBLDisplay(int periodno)
        {
            var gamePeriod = _Files.Game.Game.Periods.SingleOrDefault(x => x.Number == periodno);

            if (_Files.Game.Game.Status <= GameEnums.GameStatus.NotStarted)
                return DASH;

            var statShot = GetShotsTeamPeriodStat(periodno);
            if (statShot != null)
                return statShot.SBLDisplay.ToString();

            var statShotLight = GetShotsLightTeamPeriodStat(periodno);
            if (statShotLight != null)
                return statShotLight.SBLDisplay;

            return DASH;
        }

        /// <summary>
        /// Text form of SBL with the same rules as SPGDisplay.
        /// </summary>
        public string SBLDisplay
        {
            get
            {
                var statShot = GetShotsTeamStat();
                if (_Files.Game.Game.Status <= GameEnums.GameStatus.NotStarted)
                    return DASH;

                if (statShot != null)
                    return statShot.SBLDisplay.ToString();

                var statShotLight = GetShotsLightTeamStat();
                if (statShotLight != null)
                    return statShotLight.SBLDisplay;

                return DASH;
            }
        }

        /// <summary>
        /// Percentage text from the same files as SBLDisplay.
        /// </summary>
        public string SBLPercentDisplay
        {
            get
            {
                var statShot = GetShotsTeamStat();
                if (_Files.Game.Game.Status <= GameEnums.GameStatus.NotStarted)
                    return DASH;

                if (statShot != null)
                    return statShot.SBLPercentDisplay;

                var statShotLight = GetShotsLightTeamStat();
                if (statShotLight != null)
                    return statShotLight.SBLPercentDisplay;

                return DASH;
            }
        }

        /// <summary>
        /// Reads SBLA from this team's own shots file, then shots-light; 0 when neither exists.
        /// </summary>
        public int SBLA
        {
            get
            {
                var statShot = GetShotsTeamStat();
                if (statShot != null)
                    return statShot.SBLA;

                var statShotLight = GetShotsLightTeamStat();
                if (statShotLight != null)
                    return statShotLight.SBLA;

                return 0;

            }
        }

        /// <summary>
        /// Per-period text from the own files through the public one-argument overloads.
        /// </summary>
        public string GetSBLADisplay(int periodno)
        {
            var gamePeriod = _Files.Game.Game.Periods.SingleOrDefault(x => x.Number == periodno);

            if (_Files.Game.Game.Status <= GameEnums.GameStatus.NotStarted)
                return DASH;

            var statShot = GetShotsTeamPeriodStat(periodno);
            if (statShot != null)
                return statShot.SBLADisplay.ToString();

            var statShotLight = GetShotsLightTeamPeriodStat(periodno);
            if (statShotLight != null)
                return statShotLight.SBLADisplay;

            return DASH;
        }

        /// <summary>
        /// Text form of SBLA from the own files; dash before the start or without either file.
        /// </summary>
        public string SBLADisplay
        {
            get
            {
                var statShot = GetShotsTeamStat();
                if (_Files.Game.Game.Status <= GameEnums.GameStatus.NotStarted)
                    return DASH;

                if (statShot != null)
                    return statShot.SBLADisplay.ToString();

                var statShotLight = GetShotsLightTeamStat();
                if (statShotLight != null)
                    return statShotLight.SBLADisplay;

                return DASH;
            }
        }

        /// <summary>
        /// Percentage text from the same files as SBLADisplay.
        /// </summary>
        public string SBLAPercentDisplay
        {
            get
            {
                var statShot = GetShotsTeamStat();
                if (_Files.Game.Game.Status <= GameEnums.GameStatus.NotStarted)
                    return DASH;

                if (statShot != null)
                    return statShot.SBLAPercentDisplay;

                var statShotLight = GetShotsLightTeamStat();
                if (statShotLight != null)
                    return statShotLight.SBLAPercentDisplay;

                return DASH;
            }
        }

        /// <summary>
        /// Saves come from the other side's shots file, then its shots-light file, both only below
        /// Official; otherwise the game file's own SavesDisplay is used.
        /// </summary>
        public string SavesDisplay
        {
            get
            {
                var statShot = GetShotsTeamStat(true);
                if (_Files.Game.Game.Status <= GameEnums.GameStatus.NotStarted)
                    return DASH;

                if (statShot != null && useClientStats())
                    return statShot.SavesDisplay.ToString();

                var statShotLight = GetShotsLightTeamStat(true);
                if (statShotLight != null && useClientStats())
                    return statShotLight.SavesDisplay;

                var gameStat = GetGameTeamStat();
                return gameStat.SavesDisplay.ToString();
            }
        }

        /// <summary>
        /// Percentage text with the same source order as SavesDisplay.
        /// </summary>
        public string SavesPercentDisplay
        {
            get
            {
                var statShot = GetShotsTeamStat(true);
                if (_Files.Game.Game.Status <= GameEnums.GameStatus.NotStarted)
                    return DASH;

                if (statShot != null && useClientStats())
                    return statShot.SavesPercentDisplay.ToString();

                var statShotLight = GetShotsLightTeamStat(true);
                if (statShotLight != null && useClientStats())
                    return statShotLight.SavesPercentDisplay;

                var gameStat = GetGameTeamStat();
                return gameStat.SavesPercentDisplay.ToString();
            }
        }

        /// <summary>
        /// Per-period SOG text: detailed files first while below Official, then the game file, but
        /// only for a period that has ended; otherwise a dash.
        /// </summary>
        public string GetSOGDisplay(int periodno)
        {
            var gamePeriod = _Files.Game.Game.Periods.SingleOrDefault(x => x.Number == periodno);
            var statShot = GetShotsTeamPeriodStat(periodno);

            if (_Files.Game.Game.Status <= GameEnums.GameStatus.NotStarted)
                return DASH;

            if (statShot != null && useClientStats())
                return statShot.SOGDisplay.ToString();

            var statShotLight = GetShotsLightTeamPeriodStat(periodno);
            if (statShotLight != null && useClientStats())
                return statShotLight.SOGDisplay;

            // gamePeriod comes from SingleOrDefault over the game's periods and is dereferenced
            // here, so periodno must match one of them when this line is reached.
            if (!gamePeriod.IsEnded)
                return DASH;

            var gameStat = GetGameTeamPeriodStat(periodno);
            return gameStat.SOGDisplay.ToString();
        }

        /// <summary>
        /// Per-period saves, with the other side's files for the client path and the same
        /// ended-period rule for the game file fallback.
        /// </summary>
        public string GetSavesDisplay(int periodno)
        {
            var gamePeriod = _Files.Game.Game.Periods.SingleOrDefault(x => x.Number == periodno);
            var statShot = GetShotsTeamPeriodStat(periodno, true);

            if (_Files.Game.Game.Status <= GameEnums.GameStatus.NotStarted)
                return DASH;

            if (statShot != null && useClientStats())
                return statShot.SavesDisplay.ToString();

            var statShotLight = GetShotsLightTeamPeriodStat(periodno, true);
            if (statShotLight != null && useClientStats())
                return statShotLight.SavesDisplay;

            if (!gamePeriod.IsEnded)
                return DASH;

            var gameStat = GetGameTeamPeriodStat(periodno);
            return gameStat.SavesDisplay.ToString();
        }

        /// <summary>
        /// Applies a caller-supplied selector to the own shots file's period stat, e.g. func = p
        /// =&gt; p.ScoringChanceFor.GZoneA. Only below Official and only when both ScoringChanceFor
        /// and ScoringChanceAgainst exist; otherwise a dash.
        /// </summary>
        public string GetSCTypeByPeriod(Func<Shots.Statistics.TeamPeriod, int> func, int periodno)
        {
            // The lookup result is discarded; SingleOrDefault still throws here if two periods
            // share the number.
            _Files.Game.Game.Periods.SingleOrDefault(x => x.Number == periodno);
            var statShot = GetShotsTeamPeriodStat(periodno);

            if (_Files.Game.Game.Status <= GameEnums.GameStatus.NotStarted)
                return DASH;

            if (statShot != null && useClientStats())
                if (statShot.ScoringChanceFor != null && statShot.ScoringChanceAgainst != null)
                    return func(statShot).ToString();

            return DASH;
        }

        /// <summary>
        /// Own CorsiFor minus the opponent file's CorsiFor, e.g. 30 - 25 = 5. Both shots files must
        /// exist, else both shots-light files are used; one of each is never combined, and the
        /// result is 0 otherwise or before the start.
        /// </summary>
        public int Corsi
        {
            get
            {
                var shot_home = GetShotsTeamStat();
                var shot_guest = GetShotsTeamStat(true);

                if (_Files.Game.Game.Status <= GameEnums.GameStatus.NotStarted)
                    return 0;

                if (shot_home != null && shot_guest != null)
                    return shot_home.ShotsStore.CorsiFor - shot_guest.ShotsStore.CorsiFor;

                var shotslight_home = GetShotsLightTeamStat();
                var shotslight_guest = GetShotsLightTeamStat(true);

                if (shotslight_home != null && shotslight_guest != null)
                    return shotslight_home.ShotsStore.CorsiFor - shotslight_guest.ShotsStore.CorsiFor;

                return 0;
            }
        }

        /// <summary>
        /// Per-period differential with the same pairing rule, as text; a dash when no complete
        /// pair has that period.
        /// </summary>
        public string GetCorsiDisplay(int periodno)
        {
            var gamePeriod = _Files.Game.Game.Periods.SingleOrDefault(x => x.Number == periodno);

            if (_Files.Game.Game.Status <= GameEnums.GameStatus.NotStarted)
                return DASH;

            var shot_home = GetShotsTeamPeriodStat(periodno);
            var shot_guest = GetShotsTeamPeriodStat(periodno, true);

            if (shot_home != null && shot_guest != null)
            {
                return (shot_home.ShotsStore.CorsiFor - shot_guest.ShotsStore.CorsiFor).ToString();
            }

            var shotslight_home = GetShotsLightTeamPeriodStat(periodno);
            var shotslight_guest = GetShotsLightTeamPeriodStat(periodno, true);

            if (shotslight_home != null && shotslight_guest != null)
            {
                return (shotslight_home.ShotsStore.CorsiFor - shotslight_guest.ShotsStore.CorsiFor).ToString();
            }

            return DASH;
        }

        /// <summary>
        /// Checks the same file pairs as Corsi only to choose between a number and a dash; the
        /// number itself is recomputed by Corsi.
        /// </summary>
        public string CorsiDisplay
        {
            get
            {
                var shot_home = GetShotsTeamStat();
                var shot_guest = GetShotsTeamStat(true);

                if (_Files.Game.Game.Status <= GameEnums.GameStatus.NotStarted)
                    return DASH;

                if (shot_home != null && shot_guest != null)
                    return this.Corsi.ToString();

                var shotslight_home = GetShotsLightTeamStat(); 
                var shotslight_guest = GetShotsLightTeamStat(true);

                if (shotslight_home != null && shotslight_guest != null)
                    return this.Corsi.ToString();

                return DASH;
            }
        }

        /// <summary>
        /// Own CorsiFor from the shots file, else shots-light, else 0, at any status.
        /// </summary>
        public int CorsiFor
        {
            get
            {
                var shot_home = GetShotsTeamStat();
                if (shot_home != null)
                    return shot_home.ShotsStore.CorsiFor;

                var shotslight_home = GetShotsLightTeamStat();
                if (shotslight_home != null)
                    return shotslight_home.ShotsStore.CorsiFor;

                return 0;
            }
        }

        /// <summary>
        /// Per-period CorsiFor text from the own files; dash before the start or without the
        /// period.
        /// </summary>
        public string GetCorsiForDisplay(int periodno)
        {
            var gamePeriod = _Files.Game.Game.Periods.SingleOrDefault(x => x.Number == periodno);

            if (_Files.Game.Game.Status <= GameEnums.GameStatus.NotStarted)
                return DASH;

            var shot_home = GetShotsTeamPeriodStat(periodno);
            if (shot_home != null)
                return shot_home.ShotsStore.CorsiFor.ToString();

            var shotslight_home = GetShotsLightTeamPeriodStat(periodno);
            if (shotslight_home != null)
                return shotslight_home.ShotsStore.CorsiFor.ToString();

            return DASH;
        }

        /// <summary>
        /// Text form of CorsiFor; dash before the start or without either file.
        /// </summary>
        public string CorsiForDisplay
        {
            get
            {
                var shot_home = GetShotsTeamStat();

                if (_Files.Game.Game.Status <= GameEnums.GameStatus.NotStarted)
                    return DASH;

                if (shot_home != null)
                    return shot_home.ShotsStore.CorsiFor.ToString();

                var shotslight_home = GetShotsLightTeamStat();
                if (shotslight_home != null)
                    return shotslight_home.ShotsStore.CorsiFor.ToString();

                return DASH;
            }
        }

        /// <summary>
        /// Share of attempts: own CorsiFor / (own + opponent CorsiFor) * 100, e.g. 30 / (30 + 25) *
        /// 100 ≈ 54.55. A sum of 0 or less returns 0 so no division by zero happens.
        /// </summary>
        public double CorsiForPercent
        {
            get
            {
                var shot_home = GetShotsTeamStat();
                var shot_guest = GetShotsTeamStat(true);

                if (_Files.Game.Game.Status <= GameEnums.GameStatus.NotStarted)
                    return 0;

                if (shot_home != null && shot_guest != null)
                {
                    if (shot_home.ShotsStore.CorsiFor + shot_guest.ShotsStore.CorsiFor <= 0)
                        return 0;
                    // Casting to double before dividing keeps 30 / 55 from truncating to 0 as
                    // integer division would.
                    return (double)shot_home.ShotsStore.CorsiFor / 
                        (double)(shot_home.ShotsStore.CorsiFor + shot_guest.ShotsStore.CorsiFor) * (double)100;
                }

                var shotslight_home = GetShotsLightTeamStat();
                var shotslight_guest = GetShotsLightTeamStat(true);

                if (shotslight_home != null && shotslight_guest != null)
                {
                    if (shotslight_home.ShotsStore.CorsiFor + shotslight_guest.ShotsStore.CorsiFor <= 0)
                        return 0;
                    return (double)shotslight_home.ShotsStore.CorsiFor / 
                        (double)(shotslight_home.ShotsStore.CorsiFor + shotslight_guest.ShotsStore.CorsiFor) * (double)100;
                }

                return 0;
            }
        }

        /// <summary>
        /// Same pair checks as CorsiForPercent to decide between the formatted percentage and a
        /// dash.
        /// </summary>
        public string CorsiForPercentDisplay
        {
            get
            {
                var shot_home = GetShotsTeamStat();
                var shot_guest = GetShotsTeamStat(true);

                if (_Files.Game.Game.Status <= GameEnums.GameStatus.NotStarted)
                    return DASH;

                if (shot_home != null && shot_guest != null)
                {
                    return this.CorsiForPercent.ToPercentDisplay(true);
                }

                var shotslight_home = GetShotsLightTeamStat();
                var shotslight_guest = GetShotsLightTeamStat(true);

                if (shotslight_home != null && shotslight_guest != null)
                {
                    return this.CorsiForPercent.ToPercentDisplay(true);
                }

                return DASH;
            }
        }

        /// <summary>
        /// Reads CorsiAgainst from the other side's shots file, then its shots-light file; 0 when
        /// neither exists.
        /// </summary>
        public int CorsiAgainst
        {
            get
            {
                var shot_guest = GetShotsTeamStat(true);
                if (shot_guest != null)
                    return shot_guest.ShotsStore.CorsiAgainst;

                var shotslight_guest = GetShotsLightTeamStat(true);
                if (shotslight_guest != null)
                    return shotslight_guest.ShotsStore.CorsiAgainst;

                return 0;
            }
        }

        /// <summary>
        /// Per-period CorsiAgainst text from the other side's files.
        /// </summary>
        public string GetCorsiAgainstDisplay(int periodno)
        {
            var gamePeriod = _Files.Game.Game.Periods.SingleOrDefault(x => x.Number == periodno);

            if (_Files.Game.Game.Status <= GameEnums.GameStatus.NotStarted)
                return DASH;

            var shot_guest = GetShotsTeamPeriodStat(periodno, true);
            if (shot_guest != null)
                return shot_guest.ShotsStore.CorsiAgainst.ToString();

            var shotslight_guest = GetShotsLightTeamPeriodStat(periodno, true);
            if (shotslight_guest != null)
                return shotslight_guest.ShotsStore.CorsiAgainst.ToString();

            return DASH;
        }

        /// <summary>
        /// Text form of CorsiAgainst; dash before the start or without either file.
        /// </summary>
        public string CorsiAgainstDisplay
        {
            get
            {
                var shot_guest = GetShotsTeamStat(true);

                if (_Files.Game.Game.Status <= GameEnums.GameStatus.NotStarted)
                    return DASH;

                if (shot_guest != null)
                    return shot_guest.ShotsStore.CorsiAgainst.ToString();

                var shotslight_guest = GetShotsLightTeamStat(true);
                if (shotslight_guest != null)
                    return shotslight_guest.ShotsStore.CorsiAgainst.ToString();

                return DASH;
            }
        }

        /// <summary>
        /// The opponent file's CorsiAgainst divided by own CorsiFor plus that CorsiAgainst, times
        /// 100, e.g. 25 / (30 + 25) * 100 ≈ 45.45. Returns 0 when the denominator is 0 or less,
        /// before the start, or without a complete file pair.
        /// </summary>
        public double CorsiAgainstPercent
        {
            get
            {
                var shot_home = GetShotsTeamStat();
                var shot_guest = GetShotsTeamStat(true);

                if (_Files.Game.Game.Status <= GameEnums.GameStatus.NotStarted)
                    return 0;

                if (shot_home != null && shot_guest != null)
                {
                    if (shot_home.ShotsStore.CorsiFor + shot_guest.ShotsStore.CorsiAgainst <= 0)
                        return 0;
                    return (double)shot_guest.ShotsStore.CorsiAgainst / 
                        (double)(shot_home.ShotsStore.CorsiFor + shot_guest.ShotsStore.CorsiAgainst) * (double)100;
                }

                var shotslight_home = GetShotsLightTeamStat();
                var shotslight_guest = GetShotsLightTeamStat(true);

                if (shotslight_home != null && shotslight_guest != null)
                {
                    if (shotslight_home.ShotsStore.CorsiFor + shotslight_guest.ShotsStore.CorsiAgainst <= 0)
                        return 0;
                    return (double)shotslight_guest.ShotsStore.CorsiAgainst / 
                        (double)(shotslight_home.ShotsStore.CorsiFor + shotslight_guest.ShotsStore.CorsiAgainst) * (double)100;
                }

                return 0;
            }
        }

        /// <summary>
        /// Same pair checks as CorsiAgainstPercent to choose between the formatted value and a
        /// dash.
        /// </summary>
        public string CorsiAgainstPercentDisplay
        {
            get
            {
                var shot_home = GetShotsTeamStat();
                var shot_guest = GetShotsTeamStat(true);

                if (_Files.Game.Game.Status <= GameEnums.GameStatus.NotStarted)
                    return DASH;

                if (shot_home != null && shot_guest != null)
                {
                    return this.CorsiAgainstPercent.ToPercentDisplay(true);
                }

                var shotslight_home = GetShotsLightTeamStat();
                var shotslight_guest = GetShotsLightTeamStat(true);

                if (shotslight_home != null && shotslight_guest != null)
                {
                    return this.CorsiAgainstPercent.ToPercentDisplay(true);
                }

                return DASH;
            }
        }

        /// <summary>
        /// Own FenwickFor from the shots file, else shots-light, else 0.
        /// </summary>
        public int FenwickFor
        {
            get
            {
                var shot_home = GetShotsTeamStat();
                if (shot_home != null)
                    return shot_home.ShotsStore.FenwickFor;

                var shotslight_home = GetShotsLightTeamStat();
                if (shotslight_home != null)
                    return shotslight_home.ShotsStore.FenwickFor;

                return 0;
            }
        }

        /// <summary>
        /// Per-period FenwickFor text from the own files.
        /// </summary>
        public string GetFenwickForDisplay(int periodno)
        {
            var gamePeriod = _Files.Game.Game.Periods.SingleOrDefault(x => x.Number == periodno);

            if (_Files.Game.Game.Status <= GameEnums.GameStatus.NotStarted)
                return DASH;

            var shot_home = GetShotsTeamPeriodStat(periodno);
            if (shot_home != null)
                return shot_home.ShotsStore.FenwickFor.ToString();

            var shotslight_home = GetShotsLightTeamPeriodStat(periodno);
            if (shotslight_home != null)
                return shotslight_home.ShotsStore.FenwickFor.ToString();

            return DASH;
        }

        /// <summary>
        /// Text form of FenwickFor; dash before the start or without either file.
        /// </summary>
        public string FenwickForDisplay
        {
            get
            {
                var shot_home = GetShotsTeamStat();

                if (_Files.Game.Game.Status <= GameEnums.GameStatus.NotStarted)
                    return DASH;

                if (shot_home != null)
                    return shot_home.ShotsStore.FenwickFor.ToString();

                var shotslight_home = GetShotsLightTeamStat();
                if (shotslight_home != null)
                    return shotslight_home.ShotsStore.FenwickFor.ToString();

                return DASH;
            }
        }

        /// <summary>
        /// Own FenwickFor / (own + opponent FenwickFor) * 100, e.g. 20 / (20 + 16) * 100 ≈ 55.56; 0
        /// when the sum is 0 or less, before the start, or without a complete pair.
        /// </summary>
        public double FenwickForPercent
        {
            get
            {
                var shot_home = GetShotsTeamStat();
                var shot_guest = GetShotsTeamStat(true);

                if (_Files.Game.Game.Status <= GameEnums.GameStatus.NotStarted)
                    return 0;

                if (shot_home != null && shot_guest != null)
                {
                    if (shot_home.ShotsStore.FenwickFor + shot_guest.ShotsStore.FenwickFor <= 0)
                        return 0;
                    return (double)shot_home.ShotsStore.FenwickFor /
                        (double)(shot_home.ShotsStore.FenwickFor + shot_guest.ShotsStore.FenwickFor) * (double)100;
                }

                var shotslight_home = GetShotsLightTeamStat();
                var shotslight_guest = GetShotsLightTeamStat(true);

                if (shotslight_home != null && shotslight_guest != null)
                {
                    if (shotslight_home.ShotsStore.FenwickFor + shotslight_guest.ShotsStore.FenwickFor <= 0)
                        return 0;
                    return (double)shotslight_home.ShotsStore.FenwickFor /
                        (double)(shotslight_home.ShotsStore.FenwickFor + shotslight_guest.ShotsStore.FenwickFor) * (double)100;
                }

                return 0;
            }
        }

        /// <summary>
        /// Formatted FenwickForPercent or a dash, using the same pair checks.
        /// </summary>
        public string FenwickForPercentDisplay
        {
            get
            {
                var shot_home = GetShotsTeamStat();
                var shot_guest = GetShotsTeamStat(true);

                if (_Files.Game.Game.Status <= GameEnums.GameStatus.NotStarted)
                    return DASH;

                if (shot_home != null && shot_guest != null)
                {
                    return this.FenwickForPercent.ToPercentDisplay(true);
                }

                var shotslight_home = GetShotsLightTeamStat();
                var shotslight_guest = GetShotsLightTeamStat(true);

                if (shotslight_home != null && shotslight_guest != null)
                {
                    return this.FenwickForPercent.ToPercentDisplay(true);
                }

                return DASH;
            }
        }

        /// <summary>
        /// Reads FenwickAgainst from the other side's shots file, then shots-light; 0 when neither
        /// exists.
        /// </summary>
        public int FenwickAgainst
        {
            get
            {
                var shot_guest = GetShotsTeamStat(true);
                if (shot_guest != null)
                    return shot_guest.ShotsStore.FenwickAgainst;

                var shotslight_guest = GetShotsLightTeamStat(true);
                if (shotslight_guest != null)
                    return shotslight_guest.ShotsStore.FenwickAgainst;

                return 0;
            }
        }

        /// <summary>
        /// Per-period FenwickAgainst text from the other side's files.
        /// </summary>
        public string GetFenwickAgainstDisplay(int periodno)
        {
            var gamePeriod = _Files.Game.Game.Periods.SingleOrDefault(x => x.Number == periodno);

            if (_Files.Game.Game.Status <= GameEnums.GameStatus.NotStarted)
                return DASH;

            var shot_guest = GetShotsTeamPeriodStat(periodno, true);
            if (shot_guest != null)
                return shot_guest.ShotsStore.FenwickAgainst.ToString();

            var shotslight_guest = GetShotsLightTeamPeriodStat(periodno, true);
            if (shotslight_guest != null)
                return shotslight_guest.ShotsStore.FenwickAgainst.ToString();

            return DASH;
        }

        /// <summary>
        /// Text form of FenwickAgainst; dash before the start or without either file.
        /// </summary>
        public string FenwickAgainstDisplay
        {
            get
            {
                var shot_guest = GetShotsTeamStat(true);

                if (_Files.Game.Game.Status <= GameEnums.GameStatus.NotStarted)
                    return DASH;

                if (shot_guest != null)
                    return shot_guest.ShotsStore.FenwickAgainst.ToString();

                var shotslight_guest = GetShotsLightTeamStat(true);
                if (shotslight_guest != null)
                    return shotslight_guest.ShotsStore.FenwickAgainst.ToString();

                return DASH;
            }
        }

        /// <summary>
        /// Opponent FenwickAgainst / (own FenwickFor + that FenwickAgainst) * 100, e.g. 16 / (20 +
        /// 16) * 100 ≈ 44.44, with the same zero and pair guards as CorsiAgainstPercent.
        /// </summary>
        public double FenwickAgainstPercent
        {
            get
            {
                var shot_home = GetShotsTeamStat();
                var shot_guest = GetShotsTeamStat(true);

                if (_Files.Game.Game.Status <= GameEnums.GameStatus.NotStarted)
                    return 0;

                if (shot_home != null && shot_guest != null)
                {
                    if (shot_home.ShotsStore.FenwickFor + shot_guest.ShotsStore.FenwickAgainst <= 0)
                        return 0;
                    return (double)shot_guest.ShotsStore.FenwickAgainst /
                        (double)(shot_home.ShotsStore.FenwickFor + shot_guest.ShotsStore.FenwickAgainst) * (double)100;
                }

                var shotslight_home = GetShotsLightTeamStat();
                var shotslight_guest = GetShotsLightTeamStat(true);

                if (shotslight_home != null && shotslight_guest != null)
                {
                    if (shotslight_home.ShotsStore.FenwickFor + shotslight_guest.ShotsStore.FenwickAgainst <= 0)
                        return 0;
                    return (double)shotslight_guest.ShotsStore.FenwickAgainst /
                        (double)(shotslight_home.ShotsStore.FenwickFor + shotslight_guest.ShotsStore.FenwickAgainst) * (double)100;
                }

                return 0;
            }
        }

        /// <summary>
        /// Formatted FenwickAgainstPercent or a dash, using the same pair checks.
        /// </summary>
        public string FenwickAgainstPercentDisplay
        {
            get
            {
                var shot_home = GetShotsTeamStat();
                var shot_guest = GetShotsTeamStat(true);

                if (_Files.Game.Game.Status <= GameEnums.GameStatus.NotStarted)
                    return DASH;

                if (shot_home != null && shot_guest != null)
                {
                    return this.FenwickAgainstPercent.ToPercentDisplay(true);
                }

                var shotslight_home = GetShotsLightTeamStat();
                var shotslight_guest = GetShotsLightTeamStat(true);

                if (shotslight_home != null && shotslight_guest != null)
                {
                    return this.FenwickAgainstPercent.ToPercentDisplay(true);
                }

                return DASH;
            }
        }

        /// <summary>
        /// Returns the game file's player list after writing data from the other files into each
        /// entry, so the listed objects are changed in place on every read. For each player, shot
        /// data comes from the shots file or, if it has no entry, from shots-light; faceoffs from
        /// the faceoff file or FOLight; time on ice from the ToI file.
        /// </summary>
        public List<Game.Statistics.Player> PlayerStats
        {
            get
            {
                var gameStat = GetGameTeamStat();
                var playerstats = gameStat.PlayerStat;
                // Evaluated once so every player in this pass uses the same mode.
                var clientStat = useClientStats();

                foreach (var ps in playerstats)
                {
                    // Clears the unofficial values first, so a player lacking detailed data does
                    // not keep numbers written by an earlier read.
                    ps.SetSOGUnofficial(null);
                    ps.SetFOWonUnofficial(null);
                    ps.SetFOLostUnofficial(null);
                    ps.SetGWY(null);
                    ps.SetTWY(null);

                    var playerShotStat = GetPlayerShotStat(ps.Player.Id);
                    if (playerShotStat != null)
                    {
                        // Below Official only unofficial totals are set and the game period stats
                        // are left alone; from Official on the shot file's per-period values are
                        // copied into the game file's period entries instead.
                        if (clientStat)
                        {
                            ps.SetSOGUnofficial(playerShotStat.ShotsOnGoal);
                            // For a player with goalie stats, saves come from the other side's
                            // shots file entry with the same player Id, and DressedIn is set to 1
                            // whether or not such an entry is found.
                            if (ps.HasGKStat)
                            {
                                var stat = GetShotsTeamStat(true);
                                var gkStat = stat?.PlayerStat.SingleOrDefault(x => x.Player.Id == ps.Player.Id);
                                if (gkStat != null && gkStat.HasGKStat) 
                                    ps.GKStat.SetSavesUnofficial(gkStat.GKStat.Saves);

                                ps.GKStat.SetDressedIn(1);
                            }
                        }
                        else
                        {
                            if (ps.PeriodStat != null && playerShotStat.PeriodStat != null)
                            {
                                // Periods are matched by comparing Period to the game player's
                                // Period; a period the shots file lacks keeps its previous values.
                                foreach (var shotsPeriodPlayer in ps.PeriodStat.Cast<Game.Statistics.PlayerPeriod>())
                                {
                                    var period = playerShotStat.PeriodStat.SingleOrDefault(x => x.Period == shotsPeriodPlayer.Period);
                                    if (period != null)
                                    {
                                        shotsPeriodPlayer.SetShotsOnGoal(period.ShotsOnGoal);
                                        shotsPeriodPlayer.SetHitsFor(period.BDCK);
                                        shotsPeriodPlayer.SetHitsAgainst(period.BDCKA);
                                        shotsPeriodPlayer.SetGWY(period.Giveaways);
                                        shotsPeriodPlayer.SetTWY(period.Takeaways);
                                    }
                                }
                            }
                        }
                        // Hits, takeaways, giveaways and the zone-A scoring chances are written in
                        // both modes, replacing the null set for GWY and TWY at the top.
                        ps.SetHitsFor(playerShotStat.BDCK);
                        ps.SetHitsAgainst(playerShotStat.BDCKA);
                        ps.SetTWY(playerShotStat.Takeaways);
                        ps.SetGWY(playerShotStat.Giveaways);
                        ps.SetSCGZoneA(playerShotStat.ScoringChance.GZoneA);
                        ps.SetSCSOGZoneA(playerShotStat.ScoringChance.SOGZoneA);
                        ps.SetSCSPGZoneA(playerShotStat.ScoringChance.SPGZoneA);
                        ps.SetSCSBLZoneA(playerShotStat.ScoringChance.SBLZoneA);
                    }
                    else
                    { 
                        // Shots-light is consulted only when the shots file has no entry for this
                        // player; the scoring chance setters are not called on this path.
                        var playerShotLightStat = GetPlayerShotsLightStat(ps.Player.Id);
                        if (playerShotLightStat != null)
                        {
                            if (clientStat)
                            {
                                ps.SetSOGUnofficial(playerShotLightStat.ShotsOnGoal);
                                if (ps.HasGKStat)
                                {
                                    var stat = GetShotsLightTeamStat(true);
                                    var gkStat = stat?.PlayerStat.SingleOrDefault(x => x.Player.Id == ps.Player.Id);
                                    if (gkStat != null && gkStat.HasGKStat) ps.GKStat.SetSavesUnofficial(gkStat.GKStat.Saves);
                                    ps.GKStat.SetDressedIn(1);
                                }
                            } 
                            else
                            {
                                if (ps.PeriodStat != null && playerShotLightStat.PeriodStat != null)
                                {
                                    foreach (var shotsPeriodPlayer in ps.PeriodStat.Cast<Game.Statistics.PlayerPeriod>())
                                    {
                                        // Here periods are matched on Period.Number.
                                        var period = playerShotLightStat.PeriodStat.SingleOrDefault(x => x.Period.Number == shotsPeriodPlayer.Period);
                                        if (period != null)
                                        {
                                            shotsPeriodPlayer.SetShotsOnGoal(period.ShotsOnGoal);
                                            shotsPeriodPlayer.SetHitsFor(period.BDCK);
                                            shotsPeriodPlayer.SetHitsAgainst(period.BDCKA);
                                            shotsPeriodPlayer.SetGWY(period.Giveaways);
                                            shotsPeriodPlayer.SetTWY(period.Takeaways);
                                        }
                                    }
                                }
                            }
                            ps.SetHitsFor(playerShotLightStat.BDCK);
                            ps.SetHitsAgainst(playerShotLightStat.BDCKA);
                            ps.SetTWY(playerShotLightStat.Takeaways);
                            ps.SetGWY(playerShotLightStat.Giveaways);
                        }
                    }

                    // Faceoff file entry first: below Official it sets unofficial won and lost
                    // totals, otherwise it writes each period's won and lost into the game period
                    // stats.
                    var playerFOStat = GetPlayerFOStat(ps.Player.Id);
                    if (playerFOStat != null)
                    {
                        if (clientStat)
                        {
                            ps.SetFOWonUnofficial(playerFOStat.TotalFO.Won);
                            ps.SetFOLostUnofficial(playerFOStat.TotalFO.Lost);
                        }
                        else
                        {
                            foreach (var foPeriodPlayer in ps.PeriodStat.Cast<Game.Statistics.PlayerPeriod>())
                            {
                                var period = playerFOStat.PeriodStat.SingleOrDefault(x => x.Period.Number == foPeriodPlayer.Period);
                                if (period != null)
                                {
                                    foPeriodPlayer.SetFOWon(period.TotalFO.Won);
                                    foPeriodPlayer.SetFOLost(period.TotalFO.Lost);
                                }
                            }
                        }
                    }
                    else
                    {
                        // FOLight sets unofficial totals only when an entry exists and the game is
                        // below Official; every other case reaches the per-period copy, which
                        // checks for a missing entry itself.
                        var playerFOLightStat = GetPlayerFOLightStat(ps.Player.Id);
                        if (playerFOLightStat != null && clientStat)
                        {
                            ps.SetFOWonUnofficial(playerFOLightStat.TotalFO.Won);
                            ps.SetFOLostUnofficial(playerFOLightStat.TotalFO.Lost);
                        }
                        else
                        {
                            if (ps.PeriodStat != null && playerFOLightStat != null && playerFOLightStat.PeriodStat != null)
                            {
                                foreach (var foPeriodPlayer in ps.PeriodStat.Cast<Game.Statistics.PlayerPeriod>())
                                {
                                    var period = playerFOLightStat.PeriodStat.SingleOrDefault(x => x.Period.Number == foPeriodPlayer.Period);
                                    if (period != null)
                                    {
                                        foPeriodPlayer.SetFOWon(period.TotalFO.Won);
                                        foPeriodPlayer.SetFOLost(period.TotalFO.Lost);
                                    }
                                }
                            }
                        }
                    }

                    // ToI data is applied at any status: per-period shifts and ToI, then the
                    // totals SIP and shifts. Without a ToI entry the earlier values stay, since
                    // they are not cleared at the top.
                    var playerToiStat = GetPlayerTOIStat(ps.Player.Id);
                    if (playerToiStat != null)
                    {
                        if (ps.PeriodStat != null && playerToiStat.PeriodStat != null)
                        {
                            foreach (var toiPeriodPlayer in ps.PeriodStat.Cast<Game.Statistics.PlayerPeriod>())
                            {
                                var period = playerToiStat.PeriodStat.SingleOrDefault(x => x.Period == toiPeriodPlayer.Period);
                                if (period != null)
                                {
                                    toiPeriodPlayer.SetShifts(period.Shifts);
                                    toiPeriodPlayer.SetSIPToI(period.ToI);
                                }
                            }
                        }
                        
                        ps.SetSIP(playerToiStat.ToI);
                        ps.SetShifts(playerToiStat.Shifts);
                    }
                }
                // The same list instance held by the game file stat, now carrying the overlaid
                // values.
                return playerstats;
            }
        }

        /// <summary>
        /// Player lookup by Id in the own shots file; null when the file or entry is missing, and
        /// duplicate Ids make SingleOrDefault throw.
        /// </summary>
        public Shots.Statistics.Player GetPlayerShotStat(int playerid)
        {
            var stat = GetShotsTeamStat();
            if (stat == null)
                return null;

            var playerstat = stat.PlayerStat.SingleOrDefault(x => x.Player.Id == playerid);
            return playerstat;
        }

        /// <summary>
        /// Same lookup in the own shots-light file.
        /// </summary>
        public ShotsLight.Statistics.Player GetPlayerShotsLightStat(int playerid)
        {
            var stat = GetShotsLightTeamStat();
            if (stat == null)
                return null;

            var playerstat = stat.PlayerStat.SingleOrDefault(x => x.Player.Id == playerid);
            return playerstat;
        }

        /// <summary>
        /// Same lookup in the own ToI file, with the stat object chosen by IsHome.
        /// </summary>
        public ToI.Statistics.Player GetPlayerTOIStat(int playerid)
        {
            var stat = GetToITeamStat();
            if (stat == null)
                return null;

            var playerstat = stat.PlayerStat.SingleOrDefault(x => x.Player.Id == playerid);
            return playerstat;
        }

        /// <summary>
        /// Standings info passed through from the game file stat.
        /// </summary>
        public Game.Domain.StandingsInfo LiveStandingsInfo => GetGameTeamStat().LiveStandingsInfo;

        #region TimeOut
        /// <summary>
        /// Timeout counts passed through from TimeOutsFor of the game file stat.
        /// </summary>
        public int CalledTimeoutsFor => GetGameTeamStat().TimeOutsFor.TotalCalled;
        public int BeforeLeadingFor => GetGameTeamStat().TimeOutsFor.BeforeLeading;
        public int BeforeTiedFor => GetGameTeamStat().TimeOutsFor.BeforeTied;
        public int BeforeTrailingFor => GetGameTeamStat().TimeOutsFor.BeforeTrailing;
        public int BeforeGoalsFor => GetGameTeamStat().TimeOutsFor.BeforeGoalsFor;
        public int ImprovenFor => GetGameTeamStat().TimeOutsFor.Improven;
        public int WorsenFor => GetGameTeamStat().TimeOutsFor.Worsen;
        public int NoImpactFor => GetGameTeamStat().TimeOutsFor.NoImpact;

        /// <summary>
        /// Against counts; BeforeGoalsAgainst and AfterGoalsFor read TimeOutsFor, the rest of this
        /// group reads TimeOutsAgainst.
        /// </summary>
        public int CalledTimeoutsAgainst => GetGameTeamStat().TimeOutsAgainst.TotalCalled;
        public int BeforeLeadingAgainst => GetGameTeamStat().TimeOutsAgainst.BeforeLeading;
        public int BeforeTiedAgainst => GetGameTeamStat().TimeOutsAgainst.BeforeTied;
        public int BeforeTrailingAgainst => GetGameTeamStat().TimeOutsAgainst.BeforeTrailing;
        public int BeforeGoalsAgainst => GetGameTeamStat().TimeOutsFor.BeforeGoalsAgainst;
        public int ImprovenAgainst => GetGameTeamStat().TimeOutsAgainst.Improven;
        public int WorsenAgainst => GetGameTeamStat().TimeOutsAgainst.Worsen;
        public int NoImpactAgainst => GetGameTeamStat().TimeOutsAgainst.NoImpact;
        public int AfterLeadingAgainst => GetGameTeamStat().TimeOutsAgainst.AfterLeading;
        public int AfterTiedAgainst => GetGameTeamStat().TimeOutsAgainst.AfterTied;
        public int AfterTrailingAgainst => GetGameTeamStat().TimeOutsAgainst.AfterTrailing;
        public int AfterGoalsAgainst => GetGameTeamStat().TimeOutsAgainst.AfterGoalsAgainst;
        public int AfterGoalsFor => GetGameTeamStat().TimeOutsFor.AfterGoalsFor;
        public int AfterLeadingFor => GetGameTeamStat().TimeOutsFor.AfterLeading;
        public int AfterTiedFor => GetGameTeamStat().TimeOutsFor.AfterTied;
        public int AfterTrailingFor => GetGameTeamStat().TimeOutsFor.AfterTrailing;
        #endregion
    }
}
