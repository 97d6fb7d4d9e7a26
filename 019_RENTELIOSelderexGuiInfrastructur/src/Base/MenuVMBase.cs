/*
 * Base view model for a menu screen whose entries load child views into one content region. On the
 * first navigation to it, the subclass fills MenuItems in CreateMenu, and each item gets a command
 * that navigates to its TargetViewName. Every navigation sets IsBusy and asks Prism's region
 * manager to load the view. On completion it remembers the view name unless the load was refused,
 * and marks the matching item checked. Returning to the menu restores the remembered child view
 * unless AlwaysNavigateToDefault is overridden to true.
 */
using Prism.Commands;
using Prism.Regions;
using System;
using System.Collections.Generic;
using System.Linq;
using Unity;

namespace RENTELIO.Selderex.Gui.Infrastructure.Base
{
    public abstract class MenuVMBase : ViewModelBase, IConfirmNavigationRequest, INavigationAware
    {
        #region Services

        /// <summary>
        /// Set by Unity through SetServices after construction; every navigation method depends on
        /// it.
        /// </summary>
        private IRegionManager _RegionManager;
        [InjectionMethod]
        public void SetServices(IRegionManager rm)
        {
            _RegionManager=rm;
        }

        #endregion
        /// <summary>
        /// Liste aller Kindelemente der Menütreeview, so daß sie im Modell verfügbar sind und evtl. z. B. einzeln mit IsEnabled deaktiviert
        /// werden können.
        /// </summary>
        public List<MenuItem> MenuItems {get; private set;}

        #region Konfigurierbare Elemente

        /// <summary>
        /// Must add the entries to MenuItems. It runs once, after the list is created and before
        /// commands are attached, so any Command set here is replaced.
        /// </summary>
        protected abstract void CreateMenu();

        /// <summary>
        /// Name der Region, in die die Subview geladen werden soll
        /// </summary>
        protected abstract string ContentRegion { get; }
        /// <summary>
        /// Name des Anzuzeigenden Views initial
        /// </summary>
        protected abstract string DefaultViewName { get; }

        /// <summary>
        /// Called anew for every navigation; overriders can add parameters that are passed to the
        /// target view.
        /// </summary>
        protected virtual NavigationParameters CreateNavigationQuery()
        {
            NavigationParameters np = new NavigationParameters();
            return np;
        }

        #endregion
        /// <summary>
        /// Navigation zum Anfangsview
        /// </summary>
        protected void NavigateToDefaultView()
        {
            Navigate(DefaultViewName);
        }

        /// <summary>
        /// With no remembered view name the Uri constructor receives null and throws, so call this
        /// only after a navigation has succeeded.
        /// </summary>
        protected void NavigateToCurrentView()
        {
            Navigate(_CurrentChildViewName);
        }


        /// <summary>
        /// Auslösung der Navigation zur Menüauswahl
        /// </summary>
        /// <param name="targetViewName"></param>
        protected void Navigate(string targetViewName, Action<bool> completeAction=null)
        {
            IsBusy=true;
            NavigationParameters np = CreateNavigationQuery();
            _RegionManager.RequestNavigate(ContentRegion,
                                           new Uri(targetViewName,UriKind.Relative),
                                            (result) =>
                                            {
                                                IsBusy=false;
                                                // A null navigation result is passed on as false.
                                                completeAction?.Invoke(result.Result.GetValueOrDefault());
                                                navigateComplete(result,targetViewName);
                                            },
                                            np
                                          );
        }
        private string _CurrentChildViewName;
        private void navigateComplete(NavigationResult result, string targetViewName)
        {
            // Both true and null count as success here, so only an explicit refusal keeps the
            // previous view name; the checked item is refreshed either way.
            if(result.Result!=false)
            {
                _CurrentChildViewName = targetViewName;
            }
            updateSelectedItem();
        }



        private void updateSelectedItem()
        {
            this.MenuItems.ForEach(x=>x.IsChecked=(_CurrentChildViewName==x.TargetViewName));
            this.MenuItems.ForEach(x => RaisePropertyChanged(()=>x.IsEnabled));
        }

        /// <summary>
        /// Filters with q and materializes the matches first, then applies a to each of them, for
        /// example to disable some items.
        /// </summary>
        protected void UpdateMenuItems(Func<MenuItem,bool> q, Action<MenuItem> a)
        {
            MenuItems.Where(q).ToList().ForEach(a);
        }

        #region IConfirmNavigationRequest

        public virtual void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
        {
            // Leaving the menu first navigates its content region to EmptyView; the outer
            // navigation continues only when that succeeds, with a null result treated as refusal.
            _RegionManager.RequestNavigate(ContentRegion, "EmptyView", x => continuationCallback(x.Result.GetValueOrDefault()));
        }

        #endregion

        #region INavigationAware

        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            // Always true, so Prism reuses this instance, and MenuItems and the remembered view
            // survive leaving and returning.
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }

        #endregion
        
        protected virtual bool AlwaysNavigateToDefault => false;
        public virtual void OnNavigatedTo(NavigationContext navigationContext)
        {
            if (MenuItems == null)
            {
                MenuItems = new List<MenuItem>();
                CreateMenu();
                MenuItems.ForEach(x=>x.Command=new DelegateCommand(()=>
                {
                    Navigate(x.TargetViewName);
                }));
                // The view has bound the list before the first navigation built it.
                RaisePropertyChanged(() => MenuItems);
            }
            if (_CurrentChildViewName.HasValue() && !AlwaysNavigateToDefault)
            {
                Navigate(_CurrentChildViewName);
            }
            else
            {
                NavigateToDefaultView();
            }
        }
    }
}
