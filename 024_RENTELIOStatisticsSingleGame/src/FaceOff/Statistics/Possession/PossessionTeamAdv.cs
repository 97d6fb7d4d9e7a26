/*
 * Possession split by EQ, PP and SH, with Total first as zero.
 */
namespace RENTELIO.Statistics.SingleGame.FaceOff.Statistics.Possession
{
    public enum PossessionTeamAdv
    {
        Total, EQ, PP, SH
    }
}
