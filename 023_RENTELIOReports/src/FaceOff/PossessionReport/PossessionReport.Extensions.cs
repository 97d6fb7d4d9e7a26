using RENTELIO.Statistics.SingleGame.FaceOff.Statistics.Possession;

namespace RENTELIO.Reports.FaceOff.PossessionReport
{
    /// <summary>
    /// Turns a strength situation into the row label printed in possession reports; situation rows
    /// are dash-indented under the total row.
    /// </summary>
    internal static class Extensions
    {
        public static string AsLabel(this PossessionTeamAdv adv)
        {
            // Any value without a label gives an empty string rather than throwing.
            return adv switch {
                PossessionTeamAdv.EvenStrength => "--Equal Strength",
                PossessionTeamAdv.Powerplay => "--Powerplay",
                PossessionTeamAdv.Shorthanded => "--Shorthanded",
                PossessionTeamAdv.All => "Total",
                _ => string.Empty
            };
        }
    }
}
