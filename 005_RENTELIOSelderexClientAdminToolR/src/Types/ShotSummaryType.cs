/*
 * Selects how a goal summary presents shots.
 */
namespace RENTELIO.Selderex.Client.AdminTool.Reports.Types
{
    public enum ShotSummaryType
    {
        Plot,
        Statistics
    }
}
