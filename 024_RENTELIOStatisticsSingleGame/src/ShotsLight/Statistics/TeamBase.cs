/*
 * Keeps a team's shot, goal, save, block, giveaway and takeaway counters for a whole game (Team)
 * or for one period (TeamPeriod). All counters start at zero and change only through the internal
 * Inc and Set methods. Derived values such as Saves, SSG and the percentages are recomputed from
 * those counters on each read, and the Display properties turn them into text, with N/A when the
 * base count is zero. Team builds one TeamPeriod per game period, ordered by number, plus a Player
 * per team player, and formats its totals followed by the per-period values. Each TeamBase,
 * TeamPeriods included, creates its own ShotsStore.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using RENTELIO.Base.Extensions;
using RENTELIO.Statistics.SingleGame.ShotsLight.Domain;

namespace RENTELIO.Statistics.SingleGame.ShotsLight.Statistics
{
    public class TeamBase
    {
        /// <summary>
        /// Display text used when the count a percentage rests on is zero.
        /// </summary>
        private const string NAString = "N/A";

        public Domain.Team Team { get; private set; }

        public TeamBase(Domain.Team team)
        {
            Team = team;
            // Every TeamPeriod runs this constructor as well, so each period gets its own
            // ShotsStore, separate from the game-level one.
            ShotsStore = new ShotsStore(team);
        }

        #region GOAL

        public int GoalFor { get; private set; }

        internal void IncGoalFor()
        {
            this.GoalFor++;
        }

        /// <summary>
        /// Internal, so callers outside the assembly see it only through Saves and the save
        /// percentages.
        /// </summary>
        internal int GoalAgainst { get; private set; }

        internal void IncGoalAgainst()
        {
            this.GoalAgainst++;
        }

        #endregion
        #region Shots On Goal

        public int ShotsOnGoal { get; private set; }

        /// <summary>
        /// Inc adds c, which defaults to 1; the matching Set method overwrites the count instead.
        /// </summary>
        internal void IncShotsOnGoal(int c = 1)
        {
            this.ShotsOnGoal += c;
        }

        internal void SetShotsOnGoal(int count)
        {
            this.ShotsOnGoal = count;
        }

        public int ShotsOnGoalAgainst { get; private set; }

        internal void IncShotsOnGoalAgainst(int c = 1)
        {
            this.ShotsOnGoalAgainst += c;
        }

        internal void SetShotsOnGoalAgainst(int count)
        {
            this.ShotsOnGoalAgainst = count;
        }

        public string SOGDisplay => this.ShotsOnGoal.ToString();

        /// <summary>
        /// Goals scored per shot on goal: 2 goals from 8 shots on goal gives 25.
        /// </summary>
        public double SOGPercent
        {
            get
            {
                if (this.ShotsOnGoal == 0) return 0;
                return ((double)this.GoalFor / (double)this.ShotsOnGoal) * 100;
            }
        }

        public string SOGPercentDisplay
        {
            get
            {
                // Checks ShotsOnGoal rather than the percentage, so no shots gives N/A instead of
                // a zero percentage.
                if (this.ShotsOnGoal == 0) return NAString;
                return this.SOGPercent.ToPercentDisplay(true);
            }
        }

        #endregion
        #region Shots

        /// <summary>
        /// Adds blocked (SBL) and SPG attempts to shots on goal; goals are assumed to be inside
        /// ShotsOnGoal.
        /// </summary>
        public int ShotsTotal => this.ShotsOnGoal + this.SBL + this.SPG;

        public double ShotsPercent
        {
            get
            {
                if (this.ShotsTotal == 0) return 0;
                // Example: GoalFor 2, ShotsOnGoal 8, SBL 4 and SPG 8 gives a total of 20, so 2 /
                // 20 * 100 = 10.
                return ((double)this.GoalFor / (double)this.ShotsTotal) * 100;
            }
        }

        public string ShotsPercentDisplay
        {
            get
            {
                if (this.ShotsTotal == 0) return NAString;
                return this.ShotsPercent.ToPercentDisplay(true);
            }
        }

        #endregion
        #region Saves

        /// <summary>
        /// GoalAgainst and ShotsOnGoalAgainst are raised separately, so this can be negative. For
        /// example, 2 shots against and 3 goals against give -1.
        /// </summary>
        public int Saves => this.ShotsOnGoalAgainst - this.GoalAgainst;

        public string SavesDisplay
        {
            get
            {
                // Only the text is clamped: Saves stays negative, and so does SavesPercent (-50 in
                // the example above).
                if (Saves < 0)
                {
                    return "0";
                }
                return this.Saves.ToString();
            }
        }

        public double SavesPercent
        {
            get
            {
                // No shots against reads as 100 here, while SavesPercentDisplay shows N/A for the
                // same case.
                if (this.ShotsOnGoalAgainst == 0) return 100;
                return ((double)(this.ShotsOnGoalAgainst - this.GoalAgainst) / (double)this.ShotsOnGoalAgainst) * 100;
            }
        }

        public string SavesPercentDisplay
        {
            get
            {
                if (this.ShotsOnGoalAgainst == 0) return NAString;
                return this.SavesPercent.ToPercentDisplay(true);
            }
        }

        #endregion

        public int Giveaway { get; private set; }

        public int Takeaway { get; private set; }

        internal void IncGiveaway(int c = 1)
        {
            this.Giveaway += c;
        }

        internal void IncTakeaway(int c = 1)
        {
            this.Takeaway += c;
        }

        #region SSG
        // SSG = Shot Saved Goaltender

        public int SSG => ShotsOnGoal - GoalFor;
        #endregion
        #region SPG

        public int SPG { get; private set; }

        public string SPGDisplay => this.SPG.ToString();

        public double SPGPercent
        {
            get
            {
                // The denominator uses SSG, which is ShotsOnGoal minus GoalFor, so goals are left
                // out. Example: SOG 8 and GoalFor 2 give SSG 6; with SBL 4 and SPG 10 the total is
                // 20, so the result is 50.
                int tot = (this.SSG + this.SBL + this.SPG);
                if (tot == 0) return 0;
                return ((double)this.SPG / (double)tot) * 100;
            }
        }

        public string SPGPercentDisplay
        {
            get
            {
                // N/A when SPG is zero, even if the other attempts make the total non-zero.
                if (this.SPG == 0) return NAString;
                return this.SPGPercent.ToPercentDisplay(true);
            }
        }

        internal void IncSPG(int c = 1)
        {
            this.SPG += c;
        }

        internal void SetSPG(int count)
        {
            this.SPG = count;
        }

        #endregion
        #region SPGA

        public int SPGA { get; private set; }

        public string SPGADisplay => this.SPGA.ToString();

        public double SPGAPercent
        {
            get
            {
                // The opponent's counterpart of SPGPercent, built on Saves in place of SSG. A
                // negative Saves can shrink the total to zero or below even when SPGA is non-zero.
                int tot = (this.Saves + this.SBLA + this.SPGA);
                if (tot == 0) return 0;
                return ((double)this.SPGA / (double)tot) * 100;
            }
        }

        public string SPGAPercentDisplay
        {
            get
            {
                if (this.SPGA == 0) return NAString;
                return this.SPGAPercent.ToPercentDisplay(true);
            }
        }

        internal void IncSPGA(int c = 1)
        {
            this.SPGA += c;
        }

        internal void SetSPGA(int count)
        {
            this.SPGA = count;
        }

        #endregion
        #region SBL

        // Shots Blocked By The Receving Team
        public int SBL { get; private set; }

        public string SBLDisplay => this.SBL.ToString();

        public double SBLPercent
        {
            get
            {
                // Same denominator as SPGPercent, so SSG, SBL and SPG shares together make up 100
                // when the total is not zero.
                int tot = (this.SSG + this.SBL + this.SPG);
                if (tot == 0) return 0;
                return ((double)this.SBL / (double)tot) * 100;
            }
        }

        public string SBLPercentDisplay
        {
            get
            {
                if (this.SBL == 0) return NAString;
                return this.SBLPercent.ToPercentDisplay(true);
            }
        }

        internal void IncSBL(int c = 1)
        {
            this.SBL += c;
        }

        internal void SetSBL(int count)
        {
            this.SBL = count;
        }

        #endregion
        #region SBLA

        // Shots Blocked Against by the Sending Team
        public int SBLA { get; private set; }

        public string SBLADisplay => this.SBLA.ToString();

        public double SBLAPercent
        {
            get
            {
                // Same denominator as SPGAPercent, with the same effect of a negative Saves.
                int tot = (this.Saves + this.SBLA + this.SPGA);
                if (tot == 0) return 0;
                return ((double)this.SBLA / (double)tot) * 100;
            }
        }

        public string SBLAPercentDisplay
        {
            get
            {
                if (this.SBLA == 0) return NAString;
                return this.SBLAPercent.ToPercentDisplay(true);
            }
        }

        internal void IncSBLA(int c = 1)
        {
            this.SBLA += c;
        }

        internal void SetSBLA(int count)
        {
            this.SBLA = count;
        }

        #endregion

        /// <summary>
        /// Raw counter with no derived value; Team shows it per period in BDCKFullDisplay.
        /// </summary>
        public int BDCK { get; private set; }

        internal void IncBDCK(int c = 1)
        {
            this.BDCK += c;
        }

        internal void SetBDCK(int count)
        {
            this.BDCK = count;
        }

        public int BDCKA { get; private set; }

        internal void IncBDCKA(int c = 1)
        {
            this.BDCKA += c;
        }

        internal void SetBDCKA(int count)
        {
            this.BDCKA = count;
        }

        /// <summary>
        /// Read together with PPG in PPShotsFullDisplay; nothing here checks that PPG stays at or
        /// below PPSOG.
        /// </summary>
        public int PPSOG { get; private set; }

        internal void IncPPSOG(int c = 1)
        {
            this.PPSOG += c;
        }

        internal void SetPPSOG(int count)
        {
            this.PPSOG = count;
        }

        public int PPG { get; private set; }

        internal void IncPPG(int c = 1)
        {
            this.PPG += c;
        }

        internal void SetPPG(int count)
        {
            this.PPG = count;
        }

        #region GWS (Goals while Shorthanded)

        public int GWSSOG { get; private set; }

        internal void IncGWSSOG(int c = 1)
        {
            this.GWSSOG += c;
        }

        internal void SetGWSSOG(int count)
        {
            this.GWSSOG = count;
        }

        public int GWSSPG { get; private set; }

        internal void IncGWSSPG(int c = 1)
        {
            this.GWSSPG += c;
        }

        internal void SetGWSSPG(int count)
        {
            this.GWSSPG = count;
        }

        public int GWSG { get; private set; }

        internal void IncGWSG(int c = 1)
        {
            this.GWSG += c;
        }

        internal void SetGWSG(int count)
        {
            this.GWSG = count;
        }

        /// <summary>
        /// Shorthanded shots on goal minus shorthanded goals, for example 5 - 1 = 4.
        /// </summary>
        public int GWSSSG => GWSSOG - GWSG;

        /// <summary>
        /// Adds GWSSOG and GWSSPG; GWSG is not added again because it is assumed to be inside
        /// GWSSOG.
        /// </summary>
        public int GWSTotal => GWSSOG + GWSSPG;

        #endregion

        /// <summary>
        /// Replacing the store through this public setter discards the counts held by the previous
        /// one.
        /// </summary>
        public ShotsStore ShotsStore { get; set; }
    }

    public class Team : TeamBase
    {
        /// <summary>
        /// Built once in the constructor, with one entry per period of team.Game.
        /// </summary>
        public List<TeamPeriod> PeriodStat { get; private set; }

        public List<Player> PlayerStat { get; private set; }

        public Team(Domain.Team team) : base(team)
        {
            this.PeriodStat = new List<TeamPeriod>();
            // Sorted by Number so the per-period values in the full displays come out in playing
            // order.
            foreach (var p in team.Game.Periods.OrderBy(x => x.Number))
            {
                this.PeriodStat.Add(new TeamPeriod(p, team));
            }

            this.PlayerStat = new List<Player>();
            foreach (var p in team.Players)
            {
                this.PlayerStat.Add(new Player(p));
            }
        }

        #region (String) Display Properties

        /// <summary>
        /// Formats "total (p1:p2:...)". Example: total 12 with periods giving 4, 5 and 3 yields "12
        /// (4:5:3)". When percentdisplay is not empty it is appended after a space, followed by
        /// "%". The total is Team's own counter, not a sum over PeriodStat, so the two can differ.
        /// With no periods the result is "12 ()".
        /// </summary>
        private string getFullDisplay(int total, Func<TeamPeriod, int> getPeriodstatf, string percentdisplay = "")
        {
            StringBuilder sb = new StringBuilder();
            bool first = true;
            foreach (TeamPeriod p in this.PeriodStat.OrderBy(x => x.Period.Number))
            {
                if (first)
                {
                    first = false;
                }
                else
                {
                    sb.Append(":");
                }
                sb.Append(getPeriodstatf(p));
            }

            string s = $"{total} ({sb.ToString()})";
            if (!string.IsNullOrEmpty(percentdisplay))
            {
                s = $"{s} {percentdisplay}%";
            }

            return s;
        }

        /// <summary>
        /// SOGPercentDisplay is N/A when there are no shots on goal, which produces "N/A%" at the
        /// end.
        /// </summary>
        public string SOGFullDisplay => this.getFullDisplay(this.ShotsOnGoal, p => p.ShotsOnGoal, SOGPercentDisplay);

        public string SSGFullDisplay => this.getFullDisplay(this.SSG, p => p.SSG);

        public string SPGFullDisplay => this.getFullDisplay(this.SPG, p => p.SPG);

        public string SBLFullDisplay => this.getFullDisplay(this.SBL, p => p.SBL);

        public string BDCKFullDisplay => this.getFullDisplay(this.BDCK, p => p.BDCK);

        /// <summary>
        /// Goals over shots on goal, for example "1/4"; no percentage and no per-period split.
        /// </summary>
        public string PPShotsFullDisplay => $"{this.PPG}/{this.PPSOG}";

        public string SavesFullDisplay
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                bool first = true;
                foreach (TeamPeriod p in this.PeriodStat.OrderBy(x => x.Period.Number))
                {
                    if (first)
                    {
                        first = false;
                    }
                    else
                    {
                        sb.Append(":");
                    }
                    sb.Append(p.SavesDisplay);
                }
                // The "%" is always appended, so no shots against gives "N/A%", and a negative
                // Saves shows as "0".
                return $"{SavesDisplay} ({sb.ToString()}) {SavesPercentDisplay}%";
            }
        }

        #endregion
    }

    public class TeamPeriod : TeamBase
    {
        /// <summary>
        /// The period this instance's counters belong to; Team orders its PeriodStat by this
        /// period's Number.
        /// </summary>
        public Domain.Period Period { get; private set; }

        public TeamPeriod(Domain.Period period, Domain.Team team) : base(team)
        {
            Period = period;
        }
    }
}
