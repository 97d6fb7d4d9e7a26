/*
 * Summary of goals and shots per period for the home and guest teams, with a start time and an end
 * time. Only the two times raise PropertyChanged, and only when they are set to a new value. The
 * counts and Enabled can only be set inside this assembly.
 */
using System;
using RENTELIO.Selderex.Client.Infrastructure.Base;

namespace RENTELIO.Selderex.Client.Game.Types;

public class PeriodStatisticsDTO : NotificationObject {
    private TimeSpan? _PeriodStartTime;
    private TimeSpan? _PeriodEndTime;

    /// <summary>
    /// TranslatePeriodStatistics sets this to true only when the period status is Ended.
    /// </summary>
    public bool Enabled { get; internal set; }
    public int PeriodNumber { get; internal set; }
    public int GoalsHome { get; internal set; }
    public int GoalsGuest { get; internal set; }
    public int ShotsHome { get; internal set; }
    public int ShotsGuest { get; internal set; }
    public TimeSpan? PeriodStartTime { 
        get => this._PeriodStartTime;
        set {
            // Nullable TimeSpan equality: null equals null, so clearing a time that is already
            // empty raises nothing.
            if(this._PeriodStartTime == value) {
                return;
            }

            this._PeriodStartTime = value;
            RaisePropertyChanged(() => PeriodStartTime);
        }
    }
    public TimeSpan? PeriodEndTime { 
        get => this._PeriodEndTime; 
        set {
            if(this._PeriodEndTime == value) {
                return;
            }

            this._PeriodEndTime = value;
            RaisePropertyChanged(() => PeriodEndTime);
        }
    }
}
