using RENTELIO.Base.Enums;

namespace RENTELIO.Selderex.Client.AdminTool.Types
{
    /// <summary>
    /// One row of the event list of a watched game, from any of its files. ActionType is set only
    /// for shot file actions; IsValid and ErrorInfo are set by the checks of the display list
    /// service.
    /// </summary>
    public class ActionDisplay
    {
        public int Id { get; set; }
        public int PeriodNo { get; set; }
        public int? TimeInPeriod { get; set; }
        public string GameTime { get; set; }
        public string Team { get; set; }
        public string Event { get; set; }
        public GameEnums.ActionType? ActionType { get; set; }
        public bool IsValid { get; set; }
        public string ErrorInfo { get; set; }
    }
}
