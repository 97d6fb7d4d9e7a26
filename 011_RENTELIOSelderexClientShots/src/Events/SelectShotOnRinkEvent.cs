/*
 * Prism event that is its own payload, carrying a chosen rink position with the rink width and
 * height.
 */
using Prism.Events;
using RENTELIO.Selderex.Client.Common.CommonTypes.Positions;

namespace RENTELIO.Selderex.Client.Shots.Events
{
    public class SelectShotOnRinkEvent : PubSubEvent<SelectShotOnRinkEvent>
    {
        public double CurrRinkW { get; set; }
        public double CurrRinkH { get; set; }
        public XYPosition Position { get; set; }
    }
}
