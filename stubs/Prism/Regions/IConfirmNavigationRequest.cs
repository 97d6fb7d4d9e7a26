// Stand-in for Prism (not served): Prism.Regions.IConfirmNavigationRequest, an active view or view
// model that may refuse to be navigated away from.
using System;

namespace Prism.Regions
{
    public interface IConfirmNavigationRequest : INavigationAware
    {
        /// <summary>
        /// Calls continuationCallback with true to let the navigation go on, false to cancel it.
        /// </summary>
        void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback);
    }
}
