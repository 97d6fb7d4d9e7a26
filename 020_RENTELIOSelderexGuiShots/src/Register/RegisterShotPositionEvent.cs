/*
 * Prism pub-sub events for shot positions. Subscribers to either event receive a
 * RegisterShotPositionEvent instance, which carries the shot action.
 */
using Prism.Events;
using RENTELIO.Selderex.Client.Shots.Types;

namespace RENTELIO.Selderex.Gui.Shots.Register
{
    public class RegisterShotPositionEvent : PubSubEvent<RegisterShotPositionEvent>
    {
        public ActionBase Action { get; set; }
    }
    public class EditShotPosition : PubSubEvent<RegisterShotPositionEvent>
    {
        public int EvId { get; set; }
    }
}
