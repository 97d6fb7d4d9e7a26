using System;
using RENTELIO.Types.Base;

namespace RENTELIO.Types.Common
{

    /// <summary>
    /// Basklass för SeasonLookup och Season
    /// </summary>
    public abstract class SeasonBase : IdName
    {
        /// <summary>
        /// Startdatum för Säsongen
        /// </summary>
        public DateTime Startdate { get; set; }

        /// <summary>
        /// Slutdatum för Säsongen
        /// </summary>
        public DateTime Enddate { get; set; }

        /// <summary>
        /// Ska säsongen anses ång gällande
        /// </summary>
        public bool Current { get; set; }

        /// <summary>
        /// Ska denna säsong anses vara "aktiv" (aktuell för systemanvändare)
        /// </summary>
        public bool TreatAsActive { get; set; }

    }

    /// <summary>
    /// Säsong (skrivbar)
    /// </summary>
    public class Season : SeasonBase
    {
    }


    /// <summary>
    /// Same shape as Season; kept as its own type for lookups.
    /// </summary>
    public class SeasonLookup : SeasonBase
    {
    }
}
