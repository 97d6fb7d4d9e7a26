// Stand-in for Prism (not served): Prism.Regions.NavigationResult, what a navigation callback gets.
namespace Prism.Regions
{
    public class NavigationResult
    {
        public NavigationResult(NavigationContext context, bool? result)
        {
            Context = context;
            Result = result;
        }

        public NavigationContext Context { get; private set; }

        /// <summary>
        /// True when the view was shown, false when the navigation was refused or failed.
        /// </summary>
        public bool? Result { get; private set; }
    }
}
