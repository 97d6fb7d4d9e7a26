/*
 * Holds an integer time for binding. Every change through Time notifies listeners of Time, its
 * formatted text and the blink flag.
 */
using RENTELIO.Selderex.Client.Infrastructure.Base;
using RENTELIO.Base.Extensions;

namespace RENTELIO.Selderex.Gui.ToI.OnIce.ViewModels
{
  public class TimeDisplayDTO : NotificationObject
  {
    public void Inc(int c = 1)
    {
      // This goes through the Time setter, so all three notifications already fire, and the next
      // line repeats the TimeDisplay notice.
      Time += c;
      RaisePropertyChanged(() => TimeDisplay);
    }

    private int _Time;

    public int Time
    {
      get => _Time;
      set
      {
        _Time = value;
        RaisePropertyChanged(() => Time);
        RaisePropertyChanged(() => TimeDisplay);

        RaisePropertyChanged(() => ShouldBlink);
      }
    }

    /// <summary>
    /// This is true from 91 upward, so a time of exactly 90 does not blink.
    /// </summary>
    public bool ShouldBlink => _Time > 90;

    public string TimeDisplay => Time.ToRENTELIOGameTimeFormat();



    public TimeDisplayDTO()
    {
      Time = 0;
    }

  }
}
