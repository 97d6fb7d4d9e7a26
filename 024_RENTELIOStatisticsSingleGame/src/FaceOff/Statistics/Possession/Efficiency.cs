/*
 * Builds a grid of possession statistics with one cell for each team and advantage state, filled
 * from a game's per-period possession lists. SetData takes the home and guest lists and runs four
 * passes for each team: times, steals, icings and shots. Each pass writes through the indexer,
 * which creates a cell the first time it is read, so the passes can assign fields without setting
 * up cells first. Steals are added onto stored values. The other passes overwrite their fields.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using RENTELIO.Statistics.SingleGame.FaceOff.Domain;
using RENTELIO.Statistics.SingleGame.FaceOff.Statistics.Possession.Calculate;
using TeamAdvantage = RENTELIO.Base.Enums.GameEnums.TeamAdvantage;

#endregion

namespace RENTELIO.Statistics.SingleGame.FaceOff.Statistics.Possession
{
    public class Efficiency
    {
        /// <summary>
        /// Indexed as [team, advantage] by casting the enum values to int. An enum value outside
        /// the 3 by 4 bounds makes the indexer throw IndexOutOfRangeException.
        /// </summary>
        private EfficiencyInfo[,] _Efficiency;

        /// <summary>
        /// Reading an empty cell stores and returns a new EfficiencyInfo, so a chained assignment
        /// such as this[team, adv].Count = n lands on a kept object. Assigning null empties a cell,
        /// and the next read replaces it with a fresh instance.
        /// </summary>
        public EfficiencyInfo this[PossessionTeam team, PossessionTeamAdv adv]
        {
            get
            {
                if (_Efficiency == null)
                {
                    return null;
                }

                var info = _Efficiency[(int)team, (int)adv];

                if (info == null)
                {
                    info = new EfficiencyInfo();
                    _Efficiency[(int)team, (int)adv] = info;
                }

                return info;
            }
            set
            {
                if (_Efficiency == null)
                {
                    return;
                }

                _Efficiency[(int)team, (int)adv] = value;
            }
        }

        public Efficiency()
        {
            //! MUST MATCH THE # OF VALUES IN THE ENUMERATION
            _Efficiency = new EfficiencyInfo[3,4];
        }

        /// <summary>
        /// The game is needed only by the steals pass, which uses it to find each team's offensive
        /// zone per period.
        /// </summary>
        internal void SetData(Domain.Game game, List<TeamPeriodPossession> homelist, List<TeamPeriodPossession> guestlist)
        {
            setTimes(PossessionTeam.Home, homelist);
            setTimes(PossessionTeam.Guest, guestlist);

            setSteals(PossessionTeam.Home, homelist, game);
            setSteals(PossessionTeam.Guest, guestlist, game);

            setIcings(PossessionTeam.Home, homelist);
            setIcings(PossessionTeam.Guest, guestlist);

            setShots(PossessionTeam.Home, homelist);
            setShots(PossessionTeam.Guest, guestlist);
        }

        /// <summary>
        /// Sum returns 0 on an empty list. Max would throw on an empty list, so each value is cast
        /// to int? and a null result falls back to 0.
        /// </summary>
        private void setTimes(PossessionTeam team, List<TeamPeriodPossession> list)
        {
            this[team, PossessionTeamAdv.Total].Count = list.Sum(x => x.Total.PossessionCount);
            this[team, PossessionTeamAdv.Total].Time = list.Sum(x => x.Total.Time);
            this[team, PossessionTeamAdv.Total].Max = list.Max(x => (int?)x.MaxPossessionTime) ?? 0;

            this[team, PossessionTeamAdv.EQ].Count = list.Sum(x => x[TeamAdvantage.EQ].PossessionCount);
            this[team, PossessionTeamAdv.EQ].Time = list.Sum(x => x[TeamAdvantage.EQ].Time);
            this[team, PossessionTeamAdv.EQ].Max = list.Max(x => (int?)x.MaxPossessionTimeEQ) ?? 0;

            this[team, PossessionTeamAdv.PP].Count = list.Sum(x => x[TeamAdvantage.PP].PossessionCount);
            this[team, PossessionTeamAdv.PP].Time = list.Sum(x => x[TeamAdvantage.PP].Time);
            this[team, PossessionTeamAdv.PP].Max = list.Max(x => (int?)x.MaxPossessionTimePP) ?? 0;

            this[team, PossessionTeamAdv.SH].Count = list.Sum(x => x[TeamAdvantage.SH].PossessionCount);
            this[team, PossessionTeamAdv.SH].Time = list.Sum(x => x[TeamAdvantage.SH].Time);
            this[team, PossessionTeamAdv.SH].Max = list.Max(x => (int?)x.MaxPossessionTimeSH) ?? 0;

            // GFPT is set only on the Total cell. It is the rounded ratio of the summed TotalGFPT
            // to the summed TotalGF, for example 250 / 3 = 83.33, which gives 83. Math.Round
            // rounds midpoints to even, so 2.5 becomes 2. A zero TotalGF sum yields 0 instead of
            // dividing by zero.
            var grosstfers = list.Sum(x => x.TotalGF);
            var lostpossession = list.Sum(x => x.TotalGFPT);

            this[team, PossessionTeamAdv.Total].GFPT = grosstfers == 0 ? 0 : (int)Math.Round((double)lostpossession / (double)grosstfers, 0);
        }

        /// <summary>
        /// For each period, only gains in the team's offensive zone for that period are counted,
        /// and gains from faceoffs are excluded.
        /// </summary>
        private void setSteals(PossessionTeam team, List<TeamPeriodPossession> list, Domain.Game game)
        {
            foreach (TeamPeriodPossession p in list)
            {
                // Single throws if no game period, or more than one, has a Number equal to the
                // entry's PeriodId.
                var z = team == PossessionTeam.Home ? game.HomeTeam.Helper.GetOffensiveZone(game.Periods.Single(x => x.Number == p.PeriodId)) : game.GuestTeam.Helper.GetOffensiveZone(game.Periods.Single(x => x.Number == p.PeriodId));

                // These += lines add onto the cell's current value, so running SetData twice on
                // the same instance doubles the steals.
                this[team, PossessionTeamAdv.EQ].Steals += p[z, TeamAdvantage.EQ].GainsExcludingFO;
                this[team, PossessionTeamAdv.PP].Steals += p[z, TeamAdvantage.PP].GainsExcludingFO;
                this[team, PossessionTeamAdv.SH].Steals += p[z, TeamAdvantage.SH].GainsExcludingFO;
                // Total is recomputed from the three parts on every loop pass, so after the loop
                // it equals their sum. With an empty list it keeps its previous value.
                this[team, PossessionTeamAdv.Total].Steals = this[team, PossessionTeamAdv.EQ].Steals + this[team, PossessionTeamAdv.PP].Steals + this[team, PossessionTeamAdv.SH].Steals;
            }
        }

        private void setIcings(PossessionTeam team, List<TeamPeriodPossession> list)
        {
            this[team, PossessionTeamAdv.EQ].Icings = list.Sum(x => x[TeamAdvantage.EQ].IcingsFor);
            this[team, PossessionTeamAdv.PP].Icings = list.Sum(x => x[TeamAdvantage.PP].IcingsFor);
            this[team, PossessionTeamAdv.SH].Icings = list.Sum(x => x[TeamAdvantage.SH].IcingsFor);
            // Total icings are the sum of the EQ, PP and SH cells, not a separate total from the
            // list.
            this[team, PossessionTeamAdv.Total].Icings = this[team, PossessionTeamAdv.EQ].Icings + this[team, PossessionTeamAdv.PP].Icings + this[team, PossessionTeamAdv.SH].Icings;
        }

        private void setShots(PossessionTeam team, List<TeamPeriodPossession> list)
        {
            // Unlike icings and steals, each Total here is summed from the entries' own Total
            // figures, not added up from the three advantage cells.
            this[team, PossessionTeamAdv.Total].Goals = list.Sum(x => x.Total.G);
            this[team, PossessionTeamAdv.EQ].Goals = list.Sum(x => x[TeamAdvantage.EQ].G);
            this[team, PossessionTeamAdv.PP].Goals = list.Sum(x => x[TeamAdvantage.PP].G);
            this[team, PossessionTeamAdv.SH].Goals = list.Sum(x => x[TeamAdvantage.SH].G);

            this[team, PossessionTeamAdv.Total].ShotsOnGoal = list.Sum(x => x.Total.SOGs);
            this[team, PossessionTeamAdv.EQ].ShotsOnGoal = list.Sum(x => x[TeamAdvantage.EQ].SOGs);
            this[team, PossessionTeamAdv.PP].ShotsOnGoal = list.Sum(x => x[TeamAdvantage.PP].SOGs);
            this[team, PossessionTeamAdv.SH].ShotsOnGoal = list.Sum(x => x[TeamAdvantage.SH].SOGs);

            this[team, PossessionTeamAdv.Total].Attempts = list.Sum(x => x.Total.Shots);
            this[team, PossessionTeamAdv.EQ].Attempts = list.Sum(x => x[TeamAdvantage.EQ].Shots);
            this[team, PossessionTeamAdv.PP].Attempts = list.Sum(x => x[TeamAdvantage.PP].Shots);
            this[team, PossessionTeamAdv.SH].Attempts = list.Sum(x => x[TeamAdvantage.SH].Shots);
        }
    }
}
