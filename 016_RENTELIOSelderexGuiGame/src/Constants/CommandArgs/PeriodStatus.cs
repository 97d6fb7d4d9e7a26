/*
 * Command parameter strings for a period's state: not started, running or ended.
 */
namespace RENTELIO.Selderex.Gui.Game.Constants.CommandArgs
{
    public static class PeriodStatus
    {
        public const string NotStarted = "PeriodNotStarted";
        public const string Running = "PeriodRunning";
        public const string Ended = "PeriodEnded";
    }


}
