/*
 * Tallies a team's shot attempts and goals into two tables keyed by game situation, one for the
 * team's own actions and one for its opponents'. From these tables it derives Corsi, Fenwick,
 * per-situation sums and percentage shares. The constructor seeds both tables with a zero
 * ShotsData for every GameSituation value, so the getters can index EQ, PP1, PP2, SH1 and SH2
 * without a key check. ApplyFor and ApplyAgainst each fill their table once from a set of actions,
 * placing every action in the situation computed from the home or guest team's penalty timeline.
 * All getters recompute from the tables on each read, so they show nonzero counts only after the
 * Apply calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RENTELIO.Base.Enums;
using RENTELIO.Statistics.SingleGame.Game.Domain;
using RENTELIO.Statistics.SingleGame.Shots.Domain.Actions;
using RENTELIO.Base.Extensions;
using RENTELIO.Statistics.SingleGame.Shots.Domain;

namespace RENTELIO.Statistics.SingleGame.Shots.Statistics
{
    public class ShotsStore
    {
        /// <summary>
        /// Returned by the display getters in place of a percentage when the counted value is zero.
        /// </summary>
        private const string NAString = "N/A";

        /// <summary>
        /// Its Game.IsHomeClient decides, in both Apply methods, whether the home or the guest
        /// team's penalty helper assigns each action's situation.
        /// </summary>
        public Domain.Team _Team;

        /// <summary>
        /// Set by the first ApplyFor call that has a game and never cleared, so the for table is
        /// filled at most once per instance.
        /// </summary>
        private bool forCalculated;
        /// <summary>
        /// Same one-shot guard as forCalculated, but for ApplyAgainst and the against table.
        /// </summary>
        private bool againstCalculated;

        public ShotsStore(Domain.Team team)
        {
            _Team = team;

            // Every declared GameSituation gets its own empty ShotsData in each table, each a
            // separate object, so counts for one situation never leak into another and the
            // fixed-key reads below cannot throw.
            Enum.GetValues(typeof(GameEnums.GameSituation)).Cast<GameEnums.GameSituation>().ForEach(gs =>
            {
                _DataFor.Add(gs, new ShotsData());
                _DataAgainst.Add(gs, new ShotsData());
            });
        }

        /// <summary>
        /// Field initializers run before the constructor body whatever their textual position, so
        /// both dictionaries already exist when the constructor fills them.
        /// </summary>
        private Dictionary<GameEnums.GameSituation, ShotsData> _DataFor = new Dictionary<GameEnums.GameSituation, ShotsData>();
        private Dictionary<GameEnums.GameSituation, ShotsData> _DataAgainst = new Dictionary<GameEnums.GameSituation, ShotsData>();

        public int CorsiFor
        {
            get
            {
                // Counts even-strength attempts only: SPG, SBL and SOG of the EQ bucket, with
                // Goals left out. Example: EQ with SPG 4, SBL 3 and SOG 10 gives 17.
                return _DataFor[GameEnums.GameSituation.EQ].SPG + _DataFor[GameEnums.GameSituation.EQ].SBL + _DataFor[GameEnums.GameSituation.EQ].SOG;
            }
        }

        public int CorsiAgainst
        {
            get
            {
                return _DataAgainst[GameEnums.GameSituation.EQ].SPG + _DataAgainst[GameEnums.GameSituation.EQ].SBL + _DataAgainst[GameEnums.GameSituation.EQ].SOG;
            }
        }

        public int FenwickFor
        {
            get
            {
                // Same EQ bucket as Corsi but without SBL; with the numbers above, 4 + 10 gives
                // 14.
                return _DataFor[GameEnums.GameSituation.EQ].SPG + _DataFor[GameEnums.GameSituation.EQ].SOG;
            }
        }

        public int FenwickAgainst
        {
            get
            {
                return _DataAgainst[GameEnums.GameSituation.EQ].SPG + _DataAgainst[GameEnums.GameSituation.EQ].SOG;
            }
        }

        /// <summary>
        /// Reads the "for" table when forTeam is true and the "against" table otherwise. Action
        /// types other than the four listed return 0 rather than throwing.
        /// </summary>
        public int this[bool forTeam, GameEnums.ActionType a, GameEnums.GameSituation gs]
        {
            get
            {
                // Situation keys are read directly, so a gs missing from the chosen table throws
                // KeyNotFoundException.
                var data = forTeam ? _DataFor : _DataAgainst;
                switch (a)
                {
                    case GameEnums.ActionType.G:
                        return data[gs].Goals;

                    case GameEnums.ActionType.SSG:
                        return data[gs].SOG;

                    case GameEnums.ActionType.SPG:
                        return data[gs].SPG;

                    case GameEnums.ActionType.SBL:
                        return data[gs].SBL;

                    default:
                        return 0;
                }
            }
        }

        public int TotalFor
        {
            get
            {
                // Sums SBL, SPG and SOG over every bucket, including any added during ApplyFor,
                // with Goals left out; it is the denominator of the three For percentages.
                return _DataFor.Sum(x => x.Value.SBL + x.Value.SPG + x.Value.SOG);
            }
        }

        public int SBLForEQ
        {
            get
            {
                return _DataFor[GameEnums.GameSituation.EQ].SBL;
            }
        }

        public int SBLForPP
        {
            get
            {
                // Adds exactly the PP1 and PP2 buckets. The SPG and SOG PP getters, and their
                // Against counterparts, use the same pairing, so any change must be made in all of
                // them.
                return _DataFor[GameEnums.GameSituation.PP1].SBL + _DataFor[GameEnums.GameSituation.PP2].SBL;
            }
        }

        public int SBLForSH
        {
            get
            {
                // Adds exactly the SH1 and SH2 buckets, paired the same way as in the other SH
                // getters.
                return _DataFor[GameEnums.GameSituation.SH1].SBL + _DataFor[GameEnums.GameSituation.SH2].SBL;
            }
        }

        public int SBLFor
        {
            get
            {
                return _DataFor.Sum(x => x.Value.SBL);
            }
        }

        public double SBLPercent
        {
            get
            {
                // A zero total gives 0 instead of dividing by zero. Example: SBLFor 3 of TotalFor
                // 12 gives 25.
                if (TotalFor == 0) return 0;
                return ((double)SBLFor / (double)TotalFor) * 100;
            }
        }

        public string SBLPercentDisplay
        {
            get
            {
                // Tests the count, not the total, so the result is N/A whenever SBLFor is zero,
                // even when other attempts exist.
                if (SBLFor == 0) return NAString;
                return SBLPercent.ToPercentDisplay();
            }
        }

        public int SPGForEQ
        {
            get
            {
                return _DataFor[GameEnums.GameSituation.EQ].SPG;
            }
        }

        public int SPGForPP
        {
            get
            {
                return _DataFor[GameEnums.GameSituation.PP1].SPG + _DataFor[GameEnums.GameSituation.PP2].SPG;
            }
        }

        public int SPGForSH
        {
            get
            {
                return _DataFor[GameEnums.GameSituation.SH1].SPG + _DataFor[GameEnums.GameSituation.SH2].SPG;
            }
        }

        public int SPGFor
        {
            get
            {
                return _DataFor.Sum(x => x.Value.SPG);
            }
        }

        public double SPGPercent
        {
            get
            {
                // All three For shares divide by the same TotalFor, so SBLPercent, SPGPercent and
                // SOGPercent add up to 100 whenever TotalFor is positive.
                if (TotalFor == 0) return 0;
                return ((double)SPGFor / (double)TotalFor) * 100;
            }
        }

        public string SPGPercentDisplay
        {
            get
            {
                if (SPGFor == 0) return NAString;
                return SPGPercent.ToPercentDisplay();
            }
        }

        public int SOGForEQ
        {
            get
            {
                return _DataFor[GameEnums.GameSituation.EQ].SOG;
            }
        }

        public int SOGForPP
        {
            get
            {
                return _DataFor[GameEnums.GameSituation.PP1].SOG + _DataFor[GameEnums.GameSituation.PP2].SOG;
            }
        }

        public int SOGForSH
        {
            get
            {
                return _DataFor[GameEnums.GameSituation.SH1].SOG + _DataFor[GameEnums.GameSituation.SH2].SOG;
            }
        }

        public int SOGFor
        {
            get
            {
                return _DataFor.Sum(x => x.Value.SOG);
            }
        }

        public double SOGPercent
        {
            get
            {
                if (TotalFor == 0) return 0;
                return ((double)SOGFor / (double)TotalFor) * 100;
            }
        }

        public string SOGPercentDisplay
        {
            get
            {
                // As with the other displays, a zero SOGFor gives N/A rather than a formatted 0.
                if (SOGFor == 0) return NAString;
                return SOGPercent.ToPercentDisplay();
            }
        }

        public int TotalAgainst
        {
            get
            {
                // Mirror of TotalFor over the against table and the shared denominator of the
                // three Against percentages.
                return _DataAgainst.Sum(x => x.Value.SBL + x.Value.SPG + x.Value.SOG);
            }
        }

        public int SBLAgainstEQ
        {
            get
            {
                return _DataAgainst[GameEnums.GameSituation.EQ].SBL;
            }
        }

        public int SBLAgainstPP
        {
            get
            {
                return _DataAgainst[GameEnums.GameSituation.PP1].SBL + _DataAgainst[GameEnums.GameSituation.PP2].SBL;
            }
        }

        public int SBLAgainstSH
        {
            get
            {
                return _DataAgainst[GameEnums.GameSituation.SH1].SBL + _DataAgainst[GameEnums.GameSituation.SH2].SBL;
            }
        }

        public int SBLAgainst
        {
            get
            {
                return _DataAgainst.Sum(x => x.Value.SBL);
            }
        }

        public double SBLAgainstPercent
        {
            get
            {
                // Same zero guard and scaling as SBLPercent, applied to the against table.
                if (TotalAgainst == 0) return 0;
                return ((double)SBLAgainst / (double)TotalAgainst) * 100;
            }
        }

        public string SBLAgainstPercentDisplay
        {
            get
            {
                if (SBLAgainst == 0) return NAString;
                return SBLAgainstPercent.ToPercentDisplay();
            }
        }

        public int SPGAgainstEQ
        {
            get
            {
                return _DataAgainst[GameEnums.GameSituation.EQ].SPG;
            }
        }

        public int SPGAgainstPP
        {
            get
            {
                return _DataAgainst[GameEnums.GameSituation.PP1].SPG + _DataAgainst[GameEnums.GameSituation.PP2].SPG;
            }
        }

        public int SPGAgainstSH
        {
            get
            {
                return _DataAgainst[GameEnums.GameSituation.SH1].SPG + _DataAgainst[GameEnums.GameSituation.SH2].SPG;
            }
        }

        public int SPGAgainst
        {
            get
            {
                return _DataAgainst.Sum(x => x.Value.SPG);
            }
        }

        public double SPGAgainstPercent
        {
            get
            {
                if (TotalAgainst == 0) return 0;
                return ((double)SPGAgainst / (double)TotalAgainst) * 100;
            }
        }

        public string SPGAgainstPercentDisplay
        {
            get
            {
                if (SPGAgainst == 0) return NAString;
                return SPGAgainstPercent.ToPercentDisplay();
            }
        }

        public int SOGAgainstEQ
        {
            get
            {
                return _DataAgainst[GameEnums.GameSituation.EQ].SOG;
            }
        }

        public int SOGAgainstPP
        {
            get
            {
                return _DataAgainst[GameEnums.GameSituation.PP1].SOG + _DataAgainst[GameEnums.GameSituation.PP2].SOG;
            }
        }

        public int SOGAgainstSH
        {
            get
            {
                return _DataAgainst[GameEnums.GameSituation.SH1].SOG + _DataAgainst[GameEnums.GameSituation.SH2].SOG;
            }
        }

        public int SOGAgainst
        {
            get
            {
                return _DataAgainst.Sum(x => x.Value.SOG);
            }
        }

        public double SOGAgainstPercent
        {
            get
            {
                if (TotalAgainst == 0) return 0;
                return ((double)SOGAgainst / (double)TotalAgainst) * 100;
            }
        }

        public string SOGAgainstPercentDisplay
        {
            get
            {
                if (SOGAgainst == 0) return NAString;
                return SOGAgainstPercent.ToPercentDisplay();
            }
        }

        /// <summary>
        /// A null game returns before the flag is set, so a later call with a game can still count.
        /// Otherwise the flag is set before iterating, so a repeat call adds nothing even with
        /// different actions; if iteration throws, the counts made so far stay and the flag stays
        /// set.
        /// </summary>
        public void ApplyFor(SingleGame.Game.Domain.Game _Game, HashSet<ActionBase> actionsFor)
        {
            if (_Game == null)
            {
                return;
            }

            if (forCalculated)
            {
                return;
            }

            forCalculated = true;

            actionsFor.ForEach(x =>
            {
                var time = x.TimeInPeriod;
                var period = x.PeriodNumber;
                // An action with a time in period takes its situation from the home team's penalty
                // helper when _Team's game is the home client, and from the guest team's helper
                // otherwise. An action without a time keeps the situation stored on it.
                var gs = time.HasValue
                    ? _Team.Game.IsHomeClient
                        ? _Game.HomeTeam.Helper.Penalty.GameSituation(time.Value, period)
                        : _Game.GuestTeam.Helper.Penalty.GameSituation(time.Value, period)
                    : x.GameSituation;

                // The constructor already seeded every declared situation, so this only adds a
                // bucket for a value outside those, letting the increments below index without
                // throwing.
                if (!_DataFor.ContainsKey(gs))
                {
                    _DataFor.Add(gs, new ShotsData());
                }

                // Maps by runtime type: ActionSPGFor to SPG, ActionSBPFor to SBL, ActionSSGFor to
                // SOG and ActionGoalFor to Goals, and ignores any other action. The else-if chain
                // counts each action in at most one field.
                if (x is ActionSPGFor)
                {
                    _DataFor[gs].SPG++;
                }
                else if (x is ActionSBPFor)
                {
                    _DataFor[gs].SBL++;
                }
                else if (x is ActionSSGFor)
                {
                    _DataFor[gs].SOG++;
                }
                else if (x is ActionGoalFor)
                {
                    _DataFor[gs].Goals++;
                }
            });
        }

        /// <summary>
        /// Same flow as ApplyFor, writing to the against table under its own flag, so the two
        /// methods can run in either order and each counts at most once.
        /// </summary>
        public void ApplyAgainst(SingleGame.Game.Domain.Game _Game, HashSet<ActionBase> actionsAgainst)
        {
            if (_Game == null)
            {
                return;
            }

            if (againstCalculated)
            {
                return;
            }

            againstCalculated = true;

            actionsAgainst.ForEach(x =>
            {
                var time = x.TimeInPeriod;
                var period = x.PeriodNumber;
                // The situation is chosen exactly as in ApplyFor, from the same home-client check
                // on _Team.
                var gs = time.HasValue
                    ? _Team.Game.IsHomeClient
                        ? _Game.HomeTeam.Helper.Penalty.GameSituation(time.Value, period)
                        : _Game.GuestTeam.Helper.Penalty.GameSituation(time.Value, period)
                    : x.GameSituation;

                if (!_DataAgainst.ContainsKey(gs))
                {
                    _DataAgainst.Add(gs, new ShotsData());
                }

                // Uses the same type-to-field mapping as ApplyFor.
                if (x is ActionSPGFor)
                {
                    _DataAgainst[gs].SPG++;
                }
                else if (x is ActionSBPFor)
                {
                    _DataAgainst[gs].SBL++;
                }
                else if (x is ActionSSGFor)
                {
                    _DataAgainst[gs].SOG++;
                }
                else if (x is ActionGoalFor)
                {
                    _DataAgainst[gs].Goals++;
                }
            });
        }
    }
}
