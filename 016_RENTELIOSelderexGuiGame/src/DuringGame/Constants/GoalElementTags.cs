/*
 * Tags for the goal event inputs: the scorer, two assistants, OGK, and two rows of six numbered
 * boxes.
 */
namespace RENTELIO.Selderex.Gui.Game.DuringGame.Constants
{
    public static class GoalElementTags
    {
        public const string GoalScoredBy = "GoalScoredBy";
        public const string Assistant1 = "Assistant1";
        public const string Assistant2 = "Assistant2";
        public const string OGK = "OGK";

        /// <summary>
        /// Numbered tags are the base plus 1 to 6, e.g. Pos4, and the Neg tags below follow the
        /// same rule.
        /// </summary>
        public const string PosBaseTag = "Pos";
        public const string Pos1 = "Pos1";
        public const string Pos2 = "Pos2";
        public const string Pos3 = "Pos3";
        public const string Pos4 = "Pos4";
        public const string Pos5 = "Pos5";
        public const string Pos6 = "Pos6";

        public const string NegBaseTag = "Neg";
        public const string Neg1 = "Neg1";
        public const string Neg2 = "Neg2";
        public const string Neg3 = "Neg3";
        public const string Neg4 = "Neg4";
        public const string Neg5 = "Neg5";
        public const string Neg6 = "Neg6";
    }
}
