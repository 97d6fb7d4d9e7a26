using RENTELIO.Base.Enums;

namespace RENTELIO.Selderex.Client.Shots.Types
{
    /// <summary>
    /// One row of the registered actions list, converted from a shot file display event.
    /// IsValid and ErrorInfo are set afterwards by the shot validation.
    /// </summary>
    public class ActionDisplay
    {
        public int Id { get; set; }
        public GameEnums.ActionType? ActionType { get; set; }
        public string CreatedAt { get; set; }
        public string EventDisplay { get; set; }
        public string GameTime { get; set; }
        public int? TimeInPeriod { get; set; }
        public int Period { get; set; }
        public int MainSort { get; set; }
        public string PlayerJersey { get; set; }
        public int TeamId { get; set; }
        public string Team { get; set; }
        public bool IsMyEvent { get; set; }
        public bool IsPossible { get; set; }
        public bool IsValid { get; set; }
        public string ErrorInfo { get; set; }
    }
}
