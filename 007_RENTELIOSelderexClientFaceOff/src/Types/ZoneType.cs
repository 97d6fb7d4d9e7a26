/*
 * Client-side zone value whose descriptive fields only this assembly can set, filled by the
 * ZoneExtensions converters.
 */
using System.Linq.Expressions;
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Client.Infrastructure.Base;

namespace RENTELIO.Selderex.Client.FaceOff.Types
{
    /// <summary>
    /// Zone description whose Enum defaults to None; only Enum raises change notifications.
    /// </summary>
    public class ZoneType : NotificationObject
    {
        public string Description { get; internal set; }
        public string Code { get; internal set; }
        public string Name { get; internal set; }
        public int Id { get; internal set; }
        public int Sort { get; internal set; }

        private GameEnums.Zone _Enum;
        public GameEnums.Zone Enum
        {
            get => _Enum;
            set
            {
                // Because of the early return, setting Enum to None in the constructor notifies
                // only when None differs from the enum's default value.
                if (value == _Enum) { return; }
                _Enum = value;
                RaisePropertyChanged(() => Enum);
            }
        }

        public ZoneType() : base()
        {
            Enum = GameEnums.Zone.None;
        }
    }
}
