/*
 * Tags for the penalty event inputs: the penalized player, who caused the penalty, the offence,
 * and three end-time and three served-by boxes.
 */
namespace RENTELIO.Selderex.Gui.Game.DuringGame.Constants
{
    public static class PenaltyElementTags
    {
        public const string PenalizedPlayer = "PenalizedPlayer";
        public const string CausedBy = "CausedBy";
        public const string Offence = "Offence";


        /// <summary>
        /// End-time and served-by tags are their base plus 1 to 3, e.g. ServedBy2.
        /// </summary>
        public const string EndTimeBase = "EndTime";
        public const string EndTime1 = "EndTime1";
        public const string EndTime2 = "EndTime2";
        public const string EndTime3 = "EndTime3";


        public const string ServedByBase = "ServedBy";
        public const string ServedBy1 = "ServedBy1";
        public const string ServedBy2 = "ServedBy2";
        public const string ServedBy3 = "ServedBy3";
    }
}
