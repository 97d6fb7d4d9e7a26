/*
 * Tag strings for the before-game line-up inputs: two goalkeeper boxes, twenty line-player boxes
 * in four lines of five, four extra-player boxes, a jersey input, and the base prefixes the
 * numbered tags are built from.
 */
namespace RENTELIO.Selderex.Gui.Game.BeforeGame.Constants
{
    public static class ElementTags
    {
        public const string JerseyInput = "JerseyInput";
        /// <summary>
        /// Each numbered goalkeeper tag is this base followed by 1 or 2, e.g. GKTextBox2.
        /// </summary>
        public const string GKBaseTag = "GKTextBox";
        public const string GK1 = "GKTextBox1";
        public const string GK2 = "GKTextBox2";
        public const string LineBaseTag = "L";
        public const string PlayerBaseTag = "P";
        public const string RegularL1 = "L1";
        public const string RegularL2 = "L2";
        public const string RegularL3 = "L3";
        /// <summary>
        /// Holds "L4".
        /// </summary>
        public const string RegularL4 = "L4";
        /// <summary>
        /// P1 to P5 are the player prefix plus the position within a line, without the line part.
        /// </summary>
        public const string Player1 = "P1";
        public const string Player2 = "P2";
        public const string Player3 = "P3";
        public const string Player4 = "P4";
        public const string Player5 = "P5";
        public const string RegularL1P1 = "L1P1";
        public const string RegularL1P2 = "L1P2";
        public const string RegularL1P3 = "L1P3";
        public const string RegularL1P4 = "L1P4";
        public const string RegularL1P5 = "L1P5";
        public const string RegularL2P1 = "L2P1";
        public const string RegularL2P2 = "L2P2";
        public const string RegularL2P3 = "L2P3";
        public const string RegularL2P4 = "L2P4";
        public const string RegularL2P5 = "L2P5";
        public const string RegularL3P1 = "L3P1";
        public const string RegularL3P2 = "L3P2";
        public const string RegularL3P3 = "L3P3";
        public const string RegularL3P4 = "L3P4";
        public const string RegularL3P5 = "L3P5";
        public const string RegularL4P1 = "L4P1";
        public const string RegularL4P2 = "L4P2";
        public const string RegularL4P3 = "L4P3";
        public const string RegularL4P4 = "L4P4";
        public const string RegularL4P5 = "L4P5";
        /// <summary>
        /// Extra-player tags are this base followed by 1 to 4, e.g. ExtraPlayerTextBox3.
        /// </summary>
        public const string ExtraPlayerBaseTag = "ExtraPlayerTextBox";
        public const string ExtraPlayer1 = "ExtraPlayerTextBox1";
        public const string ExtraPlayer2 = "ExtraPlayerTextBox2";
        public const string ExtraPlayer3 = "ExtraPlayerTextBox3";
        public const string ExtraPlayer4 = "ExtraPlayerTextBox4";
    }
}
