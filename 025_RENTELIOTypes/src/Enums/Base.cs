using System.ComponentModel;

namespace RENTELIO.Types.Enums
{
    /// <summary>
    /// Basklassnamnrymd för generiska enums (som kan användas i flera systemkontexter)
    /// </summary>
    public static class Base {


        /// <summary>
        /// Meddelandetyper vid kommunikation mellan RENTELIO-användare
        /// </summary>
        public enum ChatMessageType
        {
            /// <summary>
            /// Description gives the display text for each message type.
            /// </summary>
            [Description("System")]
            System = 1,

            [Description("Selderex User")]
            SELDEREXUser = 2
        }

    }
}
