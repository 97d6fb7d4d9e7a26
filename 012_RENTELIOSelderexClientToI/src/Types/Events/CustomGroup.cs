/*
 * Represents a named group of players for one team, reported as a Group event.
 */
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Client.Common.CommonTypes;
using RENTELIO.Selderex.Client.Infrastructure.Base;
using RENTELIO.Selderex.Client.ToI.Types.Events;
using RENTELIO.Selderex.Client.ToI.Types.Player;

namespace RENTELIO.Selderex.Client.ToI.Types.Events
{
    public class CustomGroup : EventBaseTeam
    {
        /// <summary>
        /// Backing field for Name.
        /// </summary>
        private string _Name;

        /* Type */
        public override GameEnums.EventTypeTOI Type
        {
            get { return GameEnums.EventTypeTOI.Group; }
        }

        /* Name Property */
        public string Name
        {
            get
            {
                return _Name;
            }
            set
            {
                // Unlike the EventBase setters, this one does not compare values first, so every
                // assignment raises a change notification, even when the name is the same.
                _Name = value;
                RaisePropertyChanged(() => Name);
            }
        }

        /// <summary>
        /// Plain auto-property. Replacing the list raises no notification.
        /// </summary>
        public GroupPlayerList Players { get; set; }
    }
}
