/*
 * View model for the main view that fills the clock region. On navigation to it, each Subviews
 * entry asks its region to navigate to the named view; on navigation away, each region is pointed
 * at "EmptyView". The list is built lazily on first use.
 */
using Prism.Regions;
using System;
using System.Collections.Generic;
using RENTELIO.Selderex.Gui.GameClock.Base;
using RENTELIO.Selderex.Gui.GameClock.Clock.Views;
using RENTELIO.Selderex.Gui.GameClock.Constants;

namespace RENTELIO.Selderex.Gui.GameClock.Main
{
    public class MainVM : ViewModelBase
    {
        private IRegionManager _RegionManager;
        private List<Tuple<string, string>> _Subviews;

        public MainVM(IRegionManager rm)
        {
            _RegionManager = rm;
        }

        private List<Tuple<string, string>> Subviews
        {
            get
            {
                if (_Subviews == null)
                {
                    _Subviews = new List<Tuple<string, string>>();
                    // Each entry pairs a region name with the full type name of the view to
                    // navigate to. There is one entry: the GameClock region with GameClockView.
                    _Subviews.Add(new Tuple<string, string>(RegionNamesClock.GameClock, typeof(GameClockView).FullName));
                }

                return _Subviews;
            }
        }

        public override void OnNavigatedFrom(NavigationContext navigationContext)
        {
            foreach (var sv in Subviews)
            {
                _RegionManager.RequestNavigate(sv.Item1, "EmptyView");
            }
        }

        public override void OnNavigatedTo(NavigationContext navigationContext)
        {
            foreach (var sv in Subviews)
            {
                _RegionManager.RequestNavigate(sv.Item1, sv.Item2);
            }
        }
    }
}
