namespace RENTELIO.Selderex.Gui.AdminTool.Constants
{
    public static class NavigationParameters
    {
        public const string EntitySearchAutoSend = "AutoSendGroup";
    }
}
