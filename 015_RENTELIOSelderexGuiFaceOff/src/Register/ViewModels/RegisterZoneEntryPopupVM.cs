/*
 * Records one zone entry event per popup. Navigating to the popup builds a pending ZoneEntryEvent
 * from three string parameters (the team, the game time and the zone) plus the current period. The
 * shared RegisterZoneEntry command later stamps a type on that event, saves it through the
 * face-off service and clears it. A null type id saves the event as cancelled, with the NotSet
 * type. TypeKeys lazily maps type ids to digit keys.
 */
using Prism.Commands;
using Prism.Regions;
using System.Collections.Generic;
using System.Windows.Input;
using RENTELIO.Selderex.Client.Common;
using RENTELIO.Selderex.Client.Common.CommonTypes;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Client.Common.Contracts.GameInformation;
using RENTELIO.Selderex.Client.FaceOff.Contracts.DuringGame;
using RENTELIO.Selderex.Client.FaceOff.Types;
using RENTELIO.Selderex.Gui.Infrastructure.Base;
using RENTELIO.Base.Enums;
using System;
using System.Linq;

namespace RENTELIO.Selderex.Gui.FaceOff.Register.ViewModels
{
    public class RegisterZoneEntryPopupVM : ViewModelBase, INavigationAware
    {
        private IFaceOffService _FaceOffService;
        private ITeamService _TeamService;
        private IIntermissionService _IntermissionService;
        private IGameTimeService _GameTimeService;
        /// <summary>
        /// Pending event from the latest OnNavigatedTo. It is null after a save, so each navigation
        /// saves at most once.
        /// </summary>
        private ZoneEntryEvent CurrentEvent;

        public RegisterZoneEntryPopupVM(IFaceOffService faceOffService,
                                        ITeamService teamService,
                                        IIntermissionService intermissionService,
                                        IGameTimeService gameTimeService)
        {
            _FaceOffService = faceOffService;
            _TeamService = teamService;
            _IntermissionService = intermissionService;
            _GameTimeService = gameTimeService;

            // Every RegisterZoneEntry execution, with a type id or with null for cancel, ends up
            // in SaveZoneEntry.
            Commands.RegisterZoneEntry.RegisterCommand(new DelegateCommand<int?>(SaveZoneEntry));
        }

        private Dictionary<int, Key> _TypeKeys;
        public string Label_CloseCommand
        {
            get { return "Cancel (C)"; }
        }
        public string Label_Header
        {
            get { return "Zone Entry"; }
        }

        private void SaveZoneEntry(int? entryTypeId)
        {
            Call(() =>
            {
                // The event of the open popup is saved once; with no popup open there is none, and
                // the keys that stay bound on the main view save nothing.
                if (CurrentEvent == null)
                    return false;

                // A null id means cancel. For example, null gives byCancel true, and the NotSet
                // type's id is then looked up.
                var byCancel = !entryTypeId.HasValue;
                entryTypeId = entryTypeId ?? GameEnums.ZoneEntryType.NotSet.ToId();
                // Single throws if the id matches no available type or matches more than one.
                CurrentEvent.Type = _FaceOffService.AvailableZoneEntryTypes.Single(x => x.Id == entryTypeId.Value);
                CurrentEvent.IsByCancel = byCancel;
                _FaceOffService.Save(CurrentEvent, true);
                // Clearing the event blocks a second save of the same event until the next
                // navigation.
                CurrentEvent = null;

                return true;
            }, (res) =>
            {
                // CancelZoneEntryCommand fires only after an actual save. With no pending event
                // the work returns false and nothing follows.
                if (res)
                    Commands.CancelZoneEntryCommand.Execute(null);
            });
        }

        public IList<ZoneEntryType> ZoneEntryTypes
        {
            get
            {
                return _FaceOffService.AvailableZoneEntryTypes;
            }
        }

        public Dictionary<int, Key> TypeKeys
        {
            get
            {
                // The map is built once on first read, so later changes to AvailableZoneEntryTypes
                // are not picked up.
                if (_TypeKeys == null)
                {
                    _TypeKeys = new Dictionary<int, Key>();
                    foreach (var type in ZoneEntryTypes)
                    {
                        Key key;
                        // Only ids that form a Key name get a key. For example, id 3 gives "D3"
                        // and Key.D3, while id 12 gives "D12", which fails to parse, so that type
                        // gets no key.
                        if (Enum.TryParse<Key>(string.Format("D{0}", type.Id), out key))
                            _TypeKeys.Add(type.Id, key);
                    }
                }

                return _TypeKeys;
            }
        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            // A missing or malformed parameter makes Enum.Parse or int.Parse below throw.
            var homeGuest = navigationContext.Parameters["NavigationParameterTeam"] as string;
            var timeString = navigationContext.Parameters["NavigationParameterTime"] as string;
            var zoneEnumString = navigationContext.Parameters["NavigationParameterZone"] as string;


            // A pending event that was never saved is replaced and lost.
            CurrentEvent = new ZoneEntryEvent()
            {
                Zone = _FaceOffService.AvailableZones.Single(x => x.Enum == (GameEnums.Zone)Enum.Parse(typeof(GameEnums.Zone), zoneEnumString)),
                Team = _TeamService.GetTeam((GameEnums.HomeGuest)Enum.Parse(typeof(GameEnums.HomeGuest), homeGuest)),
                GameTime = int.Parse(timeString),
                Period = (PeriodLookup)_IntermissionService.CurrentPeriod
            };
        }

        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            // Returning true lets Prism reuse this instance, so each navigation to it builds a
            // fresh pending event here.
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }
    }
}
