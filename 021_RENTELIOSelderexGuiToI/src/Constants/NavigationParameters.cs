/*
 * Holds the string keys used to pass values between views during navigation. Most keys are
 * "NavigationParameter" followed by a name.
 */
using System;

namespace RENTELIO.Selderex.Gui.ToI.Constants
{
    public static class NavigationParameters
    {
        /// <summary>
        /// Static, not const, so it must stay above the fields that use it: static initializers run
        /// in text order, and a field placed first would read null. For example, TimeInPeriod
        /// becomes "NavigationParameterTimeInPeriod".
        /// </summary>
        private static string strformat = "NavigationParameter{0}";
        public static string TimeInPeriod = String.Format(strformat, "TimeInPeriod");
        public static string Period = String.Format(strformat, "Period");
        public static string LineNumber = String.Format(strformat, "LineNumber");
        public static string PlayersOnIce = String.Format(strformat, "PlayersOnIce");
        public static string HeaderText = String.Format(strformat, "HeaderText");
        public static string DescriptionText = String.Format(strformat, "DescriptionText");
        /// <summary>
        /// This field's key is built from "OutOfGameType", not from the field's own name.
        /// </summary>
        public static string DefaultOugType = String.Format(strformat, "OutOfGameType");
        public static string PlayerJersey = String.Format(strformat, "PlayerJersey");
        public static string EventId = String.Format(strformat, "EventId");
        /// <summary>
        /// These last three keys are plain strings with no prefix.
        /// </summary>
        public static string MaxResultCount = "MaxResultCount";
        public static string EnableNoneButton = "EnableNoneButton";
        public static string EnableCloseButton = "EnableCloseButton";
    }
}
