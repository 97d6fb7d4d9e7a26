namespace RENTELIO.Statistics.SingleGame.Game.Domain.Setup
{
    /// <summary>
    /// Setup/Colors/Color: a jersey colour a team can choose; teams refer to it by Code.
    /// </summary>
    public class Color
    {
        public string Code { get; internal set; }
        public string Name { get; internal set; }
    }
}
