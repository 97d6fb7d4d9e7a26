using System.Linq;
using RENTELIO.Base.Enums;

namespace RENTELIO.Selderex.Gui.ToI.Base
{
    public static class CollectionExtensions
    {
        /// <summary>
        /// The matching player gains the given number of seconds. A missing
        /// jersey is ignored, and a duplicate jersey makes SingleOrDefault throw.
        /// </summary>
        public static void IncTime(this OnIceCollection list, int jersey, int seconds)
        {
            var pp = list.SingleOrDefault(x => x.Player.Jersey == jersey);
            if (pp == null)
                return;
            pp.IncTimeOnIce(seconds);
        }
        public static void IncTime(this OnIceCollection list, int seconds)
        {
            foreach (PlayerOnIceDTO p in list)
            {
                p.IncTimeOnIce(seconds);
            }
        }

        /// <summary>
        /// Each position on ice holds one player, so any current holder of the new player's
        /// position is replaced. Both CurrentPosition values must be set, or .Value throws.
        /// </summary>
        public static void InsertPlr(this OnIceCollection list, PlayerOnIceDTO newplr)
        {
            var pp = list.SingleOrDefault(x => x.Player.OnIceInfo.CurrentPosition.Value == newplr.Player.OnIceInfo.CurrentPosition.Value);
            if(pp != null)
                list.Remove(pp);
            
            list.Add(newplr);
            return;
        }
        public static void IncTime(this LineUpCollection list, int jersey, int seconds)
        {
            // Only a player who is currently on ice is counted, and that player gains the given
            // number of seconds.
            var pp = list.SingleOrDefault(x => x.Player.JerseyNumber == jersey && x.ToIPlayer != null && x.ToIPlayer.IsOnIce);
            if (pp == null)
                return;
            pp.IncTimeOnIce(seconds);

        }
        public static void IncTime(this LineUpCollection list, int seconds)
        {
            // Players without a ToIPlayer, or not on ice, are skipped.
            foreach (SelectPlayerButtonDTO p in list.Where(x => x.ToIPlayer != null && x.ToIPlayer.IsOnIce))
            {
                p.IncTimeOnIce(seconds);
            }
        }
 
    }
    
}
