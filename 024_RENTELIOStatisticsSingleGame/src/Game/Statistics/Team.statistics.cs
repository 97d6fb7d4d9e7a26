/*
 * Collects one team's single-game statistics: goals, special-team and empty-net goals, penalties,
 * shots, saves and faceoffs, with percentages and display strings computed from them on each read.
 * Code elsewhere raises the counters one step at a time through the internal Inc methods or
 * overwrites them through the Set methods, and the read-only properties guard every zero
 * denominator. Team builds one TeamPeriod per game period, ordered by period number, and one
 * Player entry per player marked as playing, then joins the per-period values into colon-separated
 * full displays. Shot, save and shooting-percentage values switch between live counts and the
 * separate "Ended" counts according to HasRealtimeShots.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using RENTELIO.Base.Extensions;
using RENTELIO.Statistics.SingleGame.Game.Statistics.Standings;
using RENTELIO.Statistics.SingleGame.Game.Statistics.TimeOut;

namespace RENTELIO.Statistics.SingleGame.Game.Statistics
{
    public class TeamBase
    {
        /// <summary>
        /// Returned by the display properties in place of a percentage when its denominator is
        /// zero, while the numeric properties return 0 or 100 in that case.
        /// </summary>
        private const string NAString = "N/A";
        
        public int GoalFor { get; private set; }
        internal void IncGoalFor() => GoalFor += 1;
        public int GoalForEnded { get; private set; }
        internal void IncGoalForEnded() => GoalForEnded += 1;
        public int GoalAgainst { get; private set; }
        internal void IncGoalAgainst() => GoalAgainst += 1;
        public int GoalAgainstEnded { get; private set; }
        internal void IncGoalAgainstEnded() => GoalAgainstEnded += 1;

        public int PPGF { get; private set; }
        internal void IncPPGF() => PPGF += 1;
        public int PPGA { get; private set; }
        internal void IncPPGA() => PPGA += 1;
        public int SHGF { get; private set; }
        internal void IncSHGF() => SHGF += 1;
        public int SHGA { get; private set; }
        internal void IncSHGA() => SHGA += 1;
        public int ENGFor { get; private set; }
        internal void IncENGFor() => ENGFor += 1;
        public int ENGAgainst { get; private set; }
        internal void IncENGAgainst() => ENGAgainst += 1;

        /// <summary>
        /// Sums six counters, including penalty shots against; PIS is left out because it holds
        /// seconds, not a number of penalties.
        /// </summary>
        public int PenaltiesCount => PMinor + PMajor + P10 + PGM + PMatch + PShotAgainst;
        public int PIS { get; private set; }
        /// <summary>
        /// Accumulates seconds, so a two-minute minor adds 120 here while PMinor only goes up by 1.
        /// </summary>
        internal void IncPIS(int sec) => PIS += sec;
        public int PMinor { get; private set; }
        internal void IncPMinor() => PMinor += 1;
        public int PMajor { get; private set; }
        internal void IncPMajor() => PMajor += 1;
        public int P10 { get; private set; }
        internal void IncP10() => P10 += 1;
        public int PGM { get; private set; }
        internal void IncPGM() => PGM += 1;
        public int PMatch { get; private set; }
        internal void IncPMatch() => PMatch += 1;

        /// <summary>
        /// Without non-even-minute penalties the seconds are divided by 60 with integer division,
        /// so 150 seconds shows as "2"; otherwise the extension formats the seconds.
        /// </summary>
        public string PIMDisplay =>
            Team.Game.Setup.PenaltyGroup.HasNonEvenMinutePenalty ? PIS.ToPimUnEvenDisplay() : (PIS / 60).ToString();
            
        public int TPP { get; private set; }
        /// <summary>
        /// The Set methods replace the stored value rather than add to it, so the caller supplies
        /// the full total.
        /// </summary>
        public void SetTPP(int tpp) => TPP = tpp;

        public string TPPDisplay => TPP.ToRENTELIOGameTimeFormat(true);
            
        public int TSH { get; private set; }
        public void SetTSH(int tsh) => TSH = tsh;

        public string TSHDisplay => TSH.ToRENTELIOGameTimeFormat(true);
            
        public int PPOP { get; private set; }
        public void SetPPOP(int ppop) => PPOP = ppop;

        /// <summary>
        /// Power-play goals for divided by power-play opportunities; for example 2 goals on 5
        /// opportunities gives 40. With no opportunities it returns 0.
        /// </summary>
        public double PPPercent
        {
            get
            {
                if (PPOP == 0)
                    return 0;

                return ((double) PPGF/(double) PPOP) * 100d;
            }
        }

        public string PPPercentDisplay
        {
            get
            {
                if (PPOP == 0)
                    return NAString;
                return PPPercent.ToPercentDisplay(true);
            }
        }
            
        public int PPDVG { get; private set; }
        public void SetPPDVG(int dvg) => PPDVG = dvg;

        /// <summary>
        /// Share of power plays against that did not end in a goal; for example 1 goal against in 4
        /// such situations gives (1 - 0.25) * 100 = 75.
        /// </summary>
        public double PKPercent
        {
            get
            {
                if (PPDVG == 0)
                    return 0;

                return (1 - (double) PPGA/(double) PPDVG) * 100d;
            }
        }
            
        public string PKPercentDisplay
        {
            get
            {
                if (PPDVG == 0)
                    return NAString;
                return PKPercent.ToPercentDisplay(true);
            }
        }

        public int PShotFor { get; private set; }
        internal void IncPShotFor() => PShotFor += 1;
        public int PShotAgainst { get; private set; }
        internal void IncPShotAgainst() => PShotAgainst += 1;

        public int PSScored { get; private set; }
        internal void IncPSScored() => PSScored += 1;
        public int PSAgainstScored { get; private set; }
        internal void IncPSAgainstScored() => PSAgainstScored += 1;
        public int PSMissed { get; private set; }
        internal void IncPSMissed() => PSMissed += 1;

        public int ShotsOnGoal { get; private set; }
        /// <summary>
        /// Each shot counter can be raised by a given step or overwritten with a full count.
        /// </summary>
        internal void IncShotsOnGoal(int c = 1) => ShotsOnGoal += c;
        internal void SetShotsOnGoal(int count) => ShotsOnGoal = count;

        public int ShotsOnGoalEnded { get; private set; }
        internal void IncShotsOnGoalEnded(int c = 1) => ShotsOnGoalEnded += c;
        internal void SetShotsOnGoalEnded(int count) => ShotsOnGoalEnded = count;
        public int ShotsOnGoalAgainst { get; private set; }
        internal void IncShotsOnGoalAgainst(int c = 1) => ShotsOnGoalAgainst += c;
        internal void SetShotsOnGoalAgainst(int count) => ShotsOnGoalAgainst = count;
        public int ShotsOnGoalAgainstEnded { get; private set; }
        internal void IncShotsOnGoalAgainstEnded(int c = 1) => ShotsOnGoalAgainstEnded += c;
        internal void SetShotsOnGoalAgainstEnded(int count) => ShotsOnGoalAgainstEnded = count;

        /// <summary>
        /// Live counts are used only when ShotsOnGoal is above ShotsOnGoalEnded and not below
        /// GoalFor; with 10 live shots, 8 ended and 3 goals the live pair is used, while equal
        /// counts or 2 shots with 3 goals fall back to the ended pair.
        /// </summary>
        public bool HasRealtimeShots => ShotsOnGoal > ShotsOnGoalEnded && ShotsOnGoal >= GoalFor;

        public int SOGDisplay => HasRealtimeShots ? ShotsOnGoal : ShotsOnGoalEnded;

        /// <summary>
        /// Goals divided by shots from whichever pair HasRealtimeShots selects; for example 3 goals
        /// on 12 shots gives 25. Zero shots gives 0.
        /// </summary>
        public double SOGPercent
        {
            get
            {
                if (HasRealtimeShots)
                {
                    if (ShotsOnGoal == 0)
                        return 0;
                    return (double)GoalFor / ShotsOnGoal * 100.0;
                }
                else
                {
                    if (ShotsOnGoalEnded == 0)
                        return 0;
                    return (double)GoalForEnded / ShotsOnGoalEnded * 100.0;
                }
            }
        }

        /// <summary>
        /// Tests the same shot count that SOGPercent divides by, so N/A appears exactly where the
        /// percentage would be a forced 0.
        /// </summary>
        public string SOGPercentDisplay
        {
            get
            {
                if (HasRealtimeShots)
                {
                    if (ShotsOnGoal == 0)
                        return NAString;
                    return SOGPercent.ToPercentDisplay(true);
                }
                else
                {
                    if (ShotsOnGoalEnded == 0)
                        return NAString;
                    return SOGPercent.ToPercentDisplay(true);
                }
            }
        }

        /// <summary>
        /// Can go negative when more goals than shots against have been counted; SavesDisplay shows
        /// such values as "0".
        /// </summary>
        public int Saves => ShotsOnGoalAgainst - GoalAgainst;
        public int SavesEnded => ShotsOnGoalAgainstEnded - GoalAgainstEnded;

        public string SavesDisplay
        {
            get
            {
                // The branch is chosen by HasRealtimeShots, which compares this team's own
                // shots-for counts, not the shots-against ones.
                if (HasRealtimeShots)
                {
                    if (Saves < 0)
                        return "0";
                    return Saves.ToString();
                }
                else
                {
                    if (SavesEnded < 0)
                        return "0";
                    return SavesEnded.ToString();
                }
            }
        }

        /// <summary>
        /// With no shots against it returns 100, while SavesPercentDisplay shows N/A for the same
        /// case; for example 20 shots against and 2 goals against gives 90.
        /// </summary>
        public double SavesPercent
        {
            get
            {
                if (HasRealtimeShots)
                {
                    if (ShotsOnGoalAgainst == 0)
                        return 100.00;
                    return ((double)(ShotsOnGoalAgainst - GoalAgainst) / ShotsOnGoalAgainst) * 100.0;
                }
                else
                {
                    if (ShotsOnGoalAgainstEnded == 0)
                        return 100.00;
                    return ((double)(ShotsOnGoalAgainstEnded - GoalAgainstEnded) / ShotsOnGoalAgainstEnded) * 100.0;
                }
            }
        }

        public string SavesPercentDisplay
        {
            get
            {
                if (HasRealtimeShots)
                {
                    if (ShotsOnGoalAgainst == 0)
                        return NAString;
                    return SavesPercent.ToPercentDisplay(true);
                } 
                else
                {
                    if (ShotsOnGoalAgainstEnded == 0)
                        return NAString;
                    return SavesPercent.ToPercentDisplay(true);
                }
            }
        }

        public int FOWon { get; private set; }
        internal void IncFOWon(int c = 1) => FOWon += c;
        public int FOLost { get; private set; }
        internal void IncFOLost(int c = 1) => FOLost += c;

        public int FOTotal => FOWon + FOLost;
        public int FOPlusMinus => FOWon - FOLost;
        /// <summary>
        /// For example 12 faceoffs won and 8 lost gives 12 / 20 * 100 = 60; zero faceoffs returns
        /// 0.
        /// </summary>
        public double FOPercent
        {
            get
            {
                if (FOTotal == 0)
                    return 0;

                return (FOWon/(double)FOTotal) * 100;
            }
        }
            
        public string FOPercentDisplay
        {
            get
            {
                if (FOTotal == 0)
                    return NAString;
                return FOPercent.ToPercentDisplay(true);
            }
        }

        /// <summary>
        /// The For and Against objects each carry one side; the constructor gives the Against ones
        /// the opposite side.
        /// </summary>
        public TeamResult ResultFor { get; set; }

        public TeamResult ResultAgainst { get; set; }

        public TeamTimeOutOutcome TimeOutsFor { get; set; }

        public TeamTimeOutOutcome TimeOutsAgainst { get; set; }

        public RENTELIO.Statistics.SingleGame.Game.Statistics.Goals.TeamGoalsForAgainst GoalsForAgainst { get; set; }

        public RENTELIO.Statistics.SingleGame.Game.Domain.Team Team { get; private set; }
        
        /// <summary>
        /// A home team gets Home for its For objects and Guest for its Against objects, and a guest
        /// team gets the reverse.
        /// </summary>
        public TeamBase(RENTELIO.Statistics.SingleGame.Game.Domain.Team team)
        {
            Team = team;

            ResultFor = new TeamResult(team.IsHome ? RENTELIO.Base.Enums.GameEnums.HomeGuest.Home : RENTELIO.Base.Enums.GameEnums.HomeGuest.Guest);
            ResultAgainst = new TeamResult(team.IsHome ? RENTELIO.Base.Enums.GameEnums.HomeGuest.Guest : RENTELIO.Base.Enums.GameEnums.HomeGuest.Home);
            TimeOutsFor = new TeamTimeOutOutcome(team.IsHome ? RENTELIO.Base.Enums.GameEnums.HomeGuest.Home : RENTELIO.Base.Enums.GameEnums.HomeGuest.Guest);
            TimeOutsAgainst = new TeamTimeOutOutcome(team.IsHome ? RENTELIO.Base.Enums.GameEnums.HomeGuest.Guest : RENTELIO.Base.Enums.GameEnums.HomeGuest.Home);
            GoalsForAgainst = new RENTELIO.Statistics.SingleGame.Game.Statistics.Goals.TeamGoalsForAgainst();
        }
    }

    public class TeamSummary : TeamBase
    {
        /// <summary>
        /// Public and settable; nothing in this class changes it.
        /// </summary>
        public int GamesPlayed { get; set; }
        public TeamSummary(RENTELIO.Statistics.SingleGame.Game.Domain.Team domainteam) : base(domainteam)
        {
        }
    }

    public class Team : TeamBase 
    {
        public List<TeamPeriod> PeriodStat { get; private set; }
        public List<RENTELIO.Statistics.SingleGame.Game.Statistics.Player> PlayerStat { get; private set; }

        /// <summary>
        /// The base constructor has already set Team, which each TeamPeriod receives. Players not
        /// marked as playing in the game get no statistics entry.
        /// </summary>
        public Team(RENTELIO.Statistics.SingleGame.Game.Domain.Team domainteam) : base(domainteam)
        {
            PeriodStat = new List<RENTELIO.Statistics.SingleGame.Game.Statistics.TeamPeriod>();
            foreach (var period in domainteam.Game.Periods.OrderBy(x => x.Number))
                PeriodStat.Add(new RENTELIO.Statistics.SingleGame.Game.Statistics.TeamPeriod(period, Team));
            PlayerStat = new List<RENTELIO.Statistics.SingleGame.Game.Statistics.Player>();
            foreach (var player in domainteam.Players.Where(x => x.IsPlayingInGame))
                PlayerStat.Add(new RENTELIO.Statistics.SingleGame.Game.Statistics.Player(player));
        }
        
        /// <summary>
        /// Returns a default StandingsInfo when there is no last period or the game has not
        /// started; otherwise it passes the last period's type, the current goals, and true only
        /// when the status is Ended or Official.
        /// </summary>
        public RENTELIO.Statistics.SingleGame.Game.Domain.StandingsInfo LiveStandingsInfo
        {
            get
            {
                var period = Team.Game.Helper.Period.LastPeriod;
                if (period == null || !Team.Game.IsStarted)
                    return new RENTELIO.Statistics.SingleGame.Game.Domain.StandingsInfo();
                return new RENTELIO.Statistics.SingleGame.Game.Domain.StandingsInfo(period.Type, GoalFor, GoalAgainst,
                    Team.Game.Status == RENTELIO.Base.Enums.GameEnums.GameStatus.Ended || Team.Game.Status == RENTELIO.Base.Enums.GameEnums.GameStatus.Official);
            }
        }

        /// <summary>
        /// Builds "total (p1:p2:...) percent%"; the first flag puts colons only between entries,
        /// and with no periods the parentheses are empty. The per-period parts use each period's
        /// raw ShotsOnGoal, while the total uses SOGDisplay.
        /// </summary>
        public string SOGFullDisplay
        {
            get
            {
                var bld = new StringBuilder();
                var first = true;
                foreach (var stat in PeriodStat.OrderBy(x => x.Period.Number))
                {
                    if (!first)
                        bld.Append(":");
                    else
                        first = false;
                    bld.Append(stat.ShotsOnGoal);
                }
                return $"{SOGDisplay} ({bld.ToString()}) {SOGPercentDisplay}%";
            }
        }

        /// <summary>
        /// Same layout as SOGFullDisplay, built from each period's SavesDisplay, so clamped
        /// negative values appear as 0.
        /// </summary>
        public string SavesFullDisplay
        {
            get
            {
                var bld = new StringBuilder();
                var first = true;
                foreach (var stat in PeriodStat.OrderBy(x => x.Period.Number))
                {
                    if (!first)
                        bld.Append(":");
                    else
                        first = false;
                    bld.Append(stat.SavesDisplay);
                }
                return $"{SavesDisplay} ({bld.ToString()}) {SavesPercentDisplay}%";
            }
        }

        /// <summary>
        /// Same layout with penalty minutes and no percentage part.
        /// </summary>
        public string PIMFullDisplay
        {
            get
            {
                var bld = new StringBuilder();
                var first = true;
                foreach (var stat in PeriodStat.OrderBy(x => x.Period.Number))
                {
                    if (!first)
                        bld.Append(":");
                    else
                        first = false;
                    bld.Append(stat.PIMDisplay);
                }
                return $"{PIMDisplay} ({bld.ToString()})";
            }
        }
        
        /// <summary>
        /// Takes the goalkeeper with the most seconds in play and returns null when no player has
        /// goalkeeper stats; on a tie, the stable sort keeps the one listed earlier in PlayerStat.
        /// </summary>
        internal RENTELIO.Statistics.SingleGame.Game.Statistics.Player MostPlayingGK
        {
            get
            {
                return
                    PlayerStat
                        .Where(x => x.HasGKStat)
                        .OrderByDescending(x => x.GKStat.SecondsInPlay)
                        .FirstOrDefault();
            }
        }

    }

    /// <summary>
    /// Reuses every TeamBase counter for a single period and keeps the domain period for ordering
    /// and labels.
    /// </summary>
    public class TeamPeriod : TeamBase
    {
        public RENTELIO.Statistics.SingleGame.Game.Domain.Period Period { get; private set; }
        public TeamPeriod(RENTELIO.Statistics.SingleGame.Game.Domain.Period period, RENTELIO.Statistics.SingleGame.Game.Domain.Team domainteam) : base(domainteam) =>
            Period = period;
     }
}
