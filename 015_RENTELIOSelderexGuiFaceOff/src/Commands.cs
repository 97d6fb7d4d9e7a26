/*
 * Static commands shared across the face-off views; the two CompositeCommand fields exist from
 * type load, while the DelegateCommand properties stay null until other code assigns them.
 */
using Prism.Commands;
using RENTELIO.Base.Enums;

namespace RENTELIO.Selderex.Gui.FaceOff
{
    public static class Commands
    {
        public static DelegateCommand<GameEnums.HomeGuest?> ChangeTeam { get; set; }
        public static DelegateCommand<GameEnums.Zone?> ChangeZone { get; set; }
        public static CompositeCommand RegisterZoneEntry = new CompositeCommand();
        public static CompositeCommand CancelZoneEntryCommand = new CompositeCommand();
        public static DelegateCommand<bool?> RegisterIcing { get; set; }
        public static DelegateCommand<bool?> RegisterFaceOff { get; set; }
    }
}
