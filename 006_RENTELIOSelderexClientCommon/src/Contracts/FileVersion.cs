namespace RENTELIO.Selderex.Client.Common.Contracts
{
    /// <summary>
    /// Which copy of a game file to open; Default picks the latest active one.
    /// </summary>
    public enum FileVersion
    {
        /// <summary>
        /// Gets the latest active version
        /// </summary>
        Default,
        /// <summary>
        /// Fetches local backup
        /// </summary>
        Local,
        /// <summary>
        /// Fetches server backup
        /// </summary>
        Server,
    }
}
