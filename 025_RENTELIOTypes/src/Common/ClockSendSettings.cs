namespace RENTELIO.Types.Common
{
    /// <summary>
    /// How a game's clock goes to the broadcast server: Send tells whether clock updates are sent,
    /// SendExtendedClockInfo whether the extended updates (penalties, goals) are sent and the
    /// receivers started.
    /// </summary>
    [System.Serializable]
    public class ClockSendSettings
    {
        public bool Send { get; set; }
        public bool SendExtendedClockInfo { get; set; }
    }
}
