/*
 * Builds the list of action types a user can pick when registering a shot. Missed and blocked
 * goal-frame types are left out, and the rest are grouped into rows of buttons for binding. The
 * list is rebuilt each time the view is navigated to.
 */
using System;
using System.Linq;

using System.Windows;
using System.Windows.Controls;

using Prism.Unity;
using Prism.Regions;

using Unity;

using RENTELIO.Types;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Client.Shots.Contracts;
using RENTELIO.Selderex.Client.Shots.Types;
using RENTELIO.Base.Enums;
using RENTELIO.Base;

using RENTELIO.Selderex.Gui.Infrastructure.Base;

namespace RENTELIO.Selderex.Gui.Shots.Register.ViewModels
{
    public class RegisterShotTypeVM : ViewModelBase, INavigationAware
    {
        // Constants
        private const int ButtonsPerRow = 2;

        #region Member variables
        private IShotService _ShotService;
        private ISelectTeamService _SelectTeamService;

        private IInfoClient _InfoClient;

        private ActionTypeList _ActionTypes;

        #endregion
        #region Constructors

        public RegisterShotTypeVM(IShotService shs, ISelectTeamService teamservice,
                                   IInfoClient iclient)
        {
            _ShotService = shs;
            _InfoClient = iclient;

            _SelectTeamService = teamservice;
        }
        #endregion

        #region Properties
        public string Header_Label { get { return Translator.Translate("Select Type"); } }

        /// <summary>
        /// Runs through Call. ActionTypes is assigned only after the service returns, so the bound
        /// list changes in one step.
        /// </summary>
        private void init()
        {
            Call(() =>
            {
                if (_InfoClient.ConnectedClients != null)
                {
                    bool isCC = _SelectTeamService.IsHomeClient ? _InfoClient.ConnectedClients.Contains(ClientEnums.Type.ClientControllerHome)
                                                                     : _InfoClient.ConnectedClients.Contains(ClientEnums.Type.ClientControllerGuest);
                }


                // Filtering happens before grouping, so the two goal-frame types never get a
                // button and never leave gaps in a row.
                ActionTypes = _ShotService.ActionTypes(true).Where(x => x.Enum != GameEnums.ActionType.MissedGoalFrame &&
                                                                        x.Enum != GameEnums.ActionType.BlockedGoalFrame).ToList().ToActionRows(ButtonsPerRow);
            });
        }

        #region Action Type Bindings
        /// <summary>
        /// The setter raises a change only when the new value differs from the stored one.
        /// </summary>
        public ActionTypeList ActionTypes
        { 
            get
            {
                return _ActionTypes;
            }
            set
            {
                if (_ActionTypes == value)
                    return;
                _ActionTypes = value;
                RaisePropertyChanged(() => ActionTypes);
            } 
        }
        #endregion
        #endregion

        #region INavigationAware implementation

        /// <summary>
        /// Always true, so the same instance is reused for every navigation.
        /// </summary>
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }

        /// <summary>
        /// Rebuilds the type list on each arrival, so changes in the service's types appear the
        /// next time the view opens.
        /// </summary>
        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            init();
        }
        #endregion
       
    }
}
