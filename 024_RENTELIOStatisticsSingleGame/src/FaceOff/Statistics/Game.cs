/*
 * Builds the face-off statistics for one game and exposes them per team and per possession view.
 * The private constructor wraps the domain game in home and guest Team statistics and creates
 * empty possession views. The public constructor then merges optional game and shot data into one
 * possession list. It computes possession and zone-entry figures for each side, first for the
 * whole game and then for every period of each team. Both calculation blocks catch and discard
 * exceptions, so on a failure the objects keep whatever had been set before the throw.
 */
using System;
using System.Text;
using System.Linq;
using RENTELIO.Base.Enums;
using RENTELIO.Statistics.SingleGame.FaceOff.Domain;
using PossessionCalculate = RENTELIO.Statistics.SingleGame.FaceOff.Statistics.Possession.Calculate;

namespace RENTELIO.Statistics.SingleGame.FaceOff.Statistics
{
    public class Game
    {
        public Team HomeStat { get; private set; }
        public Team GuestStat { get; private set; }
        public Domain.Game DomainGame { get; private set; }

        #region Possesion
        public RENTELIO.Statistics.SingleGame.FaceOff.Statistics.Possession.ByStandings PossessionByStandings { get; private set; }
        public RENTELIO.Statistics.SingleGame.FaceOff.Statistics.Possession.ByTeam PossessionByTeam { get; private set; }
        public RENTELIO.Statistics.SingleGame.FaceOff.Statistics.Possession.ByZone PossessionByZone { get; private set; }
        public RENTELIO.Statistics.SingleGame.FaceOff.Statistics.Possession.Gaining Gaining { get; private set; }
        public RENTELIO.Statistics.SingleGame.FaceOff.Statistics.Possession.Efficiency Efficiency { get; private set; }
        #endregion

        /// <summary>
        /// Lists each period's face-offs won by home and guest in period-number order, for example
        /// "7-6, 5-8" for two periods. A side with no matching period record shows "-" for that
        /// period, giving text such as "--8". SingleOrDefault throws if a team holds two records
        /// with the same period number.
        /// </summary>
        public string PeriodResultDisplay
        {
            get
            {
                bool first = true;
                StringBuilder builder = new StringBuilder();
                foreach (Period period in DomainGame.Periods.OrderBy(x => x.Number))
                {
                    var homestat = HomeStat.PeriodStat.SingleOrDefault(x => x.Period.Number == period.Number);
                    var gueststat = GuestStat.PeriodStat.SingleOrDefault(x => x.Period.Number == period.Number);
                    // The separator goes before every entry except the first, so the text has no
                    // leading or trailing comma.
                    if (first) { first = false; }
                    else { builder.Append(", "); }
                    builder.AppendFormat("{0}-{1}", homestat != null ? homestat.TotalFO.Won.ToString() : "-", gueststat != null ? gueststat.TotalFO.Won.ToString() : "-");
                }
                return builder.ToString();
            }
        }
        /// <summary>
        /// Runs before the public constructor's body, so the five possession views and both Team
        /// objects exist even if the later calculations throw. The summary and period steps that
        /// follow then never receive null targets.
        /// </summary>
        private Game(Domain.Game domaingame)
        {
            this.DomainGame = domaingame;
            this.HomeStat = new Team(domaingame.HomeTeam);
            this.GuestStat = new Team(domaingame.GuestTeam);
            domaingame.HomeTeam.ApplyStatistics(this.HomeStat);
            domaingame.GuestTeam.ApplyStatistics(this.GuestStat);
            this.PossessionByTeam = new Possession.ByTeam();
            this.PossessionByZone = new Possession.ByZone();
            this.PossessionByStandings = new Possession.ByStandings();
            this.Gaining = new Possession.Gaining();
            this.Efficiency = new Possession.Efficiency();
        }
        /// <summary>
        /// The game and both shot sources are optional; any left null is simply not merged into the
        /// possession list.
        /// </summary>
        public Game(Domain.Game domaingame, RENTELIO.Statistics.SingleGame.Game.Domain.Game game = null, RENTELIO.Statistics.SingleGame.Shots.Domain.Game homeshot = null, RENTELIO.Statistics.SingleGame.Shots.Domain.Game guestshot = null)
            : this(domaingame)
        {
            #region Possessions
            // The home and guest calculations and both zone-entry calculations below read this one
            // list, so every optional source must be merged before they run.
            var pList = new PossessionCalculate.SecondStoreList(this.DomainGame);
            if (game != null) { pList.ApplyGame(game); }
            if (homeshot != null) { pList.ApplyShot(homeshot); }
            if (guestshot != null) { pList.ApplyShot(guestshot); }

            try
            {
                // Each side gets its own calculation over the same list; every view below takes
                // home first and guest second.
                var hList = new PossessionCalculate.Calculate(pList, GameEnums.HomeGuest.Home);
                var gList = new PossessionCalculate.Calculate(pList, GameEnums.HomeGuest.Guest);

                this.PossessionByTeam.SetData(this.DomainGame, hList.PeriodStatistics, gList.PeriodStatistics);
                this.PossessionByZone.SetData(this.DomainGame, hList.PeriodStatistics, gList.PeriodStatistics);
                this.PossessionByStandings.SetData(this.DomainGame, hList.PeriodStatistics, gList.PeriodStatistics);
                this.Gaining.SetData(this.DomainGame, hList.PeriodStatistics, gList.PeriodStatistics);
                this.Efficiency.SetData(this.DomainGame, hList.PeriodStatistics, gList.PeriodStatistics);

                // Each team's summaries receive its own period statistics first and the opponent's
                // second, so the argument order swaps for the guest.
                this.HomeStat.EfficiencySummary.ApplyList(hList.PeriodStatistics, gList.PeriodStatistics);
                this.GuestStat.EfficiencySummary.ApplyList(gList.PeriodStatistics, hList.PeriodStatistics);

                this.HomeStat.PossessionEffiency.ApplyList(hList.PeriodStatistics, gList.PeriodStatistics);
                this.GuestStat.PossessionEffiency.ApplyList(gList.PeriodStatistics, hList.PeriodStatistics);
            }
            catch (Exception)
            {
            }
            // These game-level calls pass 0, while the period loops below pass each period's
            // number. They run outside the try, so they still apply when the calculation failed
            // and the views were never filled.
            this.HomeStat.PossessionSummary.ApplyByTeam(0, this.PossessionByTeam);
            this.GuestStat.PossessionSummary.ApplyByTeam(0, this.PossessionByTeam);
            this.HomeStat.PossessionSummary.ApplyByStandings(0, this.PossessionByStandings);
            this.GuestStat.PossessionSummary.ApplyByStandings(0, this.PossessionByStandings);
            #endregion

            // Declared outside the try so the period loops can tell whether both zone-entry
            // calculations were built; if either constructor threw, per-period zone entries are
            // skipped.
            ZoneEntries.Calculate hList2 = null, gList2 = null;
            try
            {
                hList2 = new ZoneEntries.Calculate(this.DomainGame, pList, GameEnums.HomeGuest.Home);
                gList2 = new ZoneEntries.Calculate(this.DomainGame, pList, GameEnums.HomeGuest.Guest);
                // A null period here requests the game-level figures; the period loops pass a
                // period number instead.
                this.HomeStat.ZoneEntryStats.ApplyStats(hList2._TeamStatistics, gList2._TeamStatistics, null);
                this.GuestStat.ZoneEntryStats.ApplyStats(gList2._TeamStatistics, hList2._TeamStatistics, null);
            }
            catch (Exception) { }

            #region Periods
            foreach (TeamPeriod period in this.HomeStat.PeriodStat)
            {
                period.PossessionSummary.ApplyByTeam(period.Period.Number, this.PossessionByTeam);
                period.PossessionSummary.ApplyByStandings(period.Period.Number, this.PossessionByStandings);
                if (hList2 != null && gList2 != null)
                    period.ZoneEntryStats.ApplyStats(hList2._TeamStatistics, gList2._TeamStatistics, period.Period.Number);
            }
            // Mirrors the home loop with the zone-entry arguments swapped, so the guest's own
            // statistics come first.
            foreach (TeamPeriod period in this.GuestStat.PeriodStat)
            {
                period.PossessionSummary.ApplyByTeam(period.Period.Number, this.PossessionByTeam);
                period.PossessionSummary.ApplyByStandings(period.Period.Number, this.PossessionByStandings);
                if (hList2 != null && gList2 != null)
                    period.ZoneEntryStats.ApplyStats(gList2._TeamStatistics, hList2._TeamStatistics, period.Period.Number);
            }
            #endregion
        }

    }
}
