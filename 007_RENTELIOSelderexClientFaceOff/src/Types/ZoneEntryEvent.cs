/*
 * Client model of a zone entry: entry type, zone, an IsByCancel flag and the team.
 */
using System.Linq.Expressions;
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Client.Common.CommonTypes;

namespace RENTELIO.Selderex.Client.FaceOff.Types
{
    public class ZoneEntryEvent : EventBase
    {
        public override GameEnums.EventTypeFO EventType => GameEnums.EventTypeFO.ZoneEntry;

        public override bool IsEditable => true;

        /// <summary>
        /// Only Zone notifies; Type and IsByCancel are plain properties, and SetData reads Type.Id
        /// and Zone.Code, so both must be set before XML output.
        /// </summary>
        public ZoneEntryType Type { get; set; }

        private ZoneType _Zone;
        public ZoneType Zone
        {
            get => _Zone;
            set
            {
                if (_Zone == value) { return; }
                _Zone = value;
                RaisePropertyChanged(() => Zone);
            }
        }

        public bool IsByCancel { get; set; }


        public ZoneEntryEvent() : base()
        {
        }

        public ZoneEntryEvent(int gametime, Common.CommonTypes.Period period, Team guilty) : base(gametime, period, guilty)
        {
        }
    }
}
