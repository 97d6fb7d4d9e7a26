using Prism.Events;
using RENTELIO.Selderex.Client.Shots.Types;

namespace RENTELIO.Selderex.Gui.Shots.Register
{
    /// <summary>
    /// Published when a pass is registered; carries the action and its id.
    /// </summary>
    public class RegisterPassEvent : PubSubEvent<RegisterPassEvent>
    {
        public int ActionId { get; set; }
        public ActionBase Action { get; set; }
        /// <summary>
        /// Inidicates that the goaltender have moved to post-faceoff position after the pass.
        /// Used to show icon in shots register.
        /// </summary>
        public bool GKPosAfterPass { get; set; }
    }
}
