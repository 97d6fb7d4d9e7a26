/*
 * Client model of one face-off: the two players taking it, the zone, and the team passed in as
 * winner. Players and zone raise change notifications so an editing view stays in sync, and the
 * event is editable, unlike the possession events.
 */
using System.Linq.Expressions;
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Client.Common.CommonTypes;

namespace RENTELIO.Selderex.Client.FaceOff.Types
{
    public class FaceOffEvent : EventBase
    {

        private SelectedPlayer _HomePlayer;
        public SelectedPlayer HomePlayer
        {
            get => _HomePlayer;
            set
            {
                if (_HomePlayer == value) { return; }
                _HomePlayer = value;
                RaisePropertyChanged(() => HomePlayer);
            }
        }

        private SelectedPlayer _GuestPlayer;
        public SelectedPlayer GuestPlayer
        {
            get => _GuestPlayer;
            set
            {
                if (_GuestPlayer == value) { return; }
                _GuestPlayer = value;
                RaisePropertyChanged(() => GuestPlayer);
            }
        }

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

        /// <summary>
        /// Plain auto-property without notification; Copy carries it over, but Translate from the
        /// domain leaves it null and SetData does not write it to XML.
        /// </summary>
        public string SpecificZone { get; set; }

        public override bool IsEditable => true;

        public override GameEnums.EventTypeFO EventType => GameEnums.EventTypeFO.FaceOff;

        public FaceOffEvent() : base()
        {
        }

        /// <summary>
        /// The winner team becomes Team, which SetData uses to decide which player is written as
        /// WonByJerseyNo.
        /// </summary>
        public FaceOffEvent(int gametime, Common.CommonTypes.Period period, Team winner) : base(gametime, period, winner)
        {
        }
    }
}
