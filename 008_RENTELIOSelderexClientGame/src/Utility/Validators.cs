/*
 * Checks period numbers and mm:ss times entered by the user. Each check throws MessageException on
 * bad input and returns quietly when a field is empty or not yet complete. Parsing and period
 * lengths come from Converters and IIntermissionService.
 */
using System;
using Unity;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Types.Infrastructure.Messages;

namespace RENTELIO.Selderex.Client.Game.Utility
{
  public class Validators
  {
    private Converters _Converters;
    private readonly IIntermissionService _IntermissionService;

    public Validators(IUnityContainer container)
    {
      _Converters = container.Resolve<Converters>();
      _IntermissionService = container.Resolve<IIntermissionService>();
    }

    public void validatePeriod(string period, bool allowLaterThanCurrent = false)
    {
      // An empty period passes. A non-numeric one makes Convert.ToInt32 throw FormatException.
      if(period.IsNullOrEmpty())
      {
        return;
      }

      int Number = System.Convert.ToInt32(period);
      _IntermissionService.GetPeriodByNumber(Number, true, true);
      int currentperiod = _IntermissionService.CurrentPeriod.Number;

      // A period after the current one is rejected unless allowLaterThanCurrent is true.
      if(false == allowLaterThanCurrent && Number > currentperiod)
        throw new MessageException("You can not enter a later period than current ({0})", currentperiod);
    }

    public void ValidateTimePeriod(string time, string period)
    {
      if(period.IsNullOrEmpty())
      {
        return;
      }

      validatePeriod(period);

      // Only the four-character form without a colon is checked, so "12:34" skips the time check
      // here.
      if (time.Length != 4)
        return;

      _Converters.MMSSToTimeInPeriod(time, System.Convert.ToInt32(period));
    }

    public void ValidateTime(string time, Common.CommonTypes.Period p)
    {
      // An empty or partly typed time passes without a period being required.
      if(time.IsNullOrEmpty() || time.Length != 4)
      {
        return;
      }

      if(null == p)
        throw new MessageException("Period måste anges");

      int seconds = _Converters.MMSSToSeconds(time);
      // Unlike MMSSToTimeInPeriod, this compares with a Period object the caller already holds and
      // does not look it up by number.
      if (seconds > p.ActualLength)
        throw new MessageException($"Invalid time. Period {p.Number} length is {_Converters.TimeToMMSS(p.ActualLength, true)}");
    }
  }
}
