/*
 * Tallies a team's shot events for one game, split by side (For or Against) and by game situation.
 * The constructor seeds both dictionaries with a fresh ShotsData for every GameSituation value.
 * ApplyFor and ApplyAgainst then walk a set of actions, ask a penalty helper for the situation at
 * each action's time, and raise one counter per recognised action type. Every other member is a
 * read-only view recomputed on each access from the two dictionaries: EQ-only sums, PP and SH
 * splits, all-situation totals, percentage shares and their display strings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RENTELIO.Base.Enums;
using RENTELIO.Base.Extensions;
using RENTELIO.Statistics.SingleGame.ShotsLight.Domain;

namespace RENTELIO.Statistics.SingleGame.ShotsLight.Statistics
{
    public class ShotsStore
    {
        /// <summary>
        /// Returned by the display properties when the counter being shown is zero.
        /// </summary>
        private const string NAString = "N/A";

        /// <summary>
        /// The Apply methods read _Team only for its Game.IsHomeClient flag, which decides whose
        /// penalty helper classifies each action.
        /// </summary>
        public Domain.Team _Team;
        /// <summary>
        /// The For map holds the team's own actions and the Against map the opponent's. Both are
        /// seeded in the constructor and only grow in the Apply methods, and they are never reset,
        /// so counts accumulate across calls.
        /// </summary>
        private Dictionary<GameEnums.GameSituation, ShotsData> _DataFor = new Dictionary<GameEnums.GameSituation, ShotsData>();
        private Dictionary<GameEnums.GameSituation, ShotsData> _DataAgainst = new Dictionary<GameEnums.GameSituation, ShotsData>();

        public ShotsStore(Domain.Team team)
        {
            _Team = team;

            ((GameEnums.GameSituation[])Enum.GetValues(typeof(GameEnums.GameSituation))).Cast<GameEnums.GameSituation>().ForEach(gs =>
            {
                // Seeding every enum value up front lets the getters index EQ, PP1, SH2 and the
                // rest directly, without a KeyNotFoundException, even before any Apply call.
                _DataFor.Add(gs, new ShotsData());
                _DataAgainst.Add(gs, new ShotsData());
            });
        }

        #region Corsi

        public int CorsiFor
        {
            get
            {
                // Sums SPG, SBL and SOG from the EQ entry only; Goals and every other situation
                // are left out. Example: EQ with SPG 3, SBL 2 and SOG 5 gives 10.
                return _DataFor[GameEnums.GameSituation.EQ].SPG + _DataFor[GameEnums.GameSituation.EQ].SBL + _DataFor[GameEnums.GameSituation.EQ].SOG;
            }
        }

        public int CorsiAgainst
        {
            get
            {
                // Same formula as CorsiFor, applied to the opponent's EQ entry.
                return _DataAgainst[GameEnums.GameSituation.EQ].SPG + _DataAgainst[GameEnums.GameSituation.EQ].SBL + _DataAgainst[GameEnums.GameSituation.EQ].SOG;
            }
        }

        #endregion

        #region Fenwick

        public int FenwickFor
        {
            get
            {
                // Like CorsiFor but leaves SBL out: with the EQ counts above, 3 + 5 = 8.
                return _DataFor[GameEnums.GameSituation.EQ].SPG + _DataFor[GameEnums.GameSituation.EQ].SOG;
            }
        }

        public int FenwickAgainst
        {
            get
            {
                // The opponent's EQ SPG plus SOG, again without SBL.
                return _DataAgainst[GameEnums.GameSituation.EQ].SPG + _DataAgainst[GameEnums.GameSituation.EQ].SOG;
            }
        }

        #endregion

        /// <summary>
        /// Reads the For data when forTeam is true and the Against data otherwise. An ActionType
        /// other than the four listed gives 0.
        /// </summary>
        public int this[bool forTeam, GameEnums.ActionType a, GameEnums.GameSituation gs]
        {
            get
            {
                // Picks the map by side. The lookups below would throw for a situation with no
                // entry, but entries are never removed after construction, so every declared enum
                // value is present.
                var data = forTeam ? _DataFor : _DataAgainst;
                switch(a)
                {
                    case GameEnums.ActionType.G:
                        return data[gs].Goals;
                    // ActionType.SSG reads the SOG counter, the same counter that ApplyFor raises
                    // for ActionSSGFor.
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
                // Counts SBL, SPG and SOG in every situation, including any added during Apply,
                // but not Goals. The For percentage properties divide by this value.
                return _DataFor.Sum(x => x.Value.SBL + x.Value.SPG + x.Value.SOG);
            }
        }

        #region For SBL

        public int SBLForEQ
        {
            get
            {
                return _DataFor[GameEnums.GameSituation.EQ].SBL;
            }
        }

        /// <summary>
        /// Power play is the sum of the PP1 and PP2 entries; a situation outside these two and
        /// EvenStrength shows up only in the all-situation totals.
        /// </summary>
        public int SBLForPP
        {
            get
            {
                return _DataFor[GameEnums.GameSituation.PP1].SBL + _DataFor[GameEnums.GameSituation.PP2].SBL;
            }
        }

        /// <summary>
        /// Shorthanded is the sum of the SH1 and SH2 entries.
        /// </summary>
        public int SBLForSH
        {
            get
            {
                return _DataFor[GameEnums.GameSituation.SH1].SBL + _DataFor[GameEnums.GameSituation.SH2].SBL;
            }
        }

        public int SBLFor
        {
            get
            {
                // Covers all situations, so it can exceed SBLForEQ + SBLForPP + SBLForSH when some
                // other situation holds counts.
                return _DataFor.Sum(x => x.Value.SBL);
            }
        }

        public double SBLPercent
        {
            get
            {
                // An empty store reports 0 here instead of dividing by zero.
                if (TotalFor == 0) return 0;
                // Share of all For attempts: with SBL 2, SPG 3 and SOG 5, the result is 2 / 10 *
                // 100 = 20.
                return ((double)SBLFor / (double)TotalFor) * 100;
            }
        }

        public string SBLPercentDisplay
        {
            get
            {
                // Tests the counter, not the total. With SBLFor 0 the text is N/A even when other
                // attempts exist, while SBLPercent still gives 0.
                if (SBLFor == 0) return NAString;
                return SBLPercent.ToPercentDisplay(true);
            }
        }

        #endregion

        #region For SPG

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
                // Same pattern as SBLPercent. The SBL, SPG and SOG percentages add up to 100
                // whenever TotalFor is not zero.
                if (TotalFor == 0) return 0;
                return ((double)SPGFor / (double)TotalFor) * 100;
            }
        }

        public string SPGPercentDisplay
        {
            get
            {
                if (SPGFor == 0) return NAString;
                return SPGPercent.ToPercentDisplay(true);
            }
        }

        #endregion

        #region For SOG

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
                // PP1 plus PP2, as in SBLForPP.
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
                if (SOGFor == 0) return NAString;
                return SOGPercent.ToPercentDisplay(true);
            }
        }

        #endregion

        public int TotalAgainst
        {
            get
            {
                // Mirror of TotalFor over the Against map; the Against percentages divide by this
                // value.
                return _DataAgainst.Sum(x => x.Value.SBL + x.Value.SPG + x.Value.SOG);
            }
        }

        #region Against SBL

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
                // Zero Against attempts give 0, as on the For side.
                if (TotalAgainst == 0) return 0;
                return ((double)SBLAgainst / (double)TotalAgainst) * 100;
            }
        }

        public string SBLAgainstPercentDisplay
        {
            get
            {
                if (SBLAgainst == 0) return NAString;
                return SBLAgainstPercent.ToPercentDisplay(true);
            }
        }

        #endregion

        #region Against SPG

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
                return SPGAgainstPercent.ToPercentDisplay(true);
            }
        }

        #endregion

        #region Against SOG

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
                // N/A when no opponent SOG has been counted.
                return SOGAgainstPercent.ToPercentDisplay(true);
            }
        }

        #endregion
        #region _Apply

        /// <summary>
        /// Adds the team's own actions to _DataFor and returns unchanged when either argument is
        /// null. Calls add to the existing counts, so passing the same set twice counts each action
        /// twice.
        /// </summary>
        public void ApplyFor(SingleGame.Game.Domain.Game _Game, HashSet<Domain.Actions.ActionBase> actionsFor)
        {
            // Any exception raised in the loop is caught and dropped. Counts added before it stay,
            // and the remaining actions are not applied. For example, an action whose TimeInPeriod
            // is null throws on .Value and ends the pass there.
            try
            {
                if (_Game == null) return;

                if (actionsFor == null) return;

                // The situation comes from the home team's penalty helper when
                // _Team.Game.IsHomeClient is true, and from the guest team's helper otherwise,
                // using the action's time and period number.
                actionsFor.ForEach(x =>
                {
                    // GameSituation
                    GameEnums.GameSituation gs = _Team.Game.IsHomeClient ? _Game.HomeTeam.Helper.Penalty.GameSituation(x.TimeInPeriod.Value, x.PeriodNumber, false)
                                                                         : _Game.GuestTeam.Helper.Penalty.GameSituation(x.TimeInPeriod.Value, x.PeriodNumber, false);
                    // Exist Key??
                    if (!_DataFor.ContainsKey(gs))
                    {
                        // Covers a situation value the constructor did not seed, such as one
                        // outside the declared enum names; the increments below would throw
                        // without this entry.
                        _DataFor.Add(gs, new ShotsData());
                    }

                    // ADD Statistic!
                    if (x is Domain.Actions.ActionSPGFor)
                    {
                        // The type tests run in order, and only the first match is counted.
                        // ActionSBPFor feeds the SBL counter. An action of any other type only
                        // makes sure its situation has an entry.
                        _DataFor[gs].SPG++;
                    }
                    else if (x is Domain.Actions.ActionSBPFor)
                    {
                        _DataFor[gs].SBL++;
                    }
                    else if (x is Domain.Actions.ActionSSGFor)
                    {
                        _DataFor[gs].SOG++;
                    }
                    else if (x is Domain.Actions.ActionGoalFor)
                    {
                        _DataFor[gs].Goals++;
                    }
                });
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Same steps as ApplyFor, but for the opponent's action types and into _DataAgainst. The
        /// situation still comes from the helper chosen by IsHomeClient, the same helper ApplyFor
        /// uses.
        /// </summary>
        public void ApplyAgainst(SingleGame.Game.Domain.Game _Game, HashSet<Domain.Actions.ActionBase> actionsAgainst)
        {
            try
            {
                if (_Game == null) return;

                if (actionsAgainst == null) return;

                actionsAgainst.ForEach(x =>
                {
                    // GameSituation
                    GameEnums.GameSituation gs = _Team.Game.IsHomeClient ? _Game.HomeTeam.Helper.Penalty.GameSituation(x.TimeInPeriod.Value, x.PeriodNumber, false)
                                                                         : _Game.GuestTeam.Helper.Penalty.GameSituation(x.TimeInPeriod.Value, x.PeriodNumber, false);
                    // Exist Key??
                    if (!_DataAgainst.ContainsKey(gs))
                    {
                        _DataAgainst.Add(gs, new ShotsData());
                    }

                    // ADD Statistic!
                    if (x is Domain.Actions.ActionSPGAgainst)
                    {
                        _DataAgainst[gs].SPG++;
                    }
                    else if (x is Domain.Actions.ActionSBPAgainst)
                    {
                        _DataAgainst[gs].SBL++;
                    }
                    else if (x is Domain.Actions.ActionSSGAgainst)
                    {
                        _DataAgainst[gs].SOG++;
                    }
                    else if (x is Domain.Actions.ActionGoalAgainst)
                    {
                        // Goals are kept per situation, but only the indexer reads them; no total
                        // or percentage in this class includes them.
                        _DataAgainst[gs].Goals++;
                    }
                });
            }
            catch (Exception)
            {
            }
        }
        #endregion
    }
}
