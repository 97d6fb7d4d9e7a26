// Stand-in for Prism (not served): Prism.Regions.NavigationContext, what a navigation request hands
// to the views: its parameters.
namespace Prism.Regions
{
    public class NavigationContext
    {
        public NavigationContext(NavigationParameters parameters)
        {
            Parameters = parameters;
        }

        /// <summary>
        /// The query of the target ("View?key=value") and the parameters passed with the request.
        /// </summary>
        public NavigationParameters Parameters { get; private set; }
    }
}
