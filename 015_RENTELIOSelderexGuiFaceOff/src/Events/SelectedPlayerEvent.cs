/*
 * Declares a Prism event whose payload is its own instance, pairing a team with a selected player.
 */
using Prism.Events;
using RENTELIO.Selderex.Client.Common.CommonTypes;

namespace RENTELIO.Selderex.Gui.FaceOff.Events
{
  public class SelectedPlayerEvent : PubSubEvent<SelectedPlayerEvent>
  {
    public Team Team { get; set; }

    public SelectedPlayer Player { get; set; }
  }

}
