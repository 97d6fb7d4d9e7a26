/*
 * Converts game times between total seconds since game start, seconds within a period, and "mm:ss"
 * strings, using the period lengths from IIntermissionService. Total time equals the sum of
 * ActualLength for every period with a lower Number, plus the time within the period. The reverse
 * direction subtracts period lengths in the order GetAvailablePeriods returns them to find the
 * period. Malformed or out-of-range strings raise MessageException.
 */
using Unity;
using System;
using System.Linq;
using RENTELIO.Selderex.Client.Common.CommonTypes;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Types.Infrastructure.Messages;

namespace RENTELIO.Selderex.Client.Game.Utility
{
  public class Converters
  {
    private IUnityContainer _Container;
    private readonly IIntermissionService _IntermissionService;

    public Converters(IUnityContainer container)
    {
      _Container = container;
      // Resolved once here, and every conversion reads the periods through it.
      _IntermissionService = container.Resolve<IIntermissionService>();
    }

    /// <summary>
    /// Example: with periods of 1200 seconds each, Number 3 sums periods 1 and 2, giving 2400.
    /// </summary>
    private int timeSinceGameStart(int Number)
    {
      int timesincestart = 0;
      foreach (Period x in _IntermissionService.GetAvailablePeriods().Where(x => x.Number < Number))
      {
        timesincestart += x.ActualLength;
      }

      return timesincestart;
    }

    public int TotalTimeToTimeInPeriod(int totaltime, int Number)
    {
      return totaltime - timeSinceGameStart(Number);
    }

    /// <summary>
    /// isStartTime decides which period owns a boundary. With 1200-second periods and totaltime
    /// 1200, a start time moves on to period 2 and gives 0, while an end time stops at period 1 and
    /// gives 1200. A time past every period gives the period count plus one.
    /// </summary>
    public int TotalTimeToTimeInPeriod(int totaltime, out int periodNumber, bool isStartTime)
    {
      int accmtime = totaltime;
      periodNumber = 1;

      foreach (Period x in _IntermissionService.GetAvailablePeriods())
      {
        accmtime -= x.ActualLength;

        if (isStartTime && accmtime < 0)
          break;

        if (!isStartTime && accmtime <= 0)
          break;

        periodNumber += 1;

      }

      return TotalTimeToTimeInPeriod(totaltime, periodNumber);
    }

    public int TimeInPeriodToTotalTime(int timeinperiod, int Number)
    {
      return timeSinceGameStart(Number) + timeinperiod;
    }

    /// <summary>
    /// Example: 125 seconds gives "02:05", or "0205" without the separator.
    /// </summary>
    public string TimeToMMSS(int seconds, bool withseperator)
    {
      int remaining = 0;
      int minuts = Math.DivRem(seconds, 60, out remaining);
      if (withseperator)
      {
        return $"{minuts:00}:{remaining:00}";
      }
      else
      {
        return $"{minuts:00}{remaining:00}";
      }
    }

    public string TimeToMMSS(int totaltime, int Number, bool withseperator)
    {
      int time = TotalTimeToTimeInPeriod(totaltime, Number);
      return TimeToMMSS(time, withseperator);
    }

    /// <summary>
    /// Finds the period with the same boundary rule as TotalTimeToTimeInPeriod, then formats the
    /// time within that period.
    /// </summary>
    public string TimeToMMSS(int seconds, out int Number, bool isStartTime, bool withSeperator)
    {
      int accmtime = seconds;
      Number = 1;

      foreach (Period x in _IntermissionService.GetAvailablePeriods())
      {
        accmtime -= x.ActualLength;

        if (isStartTime && accmtime < 0)
          break;

        if (!isStartTime && accmtime <= 0)
          break;

        Number += 1;
      }

      return TimeToMMSS(seconds, Number, withSeperator);
    }

    /// <summary>
    /// The time is checked against the period length first, then the lengths of earlier periods are
    /// added.
    /// </summary>
    public int MMSStoTotalTime(string timestring, Period p)
    {
      int time = MMSSToTimeInPeriod(timestring, p);
      return timeSinceGameStart(p.Number) + time;
    }

    public int MMSStoTotalTime(string timestring, int Number)
    {
      Period p = _IntermissionService.GetPeriodByNumber(Number, true, true);
      return MMSStoTotalTime(timestring, p);
    }

    public int MMSSToTimeInPeriod(string timestring, int Number)
    {
      Period p = _IntermissionService.GetPeriodByNumber(Number, true, true);
      return MMSSToTimeInPeriod(timestring, p);
    }

    public int MMSSToTimeInPeriod(string timestring, Period p)
    {
      int time = MMSSToSeconds(timestring);
      // A time exactly equal to the period length is accepted, and only a longer time throws.
      if (time > p.ActualLength)
      {
        throw new MessageException("Invalid Time. Period {0} length is {1}.", p.Number, TimeToMMSS(p.ActualLength, true));
      }

      return time;
    }

    /// <summary>
    /// Example: "12:34" becomes "1234" and then 754 seconds. "5:30" becomes three characters and
    /// throws. Minutes are not capped, and non-digits make Convert.ToInt32 throw FormatException.
    /// </summary>
    public int MMSSToSeconds(string timestring)
    {
      timestring = timestring.Replace(":", "");
      if (timestring.Length != 4)
      {
        throw new MessageException("Timestring must be in format mm:ss");
      }
      int minutes = Convert.ToInt32(timestring.Substring(0, 2));
      int sec = Convert.ToInt32(timestring.Substring(2, 2));
      if (sec >= 60)
      {
        throw new MessageException("Seconds can not be higher than 60");
      }

      int seconds = (minutes * 60) + sec;
      return seconds;
    }


  }
}
