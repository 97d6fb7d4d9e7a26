/*
 * Names the content regions as "RegionNamesMainContent" plus a name plus "Region".
 */
using System;

namespace RENTELIO.Selderex.Gui.ToI.Constants
{
    public static class RegionNamesMainContent
    {
        private const string strformat = "RegionNamesMainContent{0}Region";
        /// <summary>
        /// The argument already ends in "Region", so the key is
        /// "RegionNamesMainContentPopUpRegionRegion"; EditShiftPopupRegion is built the same way.
        /// </summary>
        public static string PopUpRegion = String.Format(strformat, "PopUpRegion");
        public static string PopupContentRegion = String.Format(strformat, "PopupContent");
        public static string PlayersOnIceRegion = String.Format(strformat, "PlayersOnIce");
        public static string PlayerInfo = String.Format(strformat, "PlayerInfo");
        public static string OutOfGamePlayersRegion = String.Format(strformat, "OutOfGamePlayers");
        public static string CustomGroupsRegion = String.Format(strformat, "CustomGroups");
        public static string KeyboardInputRegion = String.Format(strformat, "KeyboardInput");
        public static string EditShiftPopupRegion = String.Format(strformat, "EditShiftPopupRegion");
        public static string TabRegionContent = String.Format(strformat, "TabRegionContent");
      
    }
}
