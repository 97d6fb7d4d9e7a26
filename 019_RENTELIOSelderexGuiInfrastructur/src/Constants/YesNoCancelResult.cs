/*
 * Result of Confirm in IMessageBoxService: Yes, No or Cancel.
 */
namespace RENTELIO.Selderex.Gui.Infrastructure.Constants
{
    public enum YesNoCancelResult
    {
        Yes,
        No,
        Cancel
    }
    
}
