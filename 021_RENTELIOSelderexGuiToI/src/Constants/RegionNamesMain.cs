/*
 * Names the main regions as "RegionNamesMain" plus a name plus "Region", so Menu becomes
 * "RegionNamesMainMenuRegion".
 */
using System;

namespace RENTELIO.Selderex.Gui.ToI.Constants
{
    public static class RegionNamesMain
    {
        private const string strformat = "RegionNamesMain{0}Region";
        public static string GameInfo = String.Format(strformat, "GameInfo");
        public static string Menu = String.Format(strformat, "Menu");
        public static string Main = String.Format(strformat, "Main");
        public static string List = String.Format(strformat, "List");
    }
}
