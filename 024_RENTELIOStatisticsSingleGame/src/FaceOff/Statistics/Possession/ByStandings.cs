/*
 * Builds a table of possession times and percentages for one game, split by period, by team (home,
 * guest, combined), by zone relative to that team (offensive, neutral, defensive, all) and by
 * score situation (tied, leading, trailing, all). SetData must run first; until then the indexer
 * reads null and ignores writes. For each period it copies each team's data into the table and
 * folds it into the combined-team cells and into the whole-game row at index 0. It then derives
 * that period's percentages. Row 0's percentages are computed only after every period has been
 * added to it.
 */
using System.Collections.Generic;
using System.Linq;
using RENTELIO.Base.Enums;
using RENTELIO.Base.Extensions;
using RENTELIO.Statistics.SingleGame.FaceOff.Domain;
using RENTELIO.Statistics.SingleGame.FaceOff.Statistics.Possession.Calculate;

namespace RENTELIO.Statistics.SingleGame.FaceOff.Statistics.Possession
{
    /// <summary>
    /// An instance stays empty until SetData runs; a second SetData call replaces the whole table.
    /// </summary>
    public class ByStandings
    {
		#region Properties

		/// <summary>
		/// Indexed as [period, team, zone, standing]. The enum arguments are cast to int, so team
		/// must fall within 0–2 and zone and standing within 0–3, or the array access throws.
		/// </summary>
		private TimeInfo[,,,] _PossessionByStandings;
		/// <summary>
		/// Reading an empty slot creates and stores a blank TimeInfo. This lets callers and the Add
		/// calls below use any cell without null checks. Writes replace the stored instance.
		/// </summary>
		public TimeInfo this[int periodnr, PossessionTeam team, PossessionZoneType zone, PossessionTeamStanding standing]
		{
			get
			{
				// Before SetData there is no table, so reads return null rather than throwing.
				if (_PossessionByStandings == null)
					return null;

				var ret = _PossessionByStandings[periodnr, (int)team, (int)zone, (int)standing];
				if (ret == null)
				{
					ret = new TimeInfo();
					_PossessionByStandings[periodnr, (int)team, (int)zone, (int)standing] = ret;
				}

				return ret;
			}
			set
			{
				// Writes made before SetData are silently dropped.
				if (_PossessionByStandings == null)
					return;

				_PossessionByStandings[periodnr, (int)team, (int)zone, (int)standing] = value;
			}
		}
		#endregion

		internal void SetData(Domain.Game domaingame,
			List<TeamPeriodPossession> homelist,
			List<TeamPeriodPossession> guestlist)
		{
			var periodcount = domaingame.Periods.Count;

			// There is one row per period, plus row 0 for the whole game. Period numbers are used
			// directly as row indices, so they must lie between 1 and the period count.
			_PossessionByStandings = new TimeInfo[periodcount + 1, 3, 4, 4];

			foreach (var p in domaingame.Periods)
			{
				// Both teams must be written before setPeriodPercentage runs for this period,
				// because the combined-team cells and the home+guest sum depend on both.
				// SingleOrDefault yields null when a team has no entry for the period, and that
				// team is then skipped. It throws if a team has more than one entry.
				setPeriodData(
					homelist.SingleOrDefault(x => x.PeriodId == p.Number),
					p.GetOffensiveZone(GameEnums.HomeGuest.Home),
					p.GetDefensiveZone(GameEnums.HomeGuest.Home),
					PossessionTeam.Home
					);

				setPeriodData(
					guestlist.SingleOrDefault(x => x.PeriodId == p.Number),
					p.GetOffensiveZone(GameEnums.HomeGuest.Guest),
					p.GetDefensiveZone(GameEnums.HomeGuest.Guest),
					PossessionTeam.Guest
					);
				setPeriodPercentage(p.Number);
			}

			// By this point row 0 has received every period's Adds, so its percentages are worked
			// out last. Doing this inside the loop would give shares of a partial game.
			setPeriodPercentage(0);
		}

		/// <summary>
		/// Converts one team's data for one period into the table. oz and dz are the rink zones
		/// that count as this team's offensive and defensive zones in this period, so the same rink
		/// zone lands under Offensive for one team and under Defensive for the other. Null input
		/// leaves the team's cells untouched.
		/// </summary>
		private void setPeriodData(
			TeamPeriodPossession list,
			GameEnums.Zone oz,
			GameEnums.Zone dz,
			PossessionTeam possessionTeam)
		{
			if (list == null)
				return;
			// Each cell is replaced with the ToPTI result of the matching source figure. The Total
			// standing comes from the zone-only source indexer and the Total zone from the
			// standing-only one; neither is summed from the cells here.
			this[list.PeriodId, possessionTeam, PossessionZoneType.Offensive, PossessionTeamStanding.Tied] = list[oz, GameEnums.TeamStandingType.Tied].ToPTI();
			this[list.PeriodId, possessionTeam, PossessionZoneType.Offensive, PossessionTeamStanding.Trailing] = list[oz, GameEnums.TeamStandingType.Trailing].ToPTI();
			this[list.PeriodId, possessionTeam, PossessionZoneType.Offensive, PossessionTeamStanding.Leading] = list[oz, GameEnums.TeamStandingType.Leading].ToPTI();
			this[list.PeriodId, possessionTeam, PossessionZoneType.Offensive, PossessionTeamStanding.Total] = list[oz].ToPTI();

			this[list.PeriodId, possessionTeam, PossessionZoneType.Neutral, PossessionTeamStanding.Tied] = list[GameEnums.Zone.Neutral, GameEnums.TeamStandingType.Tied].ToPTI();
			this[list.PeriodId, possessionTeam, PossessionZoneType.Neutral, PossessionTeamStanding.Leading] = list[GameEnums.Zone.Neutral, GameEnums.TeamStandingType.Leading].ToPTI();
			this[list.PeriodId, possessionTeam, PossessionZoneType.Neutral, PossessionTeamStanding.Trailing] = list[GameEnums.Zone.Neutral, GameEnums.TeamStandingType.Trailing].ToPTI();
			this[list.PeriodId, possessionTeam, PossessionZoneType.Neutral, PossessionTeamStanding.Total] = list[GameEnums.Zone.Neutral].ToPTI();

			this[list.PeriodId, possessionTeam, PossessionZoneType.Defensive, PossessionTeamStanding.Tied] = list[dz, GameEnums.TeamStandingType.Tied].ToPTI();
			this[list.PeriodId, possessionTeam, PossessionZoneType.Defensive, PossessionTeamStanding.Leading] = list[dz, GameEnums.TeamStandingType.Leading].ToPTI();
			this[list.PeriodId, possessionTeam, PossessionZoneType.Defensive, PossessionTeamStanding.Trailing] = list[dz, GameEnums.TeamStandingType.Trailing].ToPTI();
			this[list.PeriodId, possessionTeam, PossessionZoneType.Defensive, PossessionTeamStanding.Total] = list[dz].ToPTI();

			this[list.PeriodId, possessionTeam, PossessionZoneType.Total, PossessionTeamStanding.Tied] = list[GameEnums.TeamStandingType.Tied].ToPTI();
			this[list.PeriodId, possessionTeam, PossessionZoneType.Total, PossessionTeamStanding.Leading] = list[GameEnums.TeamStandingType.Leading].ToPTI();
			this[list.PeriodId, possessionTeam, PossessionZoneType.Total, PossessionTeamStanding.Trailing] = list[GameEnums.TeamStandingType.Trailing].ToPTI();
			this[list.PeriodId, possessionTeam, PossessionZoneType.Total, PossessionTeamStanding.Total] = list.Total.ToPTI();
			// The combined-team cells for the period receive only the all-standings totals, so
			// PossessionTeam.Total holds nothing under Tied, Leading or Trailing. With both teams
			// present, home offensive 300 and guest offensive 200 accumulate to 500 in this cell.
			this[list.PeriodId, PossessionTeam.Total, PossessionZoneType.Offensive, PossessionTeamStanding.Total].Add(this[list.PeriodId, possessionTeam, PossessionZoneType.Offensive, PossessionTeamStanding.Total]);
			this[list.PeriodId, PossessionTeam.Total, PossessionZoneType.Neutral, PossessionTeamStanding.Total].Add(this[list.PeriodId, possessionTeam, PossessionZoneType.Neutral, PossessionTeamStanding.Total]);
			this[list.PeriodId, PossessionTeam.Total, PossessionZoneType.Defensive, PossessionTeamStanding.Total].Add(this[list.PeriodId, possessionTeam, PossessionZoneType.Defensive, PossessionTeamStanding.Total]);
			this[list.PeriodId, PossessionTeam.Total, PossessionZoneType.Total, PossessionTeamStanding.Total].Add(this[list.PeriodId, possessionTeam, PossessionZoneType.Total, PossessionTeamStanding.Total]);
			// All sixteen of this team's cells for this period are added into row 0. This is how
			// the whole-game figures accumulate across the loop in SetData.
			this[0, possessionTeam, PossessionZoneType.Offensive, PossessionTeamStanding.Tied].Add(this[list.PeriodId, possessionTeam, PossessionZoneType.Offensive, PossessionTeamStanding.Tied]);
			this[0, possessionTeam, PossessionZoneType.Offensive, PossessionTeamStanding.Leading].Add(this[list.PeriodId, possessionTeam, PossessionZoneType.Offensive, PossessionTeamStanding.Leading]);
			this[0, possessionTeam, PossessionZoneType.Offensive, PossessionTeamStanding.Trailing].Add(this[list.PeriodId, possessionTeam, PossessionZoneType.Offensive, PossessionTeamStanding.Trailing]);
			this[0, possessionTeam, PossessionZoneType.Offensive, PossessionTeamStanding.Total].Add(this[list.PeriodId, possessionTeam, PossessionZoneType.Offensive, PossessionTeamStanding.Total]);
			this[0, possessionTeam, PossessionZoneType.Neutral, PossessionTeamStanding.Tied].Add(this[list.PeriodId, possessionTeam, PossessionZoneType.Neutral, PossessionTeamStanding.Tied]);
			this[0, possessionTeam, PossessionZoneType.Neutral, PossessionTeamStanding.Leading].Add(this[list.PeriodId, possessionTeam, PossessionZoneType.Neutral, PossessionTeamStanding.Leading]);
			this[0, possessionTeam, PossessionZoneType.Neutral, PossessionTeamStanding.Trailing].Add(this[list.PeriodId, possessionTeam, PossessionZoneType.Neutral, PossessionTeamStanding.Trailing]);
			this[0, possessionTeam, PossessionZoneType.Neutral, PossessionTeamStanding.Total].Add(this[list.PeriodId, possessionTeam, PossessionZoneType.Neutral, PossessionTeamStanding.Total]);
			this[0, possessionTeam, PossessionZoneType.Defensive, PossessionTeamStanding.Tied].Add(this[list.PeriodId, possessionTeam, PossessionZoneType.Defensive, PossessionTeamStanding.Tied]);
			this[0, possessionTeam, PossessionZoneType.Defensive, PossessionTeamStanding.Leading].Add(this[list.PeriodId, possessionTeam, PossessionZoneType.Defensive, PossessionTeamStanding.Leading]);
			this[0, possessionTeam, PossessionZoneType.Defensive, PossessionTeamStanding.Trailing].Add(this[list.PeriodId, possessionTeam, PossessionZoneType.Defensive, PossessionTeamStanding.Trailing]);
			this[0, possessionTeam, PossessionZoneType.Defensive, PossessionTeamStanding.Total].Add(this[list.PeriodId, possessionTeam, PossessionZoneType.Defensive, PossessionTeamStanding.Total]);
			this[0, possessionTeam, PossessionZoneType.Total, PossessionTeamStanding.Tied].Add(this[list.PeriodId, possessionTeam, PossessionZoneType.Total, PossessionTeamStanding.Tied]);
			this[0, possessionTeam, PossessionZoneType.Total, PossessionTeamStanding.Leading].Add(this[list.PeriodId, possessionTeam, PossessionZoneType.Total, PossessionTeamStanding.Leading]);
			this[0, possessionTeam, PossessionZoneType.Total, PossessionTeamStanding.Trailing].Add(this[list.PeriodId, possessionTeam, PossessionZoneType.Total, PossessionTeamStanding.Trailing]);
			this[0, possessionTeam, PossessionZoneType.Total, PossessionTeamStanding.Total].Add(this[list.PeriodId, possessionTeam, PossessionZoneType.Total, PossessionTeamStanding.Total]);
			// The whole-game combined-team totals are fed from each team's period totals,
			// mirroring the per-period block above.
			this[0, PossessionTeam.Total, PossessionZoneType.Offensive, PossessionTeamStanding.Total].Add(this[list.PeriodId, possessionTeam, PossessionZoneType.Offensive, PossessionTeamStanding.Total]);
			this[0, PossessionTeam.Total, PossessionZoneType.Neutral, PossessionTeamStanding.Total].Add(this[list.PeriodId, possessionTeam, PossessionZoneType.Neutral, PossessionTeamStanding.Total]);
			this[0, PossessionTeam.Total, PossessionZoneType.Defensive, PossessionTeamStanding.Total].Add(this[list.PeriodId, possessionTeam, PossessionZoneType.Defensive, PossessionTeamStanding.Total]);
			this[0, PossessionTeam.Total, PossessionZoneType.Total, PossessionTeamStanding.Total].Add(this[list.PeriodId, possessionTeam, PossessionZoneType.Total, PossessionTeamStanding.Total]);
		}

		/// <summary>
		/// Gives each of the three zones its share of the team's time under one standing. The Total
		/// zone is left out of the sum and gets no percentage here. For example, offensive 120,
		/// neutral 60 and defensive 120 make a sum of 300, so the offensive share is 120 of 300.
		/// </summary>
		private void setPercentage(int pnr, PossessionTeam team, PossessionTeamStanding adv)
		{
			var sum = this[pnr, team, PossessionZoneType.Offensive, adv].Time +
				 this[pnr, team, PossessionZoneType.Neutral, adv].Time +
				this[pnr, team, PossessionZoneType.Defensive, adv].Time;

			// A team with no time under this standing keeps whatever Percentage its cells already
			// had, and no division by zero occurs.
			if (sum == 0)
				return;

			this[pnr, team, PossessionZoneType.Offensive, adv].Percentage
				 = this[pnr, team, PossessionZoneType.Offensive, adv].Time.ToPercent(sum);
			this[pnr, team, PossessionZoneType.Neutral, adv].Percentage
				= this[pnr, team, PossessionZoneType.Neutral, adv].Time.ToPercent(sum);
			this[pnr, team, PossessionZoneType.Defensive, adv].Percentage
				= this[pnr, team, PossessionZoneType.Defensive, adv].Time.ToPercent(sum);
		}

		/// <summary>
		/// Zone shares are computed for each team and standing. For the combined team they are
		/// computed only under the all-standings total, since those are the only combined cells
		/// that are filled.
		/// </summary>
		private void setPeriodPercentage(int periodnr)
		{
			setPercentage(periodnr, PossessionTeam.Home, PossessionTeamStanding.Tied);
			setPercentage(periodnr, PossessionTeam.Home, PossessionTeamStanding.Leading);
			setPercentage(periodnr, PossessionTeam.Home, PossessionTeamStanding.Trailing);
			setPercentage(periodnr, PossessionTeam.Home, PossessionTeamStanding.Total);
			setPercentage(periodnr, PossessionTeam.Guest, PossessionTeamStanding.Tied);
			setPercentage(periodnr, PossessionTeam.Guest, PossessionTeamStanding.Leading);
			setPercentage(periodnr, PossessionTeam.Guest, PossessionTeamStanding.Trailing);
			setPercentage(periodnr, PossessionTeam.Guest, PossessionTeamStanding.Total);
			setPercentage(periodnr, PossessionTeam.Total, PossessionTeamStanding.Total);

			// The Total-zone cells, which setPercentage skips, are instead measured against both
			// teams' combined time. For example, home 1800 and guest 1200 give a sum of 3000, so
			// the home total is 1800 of 3000 and home tied is 600 of 3000. A team's standing
			// shares are therefore parts of the whole game, not of that team's own time.
			var sum = this[periodnr, PossessionTeam.Home, PossessionZoneType.Total, PossessionTeamStanding.Total].Time
				+ this[periodnr, PossessionTeam.Guest, PossessionZoneType.Total, PossessionTeamStanding.Total].Time;
			if (sum != 0)
			{
				// The combined cell is set to 100 directly rather than derived through ToPercent.
				this[periodnr, PossessionTeam.Total, PossessionZoneType.Total, PossessionTeamStanding.Total].Percentage = 100;

				this[periodnr, PossessionTeam.Home, PossessionZoneType.Total, PossessionTeamStanding.Total].Percentage =
				 this[periodnr, PossessionTeam.Home, PossessionZoneType.Total, PossessionTeamStanding.Total].Time.ToPercent(sum);
				this[periodnr, PossessionTeam.Guest, PossessionZoneType.Total, PossessionTeamStanding.Total].Percentage =
					this[periodnr, PossessionTeam.Guest, PossessionZoneType.Total, PossessionTeamStanding.Total].Time.ToPercent(sum);

				this[periodnr, PossessionTeam.Home, PossessionZoneType.Total, PossessionTeamStanding.Tied].Percentage =
				 this[periodnr, PossessionTeam.Home, PossessionZoneType.Total, PossessionTeamStanding.Tied].Time.ToPercent(sum);
				this[periodnr, PossessionTeam.Home, PossessionZoneType.Total, PossessionTeamStanding.Leading].Percentage =
					this[periodnr, PossessionTeam.Home, PossessionZoneType.Total, PossessionTeamStanding.Leading].Time.ToPercent(sum);
				this[periodnr, PossessionTeam.Home, PossessionZoneType.Total, PossessionTeamStanding.Trailing].Percentage =
					this[periodnr, PossessionTeam.Home, PossessionZoneType.Total, PossessionTeamStanding.Trailing].Time.ToPercent(sum);
				this[periodnr, PossessionTeam.Guest, PossessionZoneType.Total, PossessionTeamStanding.Tied].Percentage =
					this[periodnr, PossessionTeam.Guest, PossessionZoneType.Total, PossessionTeamStanding.Tied].Time.ToPercent(sum);
				this[periodnr, PossessionTeam.Guest, PossessionZoneType.Total, PossessionTeamStanding.Leading].Percentage =
					this[periodnr, PossessionTeam.Guest, PossessionZoneType.Total, PossessionTeamStanding.Leading].Time.ToPercent(sum);
				this[periodnr, PossessionTeam.Guest, PossessionZoneType.Total, PossessionTeamStanding.Trailing].Percentage =
					this[periodnr, PossessionTeam.Guest, PossessionZoneType.Total, PossessionTeamStanding.Trailing].Time.ToPercent(sum);
			}
		}
	}
}
