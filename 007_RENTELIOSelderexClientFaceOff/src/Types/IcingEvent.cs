/*
 * Client model of an icing call: the team given as guilty and the zone, with Zone raising change
 * notifications and the event marked editable.
 */
using System.Linq.Expressions;
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Client.Common.CommonTypes;

namespace RENTELIO.Selderex.Client.FaceOff.Types
{
    public class IcingEvent : EventBase
    {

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

        public override GameEnums.EventTypeFO EventType => GameEnums.EventTypeFO.Icing;

        public override bool IsEditable => true;

        public IcingEvent() : base()
        {
        }

        /// <summary>
        /// The guilty team becomes Team; Zone must be set separately before XML output, since
        /// SetData reads its Code.
        /// </summary>
        public IcingEvent(int gametime, Common.CommonTypes.Period period, Team guilty) : base(gametime, period, guilty)
        {
        }
    }
}
