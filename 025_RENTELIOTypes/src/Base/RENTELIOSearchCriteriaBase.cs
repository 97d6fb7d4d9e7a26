using System;

namespace RENTELIO.Types.Base
{
    /// <summary>
    /// Basklass för sökkriterier
    /// </summary>
    [Serializable]
    public abstract class RENTELIOSearchCriteriaBase
    {
        /// <summary>
        /// Set by the caller to the id of the user running the search.
        /// </summary>
        public int CurrentUserId { get; set; }
    }
}
