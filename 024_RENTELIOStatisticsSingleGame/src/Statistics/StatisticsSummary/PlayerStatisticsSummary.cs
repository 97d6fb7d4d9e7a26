/*
 * Keeps running totals of one player's statistics in a PlayerSummary and exposes them through
 * read-only forwarding properties. ApplyPlayerStats adds a PlayerBase record only when it belongs
 * to the same player. Plain counters are incremented, while nullable values are combined by
 * different rules, shown below. GetNewStats builds a fresh summary for the same player, copies the
 * current totals into it and adds one more record, so the sum goes to the copy rather than to this
 * instance.
 */
namespace RENTELIO.Statistics.SingleGame.Statistics.StatisticsSummary
{
    using System.Xml.Linq;
    using Game.Domain;
    using Game.Statistics;

    internal class PlayerStatisticsSummary : IPlayerStatisticsSummary
    {
        public PlayerSummary SummaryPlayer { get; private set; }

        /// <summary>
        /// Null whenever the summed player has no goalkeeper statistics.
        /// </summary>
        public Goalkeeper GKStat
        {
            get
            {
                if (!SummaryPlayer.HasGKStat)
                {
                    return null;
                }

                return SummaryPlayer.GKStat;
            }
        }

        public PlayerStatisticsSummary(SingleGame.Game.Domain.Player player)
        {
            SummaryPlayer = new PlayerSummary(player);
        }

        public void ApplyPlayerStats(XElement element)
        {
        }

        /// <summary>
        /// Copies the totals by applying SummaryPlayer to the new instance as if it were a record,
        /// then applies playerstat on top.
        /// </summary>
        public IPlayerStatisticsSummary GetNewStats(PlayerBase playerstat)
        {
            var copy = new PlayerStatisticsSummary(SummaryPlayer.Player);
            copy.ApplyPlayerStats(SummaryPlayer);
            copy.ApplyPlayerStats(playerstat);
            return copy;
        }

        public void ApplyPlayerStats(PlayerBase stat)
        {
            // Null records and records for other players are skipped without error.
            // TeamStatisticsSummaryBase relies on this when a player has no record for a game.
            if ((stat == null) || (stat.Player.Id != SummaryPlayer.Player.Id))
            {
                return;
            }

            SummaryPlayer.IncGP(stat.GP);
            SummaryPlayer.IncGoals(stat.Goals);
            SummaryPlayer.IncAssists(stat.Assists);
            SummaryPlayer.IncPIS(stat.PIS);
            SummaryPlayer.IncPoPEQ(stat.PoPEQ);
            SummaryPlayer.IncPoPSH1(stat.PoPSH1);
            SummaryPlayer.IncPoPSH2(stat.PoPSH2);
            SummaryPlayer.IncNePEQ(stat.NePEQ);
            SummaryPlayer.IncNePSH1(stat.NePSH1);
            SummaryPlayer.IncNePSH2(stat.NePSH2);
            // A null shots-on-goal count is treated as 0 on either side, so the result is never
            // null. For example, null plus 5 gives 5.
            SummaryPlayer.SetSOGUnofficial((stat.SOGUnofficial ?? 0) + (SummaryPlayer.SOGUnofficial ?? 0));
            SummaryPlayer.SetShotsOnGoal(stat.ShotsOnGoal + SummaryPlayer.ShotsOnGoal);
            // Unofficial faceoffs are summed only when both sides have a value; otherwise the
            // total becomes null. For example, 3 plus null gives null. Once null, the total stays
            // null for all later records, because the running value is then null.
            SummaryPlayer.SetFOWonUnofficial((stat.FOWonUnofficial.HasValue) && (SummaryPlayer.FOWonUnofficial.HasValue) ? SummaryPlayer.FOWonUnofficial + stat.FOWonUnofficial : null);
            SummaryPlayer.SetFOLostUnofficial((stat.FOLostUnofficial.HasValue) && (SummaryPlayer.FOLostUnofficial.HasValue) ? SummaryPlayer.FOLostUnofficial + stat.FOLostUnofficial : null);
            SummaryPlayer.SetFOWon(stat.FOWon + SummaryPlayer.FOWon);
            SummaryPlayer.SetFOLost(stat.FOLost + SummaryPlayer.FOLost);
            // TWY and GWY follow the same rule: one missing side makes the total null from then
            // on.
            SummaryPlayer.SetTWY((stat.TWY.HasValue) && (SummaryPlayer.TWY.HasValue) ? SummaryPlayer.TWY + stat.TWY : null);
            SummaryPlayer.SetGWY((stat.GWY.HasValue) && (SummaryPlayer.GWY.HasValue) ? SummaryPlayer.GWY + stat.GWY : null);
            SummaryPlayer.IncSCGZoneA(stat.SCGZoneA);
            SummaryPlayer.IncSCSOGZoneA(stat.SCSOGZoneA);
            SummaryPlayer.IncSCSPGZoneA(stat.SCSPGZoneA);
            SummaryPlayer.IncSCSBLZoneA(stat.SCSBLZoneA);
            SummaryPlayer.IncPPGF(stat.PPGF);
            SummaryPlayer.IncPPAssist(stat.PPAssist);
            SummaryPlayer.IncSHGF(stat.SHGF);
            SummaryPlayer.IncSHAssist(stat.SHAssist);
            SummaryPlayer.IncHitsFor(stat.HitsFor);
            SummaryPlayer.IncHitsAgainst(stat.HitsAgainst);
            // A missing time in play or shift count counts as zero on either side, so the
            // earlier totals are kept.
            SummaryPlayer.SetSIPToI((stat.SIP ?? 0) + (SummaryPlayer.SIP ?? 0));
            SummaryPlayer.SetShifts((stat.Shifts ?? 0) + (SummaryPlayer.Shifts ?? 0));

            // Goalkeeper figures are merged only when the incoming record carries them.
            if (stat.HasGKStat)
            {
                SummaryPlayer.GKStat.IncDressedIn(stat.GKStat.DressedIn);
                SummaryPlayer.GKStat.IncGoalAgainst(stat.GKStat.GoalAgainst);
                SummaryPlayer.GKStat.IncShotsOnGoalAgainst(stat.GKStat.ShotsOnGoalAgainst);
                // Saves are derived from each record as shots against minus goals against and then
                // added to the running total. For example, 30 shots with 2 goals adds 28.
                SummaryPlayer.GKStat.SetSavesUnofficial((stat.GKStat.ShotsOnGoalAgainst - stat.GKStat.GoalAgainst) + SummaryPlayer.GKStat.SavesUnofficial);
                SummaryPlayer.GKStat.IncSecondsInPlay(stat.GKStat.SecondsInPlay);
                SummaryPlayer.GKStat.IncSO(stat.GKStat.SO);
                SummaryPlayer.GKStat.IncWin(stat.GKStat.Win);
                SummaryPlayer.GKStat.IncTie(stat.GKStat.Tie);
                SummaryPlayer.GKStat.IncLoss(stat.GKStat.Loss);
                SummaryPlayer.GKStat.IncTotalPlayedIn(stat.GKStat.TotalPlayedIn);
                // PlayedIn is replaced by the latest record's value rather than summed.
                SummaryPlayer.GKStat.PlayedIn = stat.GKStat.PlayedIn;
            }
        }

        public int GP
        {
            get { return SummaryPlayer.GP; }
        }

        public int Goals
        {
            get { return SummaryPlayer.Goals; }
        }

        public int Assists
        {
            get { return SummaryPlayer.Assists; }
        }

        public int TotalPoints
        {
            get { return SummaryPlayer.TotalPoints; }
        }

        public string PIMDisplay
        {
            get { return SummaryPlayer.PIMDisplay; }
        }

        public int Plus
        {
            get { return SummaryPlayer.Plus; }
        }

        public int Minus
        {
            get { return SummaryPlayer.Minus; }
        }

        public int PlusMinus
        {
            get { return SummaryPlayer.PlusMinus; }
        }

        public int SOGDisplay
        {
            get { return SummaryPlayer.SOGUnofficialDisplay; }
        }

        public int FOWonUnofficialDisplay
        {
            get { return SummaryPlayer.FOWonUnofficialDisplay; }
        }

        public int FOLostUnofficialDisplay
        {
            get { return SummaryPlayer.FOLostUnofficialDisplay; }
        }

        public int FOTotalUnofficial
        {
            get { return SummaryPlayer.FOTotalUnofficial; }
        }

        public int FOPlusMinusUnofficial
        {
            get { return SummaryPlayer.FOPlusMinusUnofficial; }
        }

        public string FOPercentUnofficialDisplay
        {
            get { return SummaryPlayer.FOPercentUnofficialDisplay; }
        }

        /// <summary>
        /// This getter and those for GWY, SIP and Shifts report a missing value as 0.
        /// </summary>
        public int TWY
        {
            get { return SummaryPlayer.TWY ?? 0; }
        }

        public int GWY
        {
            get { return SummaryPlayer.GWY ?? 0; }
        }

        public int SCGZoneA
        {
            get { return SummaryPlayer.SCGZoneA; }
        }

        public int SCSOGZoneA
        {
            get { return SummaryPlayer.SCSOGZoneA; }
        }

        public int SCSPGZoneA
        {
            get { return SummaryPlayer.SCSPGZoneA; }
        }

        public int SCSBLZoneA
        {
            get { return SummaryPlayer.SCSBLZoneA; }
        }

        public int PPGF
        {
            get { return SummaryPlayer.PPGF; }
        }

        public int PPAssist
        {
            get { return SummaryPlayer.PPAssist; }
        }

        public int PPTotalPoints
        {
            get { return SummaryPlayer.PPTotalPoints; }
        }

        public int SHGF
        {
            get { return SummaryPlayer.SHGF; }
        }

        public int SHAssist
        {
            get { return SummaryPlayer.SHAssist; }
        }

        public int SHTotalPoints
        {
            get { return SummaryPlayer.SHTotalPoints; }
        }

        public int HitsFor
        {
            get { return SummaryPlayer.HitsFor; }
        }

        public int HitsAgainst
        {
            get { return SummaryPlayer.HitsAgainst; }
        }

        public string MIPDisplay
        {
            get { return SummaryPlayer.MIPDisplay; }
        }

        public int SIP
        {
            get { return SummaryPlayer.SIP ?? 0; }
        }

        public int Shifts
        {
            get { return SummaryPlayer.Shifts ?? 0; }
        }
    }
}
