/*
 * Tags shared by the during-game event forms: the OK button and the time and period inputs.
 */
namespace RENTELIO.Selderex.Gui.Game.DuringGame.Constants
{
    public static class CommonElementTags
    {
        public const string OKButton = "OKButton";
        public const string Time = "TimeInputBox";
        public const string Period = "PeriodInputBox";
    }
}
