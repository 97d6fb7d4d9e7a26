using System.Linq;
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Client.ToI.Types.Events;
using RENTELIO.Selderex.Gui.ToI.Utility;

namespace RENTELIO.Selderex.Gui.ToI.Main.ViewModels
{
    public partial class KeyboardInputVM
    {
        /// <summary>
        /// The shift, at the current time, that takes every player on the ice out but the
        /// goalkeeper; the caller saves it.
        /// </summary>
        private Shift CreateClearIceShift()
        {
            var ev = CreateNewShift();
            _PlayerInfoService.GetPlayersOnIce(ev.Period, ev.TimeInPeriod)
                .Where(x => x.OnIceInfo.CurrentPosition != PlayerEnums.Position.GK)
                .ToList()
                .ForEach(x => ev.PlayersOut.AddOut(x));
            return ev;
        }
    }
}
