/*
 * Result of a two-button dialog, as returned by ConfirmDefaultDialog: Ok or Cancel.
 */
namespace RENTELIO.Selderex.Gui.Infrastructure.Constants
{
    public enum OkCancelResult
    {
        Ok,
        Cancel
    }

}
