namespace RENTELIO.Types.Common
{
    /// <summary>
    /// The state of a game clock as the clock sends it: the period, the seconds played in it and
    /// whether it runs. It is sent as XML on the network and forwarded to the server.
    /// </summary>
    [System.Serializable]
    public class ClockUpdateInfo
    {
        public bool CountUpwards { get; set; }
        public int CurrentPeriod { get; set; }
        public int GameNumber { get; set; }
        public bool IsPeriodEnded { get; set; }
        public int PeriodLength { get; set; }
        public int TimeInPeriod { get; set; }
        public bool IsRunning { get; set; }
        public string Guid { get; set; }
        public bool IsClockInit { get; set; }
    }
}
