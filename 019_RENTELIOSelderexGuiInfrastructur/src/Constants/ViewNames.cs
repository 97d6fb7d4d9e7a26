/*
 * View names used as navigation targets; Empty matches the EmptyView that MenuVMBase navigates to.
 */
namespace RENTELIO.Selderex.Gui.Infrastructure.Constants
{
    public static class ViewNames
    {
        public const string ViewAfterLogin="ViewAfterLogin";
        public const string FirstViewAfterSelectGame="FirstViewAfterSelectGame";
        public const string Empty="EmptyView";
    }
}
