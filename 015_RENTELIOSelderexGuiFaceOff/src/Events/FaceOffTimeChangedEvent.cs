/*
 * Declares a Prism event whose payload is its own instance, carrying a period number and a time
 * within that period.
 */
using Prism.Events;

namespace RENTELIO.Selderex.Gui.FaceOff.Events
{
  public class FaceOffTimeChangedEvent : PubSubEvent<FaceOffTimeChangedEvent>
  {
    public int TimeInPeriod { get; set; }
    public int PeriodNo { get; set; }
  }
}
