/*
 * Builds navigation-parameter keys by appending NavPar to a name, so PeriodNumber becomes
 * PeriodNumberNavPar and ShotType becomes ShotTypeNavPar.
 */
namespace RENTELIO.Selderex.Gui.Shots.Constants
{
    public static class NavigationParameters
    {
        /// <summary>
        /// Private here, so callers only see the finished keys.
        /// </summary>
        private const string strformat = "{0}NavPar";

        public static string PeriodNumber = string.Format(strformat, nameof(PeriodNumber));
        public static string ShotType = string.Format(strformat, nameof(ShotType));
        public static string GameTime = string.Format(strformat, nameof(GameTime));
        public static string ActionType = string.Format(strformat, nameof(ActionType));
        /// <summary>
        /// Uses a literal instead of nameof, so the key is ShowPlayerInputNavPar rather than
        /// PlayerInputNavPar.
        /// </summary>
        public static string PlayerInput = string.Format(strformat, "ShowPlayerInput");

        public static string EnabledPlayers = string.Format(strformat, nameof(EnabledPlayers));
        public static string ENGEnabled = string.Format(strformat, nameof(ENGEnabled));
    }
}
