/*
 * Holds one team's single-game counters and derives shooting, saving and attempt-share figures
 * from them on every read. The counters change only through internal Inc and Set methods: Inc adds
 * a count, one by default, and Set overwrites it, so a caller can either accumulate events or load
 * a total. The constructor creates two separate ScoringChance objects and a ShotsStore for the
 * same team, all exposed read-only. Percent getters return 0 on a zero denominator and their
 * display strings return N/A on a zero count, except SavesPercent, which returns 100.
 */
using RENTELIO.Base.Enums;
using RENTELIO.Base.Extensions;
using RENTELIO.Statistics.SingleGame.Shots.Domain;

namespace RENTELIO.Statistics.SingleGame.Shots.Statistics
{
    public class TeamBase
    {
        private const string NAString = "N/A";

        public int GoalFor { get; private set; }

        internal void IncGoalFor()
        {
            GoalFor++;
        }

        /// <summary>
        /// Internal only, unlike GoalFor, yet it feeds the public Saves and save-percentage
        /// getters.
        /// </summary>
        internal int GoalAgainst { get; private set; }

        internal void IncGoalAgainst()
        {
            GoalAgainst++;
        }

        public int ShotsOnGoal { get; private set; }

        /// <summary>
        /// Adds c unchecked, so a negative c lowers the count; SetShotsOnGoal replaces the value
        /// instead. The other Inc and Set pairs work the same way.
        /// </summary>
        internal void IncShotsOnGoal(int c = 1)
        {
            ShotsOnGoal += c;
        }

        internal void SetShotsOnGoal(int count)
        {
            ShotsOnGoal = count;
        }

        public int ShotsOnGoalAgainst { get; private set; }

        internal void IncShotsOnGoalAgainst(int c = 1)
        {
            ShotsOnGoalAgainst += c;
        }

        internal void SetShotsOnGoalAgainst(int count)
        {
            ShotsOnGoalAgainst = count;
        }

        public int SOGDisplay
        {
            get
            {
                return ShotsOnGoal;
            }
        }

        public double SOGPercent
        {
            get
            {
                if (ShotsOnGoal == 0) return 0;
                // Goals per shot on goal times 100; 3 goals on 30 shots gives 10.
                return ((double)GoalFor / (double)ShotsOnGoal) * 100;
            }
        }

        public string SOGPercentDisplay
        {
            get
            {
                if (ShotsOnGoal == 0) { return NAString; }
                return SOGPercent.ToPercentDisplay();
            }
        }

        public int ShotsTotal
        {
            get
            {
                // ShotsOnGoal is treated as including goals, as SSG below shows by subtracting
                // GoalFor from it.
                return ShotsOnGoal + SBL + SPG;
            }
        }

        public double ShotsPercent
        {
            get
            {
                // Example: 3 goals, 30 on goal, 5 SBL and 5 SPG give a total of 40 and a result of
                // 7.5.
                if (ShotsTotal == 0) return 0;
                return ((double)GoalFor / (double)ShotsTotal) * 100;
            }
        }

        public string ShotsPercentDisplay
        {
            get
            {
                if (ShotsTotal == 0)
                {
                    return NAString;
                }
                return ShotsPercent.ToPercentDisplay();
            }
        }

        public int Saves
        {
            get
            {
                // Goes negative when GoalAgainst exceeds ShotsOnGoalAgainst; 2 goals against on 1
                // shot gives -1.
                return ShotsOnGoalAgainst - GoalAgainst;
            }
        }

        public string SavesDisplay
        {
            get
            {
                // Clamps only the text; SBLAPercent and SPGAPercent still add the negative Saves
                // into their totals.
                if (Saves < 0)
                {
                    return "0";
                }
                return Saves.ToString();
            }
        }

        public double SavesPercent
        {
            get
            {
                // No shots against reads as a perfect 100, while SavesPercentDisplay shows N/A for
                // the same case. The result is not clamped: 2 goals on 1 shot gives -100.
                if (ShotsOnGoalAgainst == 0) return 100;
                return ((double)(ShotsOnGoalAgainst - GoalAgainst) / (double)ShotsOnGoalAgainst) * 100;
            }
        }

        public string SavesPercentDisplay
        {
            get
            {
                if (ShotsOnGoalAgainst == 0) { return NAString; }
                return SavesPercent.ToPercentDisplay();
            }
        }

        public int Giveaway { get; private set; }

        public int Takeaway { get; private set; }

        internal void IncGiveaway(int c = 1)
        {
            Giveaway += c;
        }

        internal void IncTakeaway(int c = 1)
        {
            Takeaway += c;
        }

        public int SSG
        {
            get
            {
                // Shots on goal that did not score: 30 on goal with 3 goals gives 27. It is
                // negative if goals outnumber shots.
                return ShotsOnGoal - GoalFor;
            }
        }

        public int SPG { get; private set; }

        public string SPGDisplay
        {
            get
            {
                return SPG.ToString();
            }
        }

        public double SPGPercent
        {
            get
            {
                // This denominator leaves goals out, unlike ShotsTotal: SSG 27, SBL 5 and SPG 5
                // give 37, so SPG's share is about 13.5. SBLPercent uses the same base.
                int total = SSG + SBL + SPG;
                if (total == 0) return 0;
                return ((double)SPG / (double)total) * 100;
            }
        }

        public string SPGPercentDisplay
        {
            get
            {
                // Gives N/A on a zero SPG even when the total is positive.
                if (SPG == 0)
                {
                    return NAString;
                }
                return SPGPercent.ToPercentDisplay();
            }
        }

        internal void IncSPG(int c = 1)
        {
            SPG += c;
        }

        internal void SetSPG(int count)
        {
            SPG = count;
        }

        public int SPGA { get; private set; }

        public string SPGADisplay
        {
            get
            {
                return SPGA.ToString();
            }
        }

        public double SPGAPercent
        {
            get
            {
                // Against-side mirror of SPGPercent, with Saves in the place of SSG, so a negative
                // Saves shrinks the total.
                int total = Saves + SBLA + SPGA;
                if (total == 0) return 0;
                return ((double)SPGA / (double)total) * 100;
            }
        }

        public string SPGAPercentDisplay
        {
            get
            {
                if (SPGA == 0)
                {
                    return NAString;
                }
                return SPGAPercent.ToPercentDisplay();
            }
        }

        internal void IncSPGA(int c = 1)
        {
            SPGA += c;
        }

        internal void SetSPGA(int count)
        {
            SPGA = count;
        }

        public int SBL { get; private set; }

        public string SBLDisplay
        {
            get
            {
                return SBL.ToString();
            }
        }

        public double SBLPercent
        {
            get
            {
                // Same base as SPGPercent, so the SBL and SPG shares together with SSG's share add
                // to 100 when the total is positive.
                int total = SSG + SBL + SPG;
                if (total == 0) return 0;
                return ((double)SBL / (double)total) * 100;
            }
        }

        public string SBLPercentDisplay
        {
            get
            {
                if (SBL == 0)
                {
                    return NAString;
                }
                return SBLPercent.ToPercentDisplay();
            }
        }

        internal void IncSBL(int c = 1)
        {
            SBL += c;
        }

        internal void SetSBL(int count)
        {
            SBL = count;
        }

        public int SBLA { get; private set; }
        public string SBLADisplay
        {
            get
            {
                return SBLA.ToString();
            }
        }

        public double SBLAPercent
        {
            get
            {
                // Shares the Saves + SBLA + SPGA base with SPGAPercent.
                int total = Saves + SBLA + SPGA;
                if (total == 0) return 0;
                return ((double)SBLA / (double)total) * 100;
            }
        }

        public string SBLAPercentDisplay
        {
            get
            {
                if (SBLA == 0)
                {
                    return NAString;
                }
                return SBLAPercent.ToPercentDisplay();
            }
        }

        internal void IncSBLA(int c = 1)
        {
            SBLA += c;
        }

        internal void SetSBLA(int count)
        {
            SBLA = count;
        }

        /// <summary>
        /// BDCK, BDCKA and the PP counters below are plain counters; no getter in this class
        /// derives anything from them.
        /// </summary>
        public int BDCK { get; private set; }

        internal void IncBDCK(int c = 1)
        {
            BDCK += c;
        }

        internal void SetBDCK(int count)
        {
            BDCK = count;
        }

        public int BDCKA { get; private set; }

        internal void IncBDCKA(int c = 1)
        {
            BDCKA += c;
        }

        internal void SetBDCKA(int count)
        {
            BDCKA = count;
        }

        public int PPSOG { get; private set; }

        internal void IncPPSOG(int c = 1)
        {
            PPSOG += c;
        }

        internal void SetPPSOG(int count)
        {
            PPSOG = count;
        }

        public int PPG { get; private set; }

        internal void IncPPG(int c = 1)
        {
            PPG += c;
        }

        internal void SetPPG(int count)
        {
            PPG = count;
        }

        public int GWSSOG { get; private set; }

        internal void IncGWSSOG(int c = 1)
        {
            GWSSOG += c;
        }

        internal void SetGWSSOG(int count)
        {
            GWSSOG = count;
        }

        public int GWSSPG { get; private set; }

        internal void IncGWSSPG(int c = 1)
        {
            GWSSPG += c;
        }

        internal void SetGWSSPG(int count)
        {
            GWSSPG = count;
        }

        public int GWSG { get; private set; }

        internal void IncGWSG(int c = 1)
        {
            GWSG += c;
        }

        internal void SetGWSG(int count)
        {
            GWSG = count;
        }

        public int GWSSSG
        {
            get
            {
                // GWS shots on goal that did not score, computed like SSG for the main counts.
                return GWSSOG - GWSG;
            }
        }

        public int GWSTotal
        {
            get
            {
                // Adds only the on-goal and SPG counters, since there is no blocked GWS counter.
                return GWSSOG + GWSSPG;
            }
        }

        public ScoringChance ScoringChanceFor { get; private set; }

        public ScoringChance ScoringChanceAgainst { get; private set; }

        /// <summary>
        /// Built for the same team object as Team; its tables hold counts only after its Apply
        /// methods are called.
        /// </summary>
        public ShotsStore ShotsStore { get; private set; }

        public Domain.Team Team { get; private set; }

        public TeamBase(Domain.Team team)
        {
            // Two distinct instances, so the for and against sides never share one object.
            ScoringChanceFor = new ScoringChance();
            ScoringChanceAgainst = new ScoringChance();
            this.ShotsStore = new ShotsStore(team);
            this.Team = team;
        }
    }
}
