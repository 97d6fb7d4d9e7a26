/*
 * Venue inspection input field types and inspection kinds, labelled with Swedish Description
 * attributes.
 */
using System.ComponentModel;

namespace RENTELIO.Types.Enums
{
    public static class VenueInspection
    {
        /// <summary>
        /// Starts at 0, so Header is also what an unset InputType value reads as.
        /// </summary>
        public enum InputType
        {
            [Description("Rubrik")]
            Header = 0,
            [Description("Text")]
            Text = 1,
            [Description("Tal")]
            Number = 2,
            [Description("Datum")]
            Date = 3,
            [Description("Ja/Nej")]
            YesNo = 4,
            [Description("Decimaltal")]
            Decimal = 5
        }
        public enum Type
        {
            [Description("Besiktningsprotokoll")]
            BesiktningsProtokoll = 1,
            [Description("Egen kontroll")] EgenKontroll = 2,
            [Description("TBD")] TBD = 3
        }
    }
}
