/*
 * Records one second of a period: who holds possession, the zone, advantage and standing, faceoff
 * and icing data, and the goal and shot counts that Calculate reads.
 */
using GameEnums = RENTELIO.Base.Enums.GameEnums;

namespace RENTELIO.Statistics.SingleGame.FaceOff.Statistics.Possession.Calculate
{
    internal class SecondStore
    {
        public int Second{ get; private set; }
        public GameEnums.Zone Zone { get; set; }
        public GameEnums.HomeGuest TeamInPossession{ get; set; }
        public GameEnums.TeamAdvantage TeamAdvantage{ get; set; }
        public GameEnums.TeamStandingType TeamStanding{ get; set; }
        public bool IsInOffensiveZone{ get; set; }
        public bool IsFO { get; set; }
        public int GoalCount { get; set; }
        public int SSGCount { get; private set; }
        public int SPGCount { get; private set; }
        public int SBLCount { get; private set; }
        /// <summary>
        /// Adds goals to the three shot counts. One goal, two SSG, one SPG and one SBL give 5
        /// attempts and a SOGCount of 3.
        /// </summary>
        public int Attempts { get{ return GoalCount + SSGCount + SPGCount + SBLCount; } }
        public int SOGCount { get { return GoalCount + SSGCount; } }
        public int Icings { get; set; }
        public int ZoneEntrySequence { get; set; }
        public int ZoneEntryTypeId { get; set; }
        public int IsFaceOffSequence { get; set; }

        /// <summary>
        /// A new second defaults to guest possession in the neutral zone at EQ with a tied score,
        /// so a second that is never updated counts as guest possession.
        /// </summary>
        public SecondStore(int second)
        {
            this.Second = second;
            this.TeamInPossession = GameEnums.HomeGuest.Guest;
            this.Zone = GameEnums.Zone.Neutral;
            this.TeamAdvantage = GameEnums.TeamAdvantage.EQ;
            this.TeamStanding = GameEnums.TeamStandingType.Tied;
            this.ZoneEntrySequence = 0;
        }

        /// <summary>
        /// Action types other than SSG, SPG and SBL are ignored. Goals are set through GoalCount
        /// instead.
        /// </summary>
        internal void AddShot(GameEnums.ActionType actionType)
        {
            switch (actionType)
            {
                case GameEnums.ActionType.SSG:
                    SSGCount++;
                    break;
                case GameEnums.ActionType.SPG:
                    SPGCount++;
                    break;
                case GameEnums.ActionType.SBL:
                    SBLCount++;
                    break;
            }
        }
    }
}
