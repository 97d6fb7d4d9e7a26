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
        /// <summary>
        /// The names the select-game screens use for the same choices: Last is the latest active
        /// version; the compare dialog's left file (FileOne) is always the local or current file,
        /// its right file (FileTwo) the server or imported (New) file.
        /// </summary>
        Last = Default,
        FileOne = Local,
        FileTwo = Server,
        New = FileTwo,
    }

}
