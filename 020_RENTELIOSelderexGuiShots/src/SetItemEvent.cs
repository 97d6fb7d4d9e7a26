/*
 * Prism event carrying one ActionBase, with its own type as the payload.
 */
using Prism.Events;
using RENTELIO.Selderex.Client.Shots.Types;

namespace RENTELIO.Selderex.Gui.Shots
{
    public class SetItemEvent : PubSubEvent<SetItemEvent>
    {
        public ActionBase Event { get; set; }
    }
}
