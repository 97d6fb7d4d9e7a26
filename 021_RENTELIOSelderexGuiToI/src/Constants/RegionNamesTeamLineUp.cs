/*
 * Names the team lineup regions as "RegionNamesTeamLineup" plus a name plus "Region". For example,
 * TeamLineOne becomes "RegionNamesTeamLineupTeamLineOneRegion", and TeamLinesVM fills these
 * regions with line views.
 */
using System;

namespace RENTELIO.Selderex.Gui.ToI.Constants
{
    public static class RegionNamesTeamLineUp
    {
        private const string strformat = "RegionNamesTeamLineup{0}Region";
        public static string TeamLineUps = String.Format(strformat, "TeamLineUps");
        public static string TeamLineOne = String.Format(strformat, "TeamLineOne");
        public static string TeamLineTwo = String.Format(strformat, "TeamLineTwo");
        public static string TeamLineThree = String.Format(strformat, "TeamLineThree");
        public static string TeamLineFour = String.Format(strformat, "TeamLineFour");
        public static string GKExtraPlayers = String.Format(strformat, "GKExtraPlayers");
    }
}
