namespace RENTELIO.Statistics.SingleGame.Game.Domain.Setup
{
    /// <summary>
    /// Setup/IntermissionStatistics: whether shots and faceoffs must be entered in the
    /// intermissions, and whether they are entered per period or as running totals.
    /// </summary>
    public class IntermissionStatistics
    {
        public bool IsMandatory { get; internal set; }
        public bool ShotsFOByPeriod { get; internal set; }
    }
}
