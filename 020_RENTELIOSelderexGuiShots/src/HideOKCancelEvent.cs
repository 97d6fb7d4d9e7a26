/*
 * Prism event without data, using its own type as the payload.
 */
using Prism.Events;

namespace RENTELIO.Selderex.Gui.Shots
{
    public class HideOKCancelEvent : PubSubEvent<HideOKCancelEvent>
    {
    }
}
