/*
 * Lists display event kinds with gapped explicit values, each with a Description label text.
 */
using System.ComponentModel;

namespace RENTELIO.Statistics.SingleGame.Game.Display
{
    /// <summary>
    /// No member has the value 0, so default(DisplayEventType) matches no named kind.
    /// </summary>
    public enum DisplayEventType
    {
        [Description("{0} In Progress")]
        PeriodStart = 1,
        [Description("Game Time")]
        GameTime = 3,
        /// <summary>
        /// {0} and {1} are placeholders, so callers must supply values for them; PeriodStart and
        /// PeriodEnd take one.
        /// </summary>
        [Description("Goal, {0}-{1}")]
        Goal = 5,
        [Description("Missed PS")]
        MissedPS = 6,
        [Description("Penalty")]
        Penalty = 10,
        [Description("Timeout")]
        Timeout = 20,
        [Description("GameBreak")]
        GameBreak = 25,
        [Description("GK Out")]
        GKOut = 30,
        [Description("GK In")]
        GKIn = 35,
        [Description("{0} Ended")]
        PeriodEnd = 50
    }
}
