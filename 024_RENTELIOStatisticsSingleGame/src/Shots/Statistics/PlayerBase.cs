/*
 * Common counters for a player, used both for the whole game and for single periods. They cover
 * goals, shots on goal, the SSG, SPG, SBL, SBLA, BDCK and BDCKA counts, giveaways and takeaways,
 * plus a ScoringChance breakdown. Each counter starts at zero and only grows through its internal
 * increment, most of which accept a step size; SetShotsOnGoal can overwrite shots on goal.
 * Goalkeeper figures live in a separate Goalkeeper object, present only for some positions.
 */
using RENTELIO.Base.Extensions;

using static RENTELIO.Base.Enums.GameEnums;
using static RENTELIO.Base.Enums.PlayerEnums;

namespace RENTELIO.Statistics.SingleGame.Shots.Statistics {
    public class PlayerBase {

        public const string NAString = "N/A";

        public Domain.Player Player { get; private set; }

        #region Goals

        public int Goals { get; private set; }

        internal void IncGoals() {
            Goals++;
        }

        #endregion Goals

        #region ShotsON Goal

        public int ShotsOnGoal { get; private set; }

        internal void IncShotsOnGoal() {
            ShotsOnGoal++;
        }

        internal void SetShotsOnGoal(int sog) {
            ShotsOnGoal = sog;
        }

        #endregion ShotsON Goal

        #region SSG

        public int SSG { get; private set; }

        internal void IncSSG(int c = 1) {
            SSG += c;
        }

        #endregion SSG

        #region SPG

        public int SPG { get; private set; }

        internal void IncSPG(int c = 1) {
            SPG += c;
        }

        #endregion SPG

        #region SBL

        public int SBL { get; private set; }

        internal void IncSBL(int c = 1) {
            SBL += c;
        }

        #endregion SBL

        #region SBLA

        public int SBLA { get; private set; }

        internal void IncSBLA(int c = 1) {
            SBLA += c;
        }

        #endregion SBLA

        #region BDCK

        public int BDCK { get; private set; }

        internal void IncBDCK(int c = 1) {
            BDCK += c;
        }

        #endregion BDCK

        #region BDCK for me

        public int BDCKA { get; private set; }

        internal void IncBDCKA(int c = 1) {
            BDCKA += c;
        }

        #endregion BDCK for me

        /// <summary>
        /// Settable internally so Player.ClearGKStat can remove it; null means the player has no
        /// goalkeeper figures.
        /// </summary>
        public Goalkeeper GKStat { get; internal set; }

        public bool HasGKStat => GKStat != null;

        #region Giveaways

        public int Giveaways { get; private set; }

        internal void IncGiveaways(int c = 1) {
            Giveaways += c;
        }

        #endregion Giveaways

        #region Takeaways

        public int Takeaways { get; private set; }

        internal void IncTakeaways(int c = 1) {
            Takeaways += c;
        }

        #endregion Takeaways

        public ScoringChance ScoringChance { get; private set; }

        /// <summary>
        /// Positions GK and EG get a Goalkeeper that points back to this object; every other
        /// position leaves GKStat null. Each instance starts with its own ScoringChance, with all
        /// zone counts at zero.
        /// </summary>
        public PlayerBase(Domain.Player player) {
            Player = player;
            ScoringChance = new ScoringChance();
            if (player.Position == Position.GK || player.Position == Position.EG) {
                if (GKStat == null)
                    GKStat = new Goalkeeper(this);
            }
        }

    }
}
