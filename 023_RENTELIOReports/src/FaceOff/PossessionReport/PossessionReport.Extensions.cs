/*
 * Gives each PossessionTeamAdv a display label. The three strength states are prefixed with "--"
 * while Total is not, and any other value yields an empty string.
 */
using RENTELIO.Statistics.SingleGame.FaceOff.Statistics.Possession;

namespace RENTELIO.Reports.FaceOff.PossessionReport
{
    internal static class Extensions
    {
        public static string AsLabel(this PossessionTeamAdv adv)
        {
            return adv switch {
                PossessionTeamAdv.EQ => "--Equal Strength",
                PossessionTeamAdv.PP => "--Powerplay",
                PossessionTeamAdv.SH => "--Shorthanded",
                PossessionTeamAdv.Total => "Total",
                _ => string.Empty
            };
        }
    }
}
