/*
 * Builds a table of possession times and percentages for one game, broken down by period,
 * possessing team, rink zone and team-strength situation. SetData allocates the table, then for
 * each period copies each team's per-zone and per-situation times from its TeamPeriodPossession.
 * Those times are also accumulated into cross-team period totals and into whole-game totals kept
 * at period index 0. Once both teams of a period are copied, that period's percentages are
 * computed; the game-level percentages come last, after every period has been summed. Readers
 * query cells through the indexer, which creates empty TimeInfo cells on demand.
 */
using System.Collections.Generic;
using System.Linq;
using RENTELIO.Base.Extensions;
using RENTELIO.Statistics.SingleGame.FaceOff.Domain;
using RENTELIO.Statistics.SingleGame.FaceOff.Statistics.Possession.Calculate;

namespace RENTELIO.Statistics.SingleGame.FaceOff.Statistics.Possession
{
    public class ByZone
    {
        /// <summary>
        /// Indexed as [period, team, zone, situation]. Period 0 holds whole-game sums and periods
        /// 1..n hold their own data. The other three dimensions are the enum values cast to int, so
        /// those values must stay below 3, 4 and 4. The field stays null until SetData runs.
        /// </summary>
        private TimeInfo[,,,] _PossessionByZone;
        /// <summary>
        /// Before SetData the getter returns null and the setter does nothing. Afterwards, reading
        /// an empty cell stores and returns a new TimeInfo, so reads change state and Add or
        /// Percentage writes on a cell never meet null. Assigning null only makes the next read
        /// create a fresh cell.
        /// </summary>
        public TimeInfo this[int periodnr, PossessionTeam team, PossessionZoneTeam zone, PossessionTeamAdv adv]
        {
            get
            {
                if (_PossessionByZone == null)
                {
                    return null;
                }
                var pti = _PossessionByZone[periodnr, (int)team, (int)zone, (int)adv];
                if (pti == null)
                {
                    pti = new TimeInfo();

                    _PossessionByZone[periodnr, (int)team, (int)zone, (int)adv] = pti;
                }
                return pti;

            }
            set
            {
                if (_PossessionByZone == null)
                {
                    return;
                }

                _PossessionByZone[periodnr, (int)team, (int)zone, (int)adv] = value;
            }
        }

        internal void SetData(RENTELIO.Statistics.SingleGame.FaceOff.Domain.Game domaingame, List<TeamPeriodPossession> homelist, List<TeamPeriodPossession> guestlist)
        {

            // One extra period slot is allocated so index 0 can hold the game totals. Period
            // numbers are used directly as the first index, so they must fall between 1 and the
            // period count. Reallocating here also discards the sums from any earlier call, so the
            // Add-based totals do not double.
            int pcount = domaingame.Periods.Count;
            _PossessionByZone = new TimeInfo[pcount + 1, 3, 4, 4];

            foreach (Period p in domaingame.Periods)
            {

                // SingleOrDefault yields null when a team has no entry for this period, which
                // setPeriodData skips, and throws if there is more than one. For the home team the
                // defensive zone feeds the Home zone slot and the offensive zone the Guest slot.
                // For the guest team the order is reversed: offensive first, then defensive.
                setPeriodData(homelist.SingleOrDefault(x => x.PeriodId == p.Number), p.GetDefensiveZone(Base.Enums.GameEnums.HomeGuest.Home), p.GetOffensiveZone(Base.Enums.GameEnums.HomeGuest.Home), PossessionTeam.Home);
                setPeriodData(guestlist.SingleOrDefault(x => x.PeriodId == p.Number), p.GetOffensiveZone(Base.Enums.GameEnums.HomeGuest.Guest), p.GetDefensiveZone(Base.Enums.GameEnums.HomeGuest.Guest), PossessionTeam.Guest);

                // This must run after both teams of the period are copied, because the Total-team
                // row and the team-share percentages read both teams' times.
                setPeriodPercentage(p.Number);

            }

            //Game
            setPeriodPercentage(0);
        }
        /// <summary>
        /// Copies one team's times for one period into its 16 zone-by-situation cells, replacing
        /// what was there, then adds them into three sets of running totals. hz and gz are the
        /// team's source zones for the Home and Guest zone slots; Neutral is read directly. A null
        /// entry leaves this team's cells untouched and adds nothing to any total.
        /// </summary>
        private void setPeriodData(TeamPeriodPossession list, Base.Enums.GameEnums.Zone hz, Base.Enums.GameEnums.Zone gz, PossessionTeam possessionTeam)
        {
            if (list == null)
            {
                return;
            }

            // Each ToPTI result becomes the stored cell. Two-key lookups fill specific zone and
            // situation cells. One-key lookups feed the Total-situation or Total-zone slots, and
            // list.Total feeds the cell where both are Total.
            this[list.PeriodId, possessionTeam, PossessionZoneTeam.Home, PossessionTeamAdv.EQ] = list[hz, Base.Enums.GameEnums.TeamAdvantage.EQ].ToPTI();
            this[list.PeriodId, possessionTeam, PossessionZoneTeam.Home, PossessionTeamAdv.PP] = list[hz, Base.Enums.GameEnums.TeamAdvantage.PP].ToPTI();
            this[list.PeriodId, possessionTeam, PossessionZoneTeam.Home, PossessionTeamAdv.SH] = list[hz, Base.Enums.GameEnums.TeamAdvantage.SH].ToPTI();
            this[list.PeriodId, possessionTeam, PossessionZoneTeam.Home, PossessionTeamAdv.Total] = list[hz].ToPTI();

            this[list.PeriodId, possessionTeam, PossessionZoneTeam.Neutral, PossessionTeamAdv.EQ] = list[Base.Enums.GameEnums.Zone.Neutral, Base.Enums.GameEnums.TeamAdvantage.EQ].ToPTI();
            this[list.PeriodId, possessionTeam, PossessionZoneTeam.Neutral, PossessionTeamAdv.PP] = list[Base.Enums.GameEnums.Zone.Neutral, Base.Enums.GameEnums.TeamAdvantage.PP].ToPTI();
            this[list.PeriodId, possessionTeam, PossessionZoneTeam.Neutral, PossessionTeamAdv.SH] = list[Base.Enums.GameEnums.Zone.Neutral, Base.Enums.GameEnums.TeamAdvantage.SH].ToPTI();
            this[list.PeriodId, possessionTeam, PossessionZoneTeam.Neutral, PossessionTeamAdv.Total] = list[Base.Enums.GameEnums.Zone.Neutral].ToPTI();
            this[list.PeriodId, possessionTeam, PossessionZoneTeam.Guest, PossessionTeamAdv.EQ] = list[gz, Base.Enums.GameEnums.TeamAdvantage.EQ].ToPTI();
            this[list.PeriodId, possessionTeam, PossessionZoneTeam.Guest, PossessionTeamAdv.PP] = list[gz, Base.Enums.GameEnums.TeamAdvantage.PP].ToPTI();
            this[list.PeriodId, possessionTeam, PossessionZoneTeam.Guest, PossessionTeamAdv.SH] = list[gz, Base.Enums.GameEnums.TeamAdvantage.SH].ToPTI();
            this[list.PeriodId, possessionTeam, PossessionZoneTeam.Guest, PossessionTeamAdv.Total] = list[gz].ToPTI();
            this[list.PeriodId, possessionTeam, PossessionZoneTeam.Total, PossessionTeamAdv.EQ] = list[Base.Enums.GameEnums.TeamAdvantage.EQ].ToPTI();
            this[list.PeriodId, possessionTeam, PossessionZoneTeam.Total, PossessionTeamAdv.PP] = list[Base.Enums.GameEnums.TeamAdvantage.PP].ToPTI();
            this[list.PeriodId, possessionTeam, PossessionZoneTeam.Total, PossessionTeamAdv.SH] = list[Base.Enums.GameEnums.TeamAdvantage.SH].ToPTI();
            this[list.PeriodId, possessionTeam, PossessionZoneTeam.Total, PossessionTeamAdv.Total] = list.Total.ToPTI();


            //Period/total
            this[list.PeriodId, PossessionTeam.Total, PossessionZoneTeam.Home, PossessionTeamAdv.Total].Add(this[list.PeriodId, possessionTeam, PossessionZoneTeam.Home, PossessionTeamAdv.Total]);
            // Together with the line above, the period's Total-team row gets only the
            // all-situation time per zone. Home is processed before guest, so after both calls it
            // holds both teams' sums. Its EQ, PP and SH cells are never filled here.
            this[list.PeriodId, PossessionTeam.Total, PossessionZoneTeam.Neutral, PossessionTeamAdv.Total].Add(this[list.PeriodId, possessionTeam, PossessionZoneTeam.Neutral, PossessionTeamAdv.Total]);
            this[list.PeriodId, PossessionTeam.Total, PossessionZoneTeam.Guest, PossessionTeamAdv.Total].Add(this[list.PeriodId, possessionTeam, PossessionZoneTeam.Guest, PossessionTeamAdv.Total]);
            this[list.PeriodId, PossessionTeam.Total, PossessionZoneTeam.Total, PossessionTeamAdv.Total].Add(this[list.PeriodId, possessionTeam, PossessionZoneTeam.Total, PossessionTeamAdv.Total]);

            //Game/Team
            this[0, possessionTeam, PossessionZoneTeam.Home, PossessionTeamAdv.EQ].Add(this[list.PeriodId, possessionTeam, PossessionZoneTeam.Home, PossessionTeamAdv.EQ]);
            // The whole-game row for this team accumulates each of its 16 cells across all
            // periods, starting with the Home EQ cell on the line above.
            this[0, possessionTeam, PossessionZoneTeam.Home, PossessionTeamAdv.PP].Add(this[list.PeriodId, possessionTeam, PossessionZoneTeam.Home, PossessionTeamAdv.PP]);
            this[0, possessionTeam, PossessionZoneTeam.Home, PossessionTeamAdv.SH].Add(this[list.PeriodId, possessionTeam, PossessionZoneTeam.Home, PossessionTeamAdv.SH]);
            this[0, possessionTeam, PossessionZoneTeam.Home, PossessionTeamAdv.Total].Add(this[list.PeriodId, possessionTeam, PossessionZoneTeam.Home, PossessionTeamAdv.Total]);
            this[0, possessionTeam, PossessionZoneTeam.Neutral, PossessionTeamAdv.EQ].Add(this[list.PeriodId, possessionTeam, PossessionZoneTeam.Neutral, PossessionTeamAdv.EQ]);
            this[0, possessionTeam, PossessionZoneTeam.Neutral, PossessionTeamAdv.PP].Add(this[list.PeriodId, possessionTeam, PossessionZoneTeam.Neutral, PossessionTeamAdv.PP]);
            this[0, possessionTeam, PossessionZoneTeam.Neutral, PossessionTeamAdv.SH].Add(this[list.PeriodId, possessionTeam, PossessionZoneTeam.Neutral, PossessionTeamAdv.SH]);
            this[0, possessionTeam, PossessionZoneTeam.Neutral, PossessionTeamAdv.Total].Add(this[list.PeriodId, possessionTeam, PossessionZoneTeam.Neutral, PossessionTeamAdv.Total]);
            this[0, possessionTeam, PossessionZoneTeam.Guest, PossessionTeamAdv.EQ].Add(this[list.PeriodId, possessionTeam, PossessionZoneTeam.Guest, PossessionTeamAdv.EQ]);
            this[0, possessionTeam, PossessionZoneTeam.Guest, PossessionTeamAdv.PP].Add(this[list.PeriodId, possessionTeam, PossessionZoneTeam.Guest, PossessionTeamAdv.PP]);
            this[0, possessionTeam, PossessionZoneTeam.Guest, PossessionTeamAdv.SH].Add(this[list.PeriodId, possessionTeam, PossessionZoneTeam.Guest, PossessionTeamAdv.SH]);
            this[0, possessionTeam, PossessionZoneTeam.Guest, PossessionTeamAdv.Total].Add(this[list.PeriodId, possessionTeam, PossessionZoneTeam.Guest, PossessionTeamAdv.Total]);
            this[0, possessionTeam, PossessionZoneTeam.Total, PossessionTeamAdv.EQ].Add(this[list.PeriodId, possessionTeam, PossessionZoneTeam.Total, PossessionTeamAdv.EQ]);
            this[0, possessionTeam, PossessionZoneTeam.Total, PossessionTeamAdv.PP].Add(this[list.PeriodId, possessionTeam, PossessionZoneTeam.Total, PossessionTeamAdv.PP]);
            this[0, possessionTeam, PossessionZoneTeam.Total, PossessionTeamAdv.SH].Add(this[list.PeriodId, possessionTeam, PossessionZoneTeam.Total, PossessionTeamAdv.SH]);
            this[0, possessionTeam, PossessionZoneTeam.Total, PossessionTeamAdv.Total].Add(this[list.PeriodId, possessionTeam, PossessionZoneTeam.Total, PossessionTeamAdv.Total]);

            //Game/Total
            this[0, PossessionTeam.Total, PossessionZoneTeam.Home, PossessionTeamAdv.Total].Add(this[list.PeriodId, possessionTeam, PossessionZoneTeam.Home, PossessionTeamAdv.Total]);
            // With the line above, the whole-game Total-team row collects all-situation time per
            // zone from both teams over every period.
            this[0, PossessionTeam.Total, PossessionZoneTeam.Neutral, PossessionTeamAdv.Total].Add(this[list.PeriodId, possessionTeam, PossessionZoneTeam.Neutral, PossessionTeamAdv.Total]);
            this[0, PossessionTeam.Total, PossessionZoneTeam.Guest, PossessionTeamAdv.Total].Add(this[list.PeriodId, possessionTeam, PossessionZoneTeam.Guest, PossessionTeamAdv.Total]);
            this[0, PossessionTeam.Total, PossessionZoneTeam.Total, PossessionTeamAdv.Total].Add(this[list.PeriodId, possessionTeam, PossessionZoneTeam.Total, PossessionTeamAdv.Total]);


        }
        /// <summary>
        /// Splits one team's time in one situation across the three zones. Each zone's percentage
        /// is its time against the sum of Home, Neutral and Guest. For example, times of 30, 45 and
        /// 15 give v = 90, and the Home cell gets 30 against 90. The Total-zone cell is left out of
        /// both the sum and the output.
        /// </summary>
        private void setPercentage(int pnr, PossessionTeam team, PossessionTeamAdv adv)
        {

            int v = this[pnr, team, PossessionZoneTeam.Home, adv].Time + this[pnr, team, PossessionZoneTeam.Neutral, adv].Time + this[pnr, team, PossessionZoneTeam.Guest, adv].Time;

            // With no time at all the percentages keep their current values rather than dividing
            // by zero. Missing cells were still created by the reads above.
            if (v == 0)
            {
                return;
            }

            this[pnr, team, PossessionZoneTeam.Home, adv].Percentage = this[pnr, team, PossessionZoneTeam.Home, adv].Time.ToPercent(v);
            this[pnr, team, PossessionZoneTeam.Neutral, adv].Percentage = this[pnr, team, PossessionZoneTeam.Neutral, adv].Time.ToPercent(v);
            this[pnr, team, PossessionZoneTeam.Guest, adv].Percentage = this[pnr, team, PossessionZoneTeam.Guest, adv].Time.ToPercent(v);

        }

        /// <summary>
        /// Fills two kinds of percentage for one period, or for the whole game when given 0. First
        /// come zone shares within each team and situation, then each team's share of the combined
        /// time.
        /// </summary>
        private void setPeriodPercentage(int periodnr)
        {

            setPercentage(periodnr, PossessionTeam.Home, PossessionTeamAdv.EQ);
            setPercentage(periodnr, PossessionTeam.Home, PossessionTeamAdv.PP);
            setPercentage(periodnr, PossessionTeam.Home, PossessionTeamAdv.SH);
            setPercentage(periodnr, PossessionTeam.Home, PossessionTeamAdv.Total);
            setPercentage(periodnr, PossessionTeam.Guest, PossessionTeamAdv.EQ);
            setPercentage(periodnr, PossessionTeam.Guest, PossessionTeamAdv.PP);
            setPercentage(periodnr, PossessionTeam.Guest, PossessionTeamAdv.SH);
            setPercentage(periodnr, PossessionTeam.Guest, PossessionTeamAdv.Total);
            // The Total-team row only has its all-situation cells filled, so only that situation
            // is split.
            setPercentage(periodnr, PossessionTeam.Total, PossessionTeamAdv.Total);

            // Team shares use the sum of both teams' total time as the base. For example, home 600
            // and guest 400 give v = 1000, so home Total gets 600 against 1000, and the Total-team
            // Total cell is fixed at 100. These Total-zone percentages are shares of both teams'
            // time, unlike the zone cells set above, which are shares of one team's time.
            int v = this[periodnr, PossessionTeam.Home, PossessionZoneTeam.Total, PossessionTeamAdv.Total].Time + this[periodnr, PossessionTeam.Guest, PossessionZoneTeam.Total, PossessionTeamAdv.Total].Time;
            if (v != 0)
            {
                this[periodnr, PossessionTeam.Total, PossessionZoneTeam.Total, PossessionTeamAdv.Total].Percentage = 100;
                this[periodnr, PossessionTeam.Home, PossessionZoneTeam.Total, PossessionTeamAdv.Total].Percentage = this[periodnr, PossessionTeam.Home, PossessionZoneTeam.Total, PossessionTeamAdv.Total].Time.ToPercent(v);
                this[periodnr, PossessionTeam.Guest, PossessionZoneTeam.Total, PossessionTeamAdv.Total].Percentage = this[periodnr, PossessionTeam.Guest, PossessionZoneTeam.Total, PossessionTeamAdv.Total].Time.ToPercent(v);

                // Each team's per-situation totals are also measured against the combined time v,
                // not against that team's own total, so home and guest situation figures share one
                // base and can be compared directly.
                this[periodnr, PossessionTeam.Home, PossessionZoneTeam.Total, PossessionTeamAdv.EQ].Percentage = this[periodnr, PossessionTeam.Home, PossessionZoneTeam.Total, PossessionTeamAdv.EQ].Time.ToPercent(v);
                this[periodnr, PossessionTeam.Home, PossessionZoneTeam.Total, PossessionTeamAdv.PP].Percentage = this[periodnr, PossessionTeam.Home, PossessionZoneTeam.Total, PossessionTeamAdv.PP].Time.ToPercent(v);
                this[periodnr, PossessionTeam.Home, PossessionZoneTeam.Total, PossessionTeamAdv.SH].Percentage = this[periodnr, PossessionTeam.Home, PossessionZoneTeam.Total, PossessionTeamAdv.SH].Time.ToPercent(v);


                this[periodnr, PossessionTeam.Guest, PossessionZoneTeam.Total, PossessionTeamAdv.EQ].Percentage = this[periodnr, PossessionTeam.Guest, PossessionZoneTeam.Total, PossessionTeamAdv.EQ].Time.ToPercent(v);
                this[periodnr, PossessionTeam.Guest, PossessionZoneTeam.Total, PossessionTeamAdv.PP].Percentage = this[periodnr, PossessionTeam.Guest, PossessionZoneTeam.Total, PossessionTeamAdv.PP].Time.ToPercent(v);
                this[periodnr, PossessionTeam.Guest, PossessionZoneTeam.Total, PossessionTeamAdv.SH].Percentage = this[periodnr, PossessionTeam.Guest, PossessionZoneTeam.Total, PossessionTeamAdv.SH].Time.ToPercent(v);
            }

        }


    }
}
