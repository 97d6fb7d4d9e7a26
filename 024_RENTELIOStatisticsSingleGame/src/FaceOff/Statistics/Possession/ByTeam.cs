/*
 * Builds a table of possession times and percentages for one game, keyed by period, team, zone and
 * manpower situation. SetData allocates the table and passes each period's home and guest
 * possession to setPeriodData. That method stores the values by team-relative zone and rolls them
 * up into a combined-team row and into period 0, which holds the whole game. setPeriodPercentage
 * then fills in percentages for each period and, after the loop, for period 0. The indexer returns
 * null and ignores writes until SetData has run, and it creates empty cells the first time they
 * are read.
 */
using System.Collections.Generic;
using System.Linq;

using RENTELIO.Base.Extensions;
using RENTELIO.Statistics.SingleGame.FaceOff.Domain;
using RENTELIO.Statistics.SingleGame.FaceOff.Statistics.Possession.Calculate;

namespace RENTELIO.Statistics.SingleGame.FaceOff.Statistics.Possession
{
    public class ByTeam
    {
        /// <summary>
        /// Dimensions are period (0 is the game sum, 1 to Periods.Count are single periods), team
        /// (3 slots), zone (4 slots) and advantage (4 slots); the enum values are cast straight to
        /// indices, so they must stay inside those sizes.
        /// </summary>
        private TimeInfo[,,,] _PossessionByTeam;
        /// <summary>
        /// Reading a cell always gives an object once SetData has run, so callers and the roll-up
        /// code can call Add or set Percentage on a cell that was never filled.
        /// </summary>
        public TimeInfo this[int periodnr, PossessionTeam team, PossessionZoneType zone, PossessionTeamAdv adv]
        {
            get
            {
                // Before SetData allocates the array there is no table, so reads give null rather
                // than throwing.
                if (_PossessionByTeam == null)
                    return null;
                var pti = _PossessionByTeam[periodnr, (int)team, (int)zone, (int)adv];
                // A missing cell is created and stored on first read, so later reads return the
                // same object and accumulate into it.
                if (pti == null)
                {
                    pti = new TimeInfo();
                    _PossessionByTeam[periodnr, (int)team, (int)zone, (int)adv] = pti;
                }
                return pti;
            }
            set
            {
                // Writes made before SetData are silently dropped.
                if (_PossessionByTeam == null)
                    return;
                _PossessionByTeam[periodnr, (int)team, (int)zone, (int)adv] = value;
            }
        }

        /// <summary>
        /// Rebuilds the whole table; calling it again discards all earlier values. A period Number
        /// larger than Periods.Count would fall outside the array.
        /// </summary>
        internal void SetData(Domain.Game domaingame, List<TeamPeriodPossession> homelist, List<TeamPeriodPossession> guestlist)
        {
            var maxperiod = domaingame.Periods.Count;
            // One extra period slot is added because index 0 is used for the game totals, not for
            // a real period.
            _PossessionByTeam = new TimeInfo[maxperiod + 1, 3, 4, 4];
            foreach (Period p in domaingame.Periods)
            {
                // SingleOrDefault gives null when a side has no entry for the period, which
                // setPeriodData skips, and throws if the list holds two entries with the same
                // PeriodId. The period supplies each side's own offensive and defensive zone, so
                // the stored figures are relative to that team.
                setPeriodData(homelist.SingleOrDefault(x => x.PeriodId == p.Number), p.GetOffensiveZone(Base.Enums.GameEnums.HomeGuest.Home), p.GetDefensiveZone(Base.Enums.GameEnums.HomeGuest.Home), PossessionTeam.Home);
                setPeriodData(guestlist.SingleOrDefault(x => x.PeriodId == p.Number), p.GetOffensiveZone(Base.Enums.GameEnums.HomeGuest.Guest), p.GetDefensiveZone(Base.Enums.GameEnums.HomeGuest.Guest), PossessionTeam.Guest);
                // Percentages for a period are computed right after both sides are filled, because
                // they need home and guest times together.
                setPeriodPercentage(p.Number);
            }
            // Period 0 is handled only after the loop, once every period has been added into it.
            setPeriodPercentage(0);
        }

        /// <summary>
        /// Copies one side's figures for one period into the table, then adds them into the
        /// combined-team row of that period and into period 0. The target period is taken from
        /// list.PeriodId.
        /// </summary>
        private void setPeriodData(TeamPeriodPossession list, Base.Enums.GameEnums.Zone oz, Base.Enums.GameEnums.Zone dz, PossessionTeam possessionTeam)
        {
            // A side with no data for the period leaves its cells empty and adds nothing to the
            // totals.
            if (list == null)
                return;
            // Assignment replaces the cell, so these per-team values are set once per period, not
            // accumulated.
            this[list.PeriodId, possessionTeam, PossessionZoneType.Offensive, PossessionTeamAdv.EQ] = list[oz, Base.Enums.GameEnums.TeamAdvantage.EQ].ToPTI();
            this[list.PeriodId, possessionTeam, PossessionZoneType.Offensive, PossessionTeamAdv.PP] = list[oz, Base.Enums.GameEnums.TeamAdvantage.PP].ToPTI();
            this[list.PeriodId, possessionTeam, PossessionZoneType.Offensive, PossessionTeamAdv.SH] = list[oz, Base.Enums.GameEnums.TeamAdvantage.SH].ToPTI();
            // The Total advantage column comes from the zone-only indexer of the source, not from
            // summing EQ, PP and SH here.
            this[list.PeriodId, possessionTeam, PossessionZoneType.Offensive, PossessionTeamAdv.Total] = list[oz].ToPTI();

            this[list.PeriodId, possessionTeam, PossessionZoneType.Neutral, PossessionTeamAdv.EQ] = list[Base.Enums.GameEnums.Zone.Neutral, Base.Enums.GameEnums.TeamAdvantage.EQ].ToPTI();
            this[list.PeriodId, possessionTeam, PossessionZoneType.Neutral, PossessionTeamAdv.PP] = list[Base.Enums.GameEnums.Zone.Neutral, Base.Enums.GameEnums.TeamAdvantage.PP].ToPTI();
            this[list.PeriodId, possessionTeam, PossessionZoneType.Neutral, PossessionTeamAdv.SH] = list[Base.Enums.GameEnums.Zone.Neutral, Base.Enums.GameEnums.TeamAdvantage.SH].ToPTI();
            this[list.PeriodId, possessionTeam, PossessionZoneType.Neutral, PossessionTeamAdv.Total] = list[Base.Enums.GameEnums.Zone.Neutral].ToPTI();

            this[list.PeriodId, possessionTeam, PossessionZoneType.Defensive, PossessionTeamAdv.EQ] = list[dz, Base.Enums.GameEnums.TeamAdvantage.EQ].ToPTI();
            this[list.PeriodId, possessionTeam, PossessionZoneType.Defensive, PossessionTeamAdv.PP] = list[dz, Base.Enums.GameEnums.TeamAdvantage.PP].ToPTI();
            this[list.PeriodId, possessionTeam, PossessionZoneType.Defensive, PossessionTeamAdv.SH] = list[dz, Base.Enums.GameEnums.TeamAdvantage.SH].ToPTI();
            this[list.PeriodId, possessionTeam, PossessionZoneType.Defensive, PossessionTeamAdv.Total] = list[dz].ToPTI();

            this[list.PeriodId, possessionTeam, PossessionZoneType.Total, PossessionTeamAdv.EQ] = list[Base.Enums.GameEnums.TeamAdvantage.EQ].ToPTI();
            this[list.PeriodId, possessionTeam, PossessionZoneType.Total, PossessionTeamAdv.PP] = list[Base.Enums.GameEnums.TeamAdvantage.PP].ToPTI();
            this[list.PeriodId, possessionTeam, PossessionZoneType.Total, PossessionTeamAdv.SH] = list[Base.Enums.GameEnums.TeamAdvantage.SH].ToPTI();
            this[list.PeriodId, possessionTeam, PossessionZoneType.Total, PossessionTeamAdv.Total] = list.Total.ToPTI();

            // Only the Total advantage column is rolled into the combined-team row. Both sides add
            // into the same cells, so after home and guest have run the row holds their sum. Its
            // EQ, PP and SH cells are never filled.
            this[list.PeriodId, PossessionTeam.Total, PossessionZoneType.Offensive, PossessionTeamAdv.Total].Add(this[list.PeriodId, possessionTeam, PossessionZoneType.Offensive, PossessionTeamAdv.Total]);
            this[list.PeriodId, PossessionTeam.Total, PossessionZoneType.Neutral, PossessionTeamAdv.Total].Add(this[list.PeriodId, possessionTeam, PossessionZoneType.Neutral, PossessionTeamAdv.Total]);
            this[list.PeriodId, PossessionTeam.Total, PossessionZoneType.Defensive, PossessionTeamAdv.Total].Add(this[list.PeriodId, possessionTeam, PossessionZoneType.Defensive, PossessionTeamAdv.Total]);
            this[list.PeriodId, PossessionTeam.Total, PossessionZoneType.Total, PossessionTeamAdv.Total].Add(this[list.PeriodId, possessionTeam, PossessionZoneType.Total, PossessionTeamAdv.Total]);

            // Every one of the side's 16 cells is added into period 0. Game totals build up as the
            // SetData loop visits each period.
            this[0, possessionTeam, PossessionZoneType.Offensive, PossessionTeamAdv.EQ].Add(this[list.PeriodId, possessionTeam, PossessionZoneType.Offensive, PossessionTeamAdv.EQ]);
            this[0, possessionTeam, PossessionZoneType.Offensive, PossessionTeamAdv.PP].Add(this[list.PeriodId, possessionTeam, PossessionZoneType.Offensive, PossessionTeamAdv.PP]);
            this[0, possessionTeam, PossessionZoneType.Offensive, PossessionTeamAdv.SH].Add(this[list.PeriodId, possessionTeam, PossessionZoneType.Offensive, PossessionTeamAdv.SH]);
            this[0, possessionTeam, PossessionZoneType.Offensive, PossessionTeamAdv.Total].Add(this[list.PeriodId, possessionTeam, PossessionZoneType.Offensive, PossessionTeamAdv.Total]);

            this[0, possessionTeam, PossessionZoneType.Neutral, PossessionTeamAdv.EQ].Add(this[list.PeriodId, possessionTeam, PossessionZoneType.Neutral, PossessionTeamAdv.EQ]);
            this[0, possessionTeam, PossessionZoneType.Neutral, PossessionTeamAdv.PP].Add(this[list.PeriodId, possessionTeam, PossessionZoneType.Neutral, PossessionTeamAdv.PP]);
            this[0, possessionTeam, PossessionZoneType.Neutral, PossessionTeamAdv.SH].Add(this[list.PeriodId, possessionTeam, PossessionZoneType.Neutral, PossessionTeamAdv.SH]);
            this[0, possessionTeam, PossessionZoneType.Neutral, PossessionTeamAdv.Total].Add(this[list.PeriodId, possessionTeam, PossessionZoneType.Neutral, PossessionTeamAdv.Total]);

            this[0, possessionTeam, PossessionZoneType.Defensive, PossessionTeamAdv.EQ].Add(this[list.PeriodId, possessionTeam, PossessionZoneType.Defensive, PossessionTeamAdv.EQ]);
            this[0, possessionTeam, PossessionZoneType.Defensive, PossessionTeamAdv.PP].Add(this[list.PeriodId, possessionTeam, PossessionZoneType.Defensive, PossessionTeamAdv.PP]);
            this[0, possessionTeam, PossessionZoneType.Defensive, PossessionTeamAdv.SH].Add(this[list.PeriodId, possessionTeam, PossessionZoneType.Defensive, PossessionTeamAdv.SH]);
            this[0, possessionTeam, PossessionZoneType.Defensive, PossessionTeamAdv.Total].Add(this[list.PeriodId, possessionTeam, PossessionZoneType.Defensive, PossessionTeamAdv.Total]);

            this[0, possessionTeam, PossessionZoneType.Total, PossessionTeamAdv.EQ].Add(this[list.PeriodId, possessionTeam, PossessionZoneType.Total, PossessionTeamAdv.EQ]);
            this[0, possessionTeam, PossessionZoneType.Total, PossessionTeamAdv.PP].Add(this[list.PeriodId, possessionTeam, PossessionZoneType.Total, PossessionTeamAdv.PP]);
            this[0, possessionTeam, PossessionZoneType.Total, PossessionTeamAdv.SH].Add(this[list.PeriodId, possessionTeam, PossessionZoneType.Total, PossessionTeamAdv.SH]);
            this[0, possessionTeam, PossessionZoneType.Total, PossessionTeamAdv.Total].Add(this[list.PeriodId, possessionTeam, PossessionZoneType.Total, PossessionTeamAdv.Total]);

            // The game-level combined-team row also takes only the Total advantage column,
            // matching the per-period roll-up above.
            this[0, PossessionTeam.Total, PossessionZoneType.Offensive, PossessionTeamAdv.Total].Add(this[list.PeriodId, possessionTeam, PossessionZoneType.Offensive, PossessionTeamAdv.Total]);
            this[0, PossessionTeam.Total, PossessionZoneType.Neutral, PossessionTeamAdv.Total].Add(this[list.PeriodId, possessionTeam, PossessionZoneType.Neutral, PossessionTeamAdv.Total]);
            this[0, PossessionTeam.Total, PossessionZoneType.Defensive, PossessionTeamAdv.Total].Add(this[list.PeriodId, possessionTeam, PossessionZoneType.Defensive, PossessionTeamAdv.Total]);
            this[0, PossessionTeam.Total, PossessionZoneType.Total, PossessionTeamAdv.Total].Add(this[list.PeriodId, possessionTeam, PossessionZoneType.Total, PossessionTeamAdv.Total]);
        }


        /// <summary>
        /// Sets each zone's share of the team's time in the three real zones for one advantage
        /// column. The Total zone's own Percentage is left alone here.
        /// </summary>
        private void setPercentage(int pnr, PossessionTeam team, PossessionTeamAdv adv)
        {
            // Time is summed as an int over Offensive, Neutral and Defensive only. For example,
            // times 120, 60 and 120 give a total of 300.
            int total = this[pnr, team, PossessionZoneType.Offensive, adv].Time + this[pnr, team, PossessionZoneType.Neutral, adv].Time + this[pnr, team, PossessionZoneType.Defensive, adv].Time;
            // Skipping a zero total avoids dividing by zero, so empty periods or columns keep
            // whatever Percentage they had.
            if (total == 0)
                return;
            // Continuing the example, the offensive cell stores 120.ToPercent(300), its share of
            // the 300.
            this[pnr, team, PossessionZoneType.Offensive, adv].Percentage = this[pnr, team, PossessionZoneType.Offensive, adv].Time.ToPercent(total);
            this[pnr, team, PossessionZoneType.Neutral, adv].Percentage = this[pnr, team, PossessionZoneType.Neutral, adv].Time.ToPercent(total);
            this[pnr, team, PossessionZoneType.Defensive, adv].Percentage = this[pnr, team, PossessionZoneType.Defensive, adv].Time.ToPercent(total);
        }

        /// <summary>
        /// Fills all percentage columns for one period, or for the game when periodnr is 0.
        /// </summary>
        private void setPeriodPercentage(int periodnr)
        {
            // The zone split is computed for each advantage column of each side.
            setPercentage(periodnr, PossessionTeam.Home, PossessionTeamAdv.EQ);
            setPercentage(periodnr, PossessionTeam.Home, PossessionTeamAdv.PP);
            setPercentage(periodnr, PossessionTeam.Home, PossessionTeamAdv.SH);
            setPercentage(periodnr, PossessionTeam.Home, PossessionTeamAdv.Total);

            setPercentage(periodnr, PossessionTeam.Guest, PossessionTeamAdv.EQ);
            setPercentage(periodnr, PossessionTeam.Guest, PossessionTeamAdv.PP);
            setPercentage(periodnr, PossessionTeam.Guest, PossessionTeamAdv.SH);
            setPercentage(periodnr, PossessionTeam.Guest, PossessionTeamAdv.Total);

            // The combined-team row gets only the Total column, since its EQ, PP and SH cells hold
            // no time.
            setPercentage(periodnr, PossessionTeam.Total, PossessionTeamAdv.Total);

            // The whole-period base is home plus guest total time; the percentages below are
            // shares of both teams together.
            int ptotal = this[periodnr, PossessionTeam.Home, PossessionZoneType.Total, PossessionTeamAdv.Total].Time + this[periodnr, PossessionTeam.Guest, PossessionZoneType.Total, PossessionTeamAdv.Total].Time;

            // With no possession time for either side, the team shares are left unset.
            if (ptotal == 0)
                return;
            // The combined total is by definition the whole, and the two sides get their share of
            // ptotal; for example, home 600 and guest 400 give a ptotal of 1000.
            this[periodnr, PossessionTeam.Total, PossessionZoneType.Total, PossessionTeamAdv.Total].Percentage = 100;
            this[periodnr, PossessionTeam.Home, PossessionZoneType.Total, PossessionTeamAdv.Total].Percentage = this[periodnr, PossessionTeam.Home, PossessionZoneType.Total, PossessionTeamAdv.Total].Time.ToPercent(ptotal);
            this[periodnr, PossessionTeam.Guest, PossessionZoneType.Total, PossessionTeamAdv.Total].Percentage = this[periodnr, PossessionTeam.Guest, PossessionZoneType.Total, PossessionTeamAdv.Total].Time.ToPercent(ptotal);

            // EQ, PP and SH are measured against ptotal, not against the side's own time. In the
            // example above, a home PP time of 100 gets 100.ToPercent(1000).
            this[periodnr, PossessionTeam.Home, PossessionZoneType.Total, PossessionTeamAdv.EQ].Percentage = this[periodnr, PossessionTeam.Home, PossessionZoneType.Total, PossessionTeamAdv.EQ].Time.ToPercent(ptotal);
            this[periodnr, PossessionTeam.Home, PossessionZoneType.Total, PossessionTeamAdv.PP].Percentage = this[periodnr, PossessionTeam.Home, PossessionZoneType.Total, PossessionTeamAdv.PP].Time.ToPercent(ptotal);
            this[periodnr, PossessionTeam.Home, PossessionZoneType.Total, PossessionTeamAdv.SH].Percentage = this[periodnr, PossessionTeam.Home, PossessionZoneType.Total, PossessionTeamAdv.SH].Time.ToPercent(ptotal);

            this[periodnr, PossessionTeam.Guest, PossessionZoneType.Total, PossessionTeamAdv.EQ].Percentage = this[periodnr, PossessionTeam.Guest, PossessionZoneType.Total, PossessionTeamAdv.EQ].Time.ToPercent(ptotal);
            this[periodnr, PossessionTeam.Guest, PossessionZoneType.Total, PossessionTeamAdv.PP].Percentage = this[periodnr, PossessionTeam.Guest, PossessionZoneType.Total, PossessionTeamAdv.PP].Time.ToPercent(ptotal);
            this[periodnr, PossessionTeam.Guest, PossessionZoneType.Total, PossessionTeamAdv.SH].Percentage = this[periodnr, PossessionTeam.Guest, PossessionZoneType.Total, PossessionTeamAdv.SH].Time.ToPercent(ptotal);
        }
    }
}
