/*
 * Holds a player's out-of-game flag, total and per-period time on ice, and position text for data
 * binding, along with display strings derived from them. Translate fills the times and position
 * from a PoIInfo. Setters raise notifications for the display properties, so views bound to the
 * display strings refresh when the values change.
 */
using RENTELIO.Base.Extensions;
using RENTELIO.Selderex.Client.Infrastructure.Base;
using RENTELIO.Statistics.SingleGame.ToI.Helpers.Team;

namespace RENTELIO.Selderex.Client.ToI.Types.Player
{
    public static class PlayerInfoExtensions
    {
        /// <summary>
        /// Maps ToITotal to TotalTimeOnIce, ToIForPeriod to PeriodTimeOnIce and ToIPosition to
        /// PlayerPosition. IsOutOfGame keeps its default of false.
        /// </summary>
        public static PlayerInfo Translate(this PoIInfo x) 
        {
            return new PlayerInfo()
            {
                TotalTimeOnIce = x.ToITotal,
                PeriodTimeOnIce = x.ToIForPeriod,
                PlayerPosition = x.ToIPosition
            };
        }
    }

    public class PlayerInfo : NotificationObject
    {
        private bool _IsOutOfGame;
        public bool IsOutOfGame 
        { 
            get { return _IsOutOfGame; } 
            set 
            { 
                _IsOutOfGame = value;
                RaisePropertyChanged(() => IsOutOfGame);
            }
        }

        /// <summary>
        /// Starts at 0 rather than null, so a new instance displays a formatted zero instead of the
        /// "00:00" fallback.
        /// </summary>
        private int? _TotalTimeOnIce = 0;
        public int? TotalTimeOnIce 
        { 
            get
            {
                return _TotalTimeOnIce;
            } 
            set
            {
                // Only TotalTimeOnIceDisplay is announced here, not TotalTimeOnIce itself.
                _TotalTimeOnIce = value;
                RaisePropertyChanged(() => TotalTimeOnIceDisplay);
            }
        }


        public string TotalTimeOnIceDisplay
        {
            get
            {
                // A null total shows as "00:00", and any value goes through the game time
                // formatter.
                if (!TotalTimeOnIce.HasValue)
                {
                    return "00:00";
                }

                return TotalTimeOnIce.ToRENTELIOGameTimeFormat();
            }
        }



        /// <summary>
        /// Starts empty, so a new instance shows the "Pos." placeholder.
        /// </summary>
        private string _PlayerPosition = "";

        public string PlayerPosition 
        { 
            get
            {
                return _PlayerPosition;
            } 
            set
            {
                _PlayerPosition = value;
                RaisePropertyChanged(() => PlayerPositionDisplay);
            }
        }

        

        public string PlayerPositionDisplay
        {
            get
            {
                // Only the empty string maps to "Pos.". A null position is returned as it is.
                if (PlayerPosition == "")
                {
                    return "Pos.";
                }
                else
                {
                    return PlayerPosition;
                }
            }
        }



        /// <summary>
        /// Starts at 0, like the total.
        /// </summary>
        private int? _PeriodTimeOnIce = 0;


        public int? PeriodTimeOnIce
        {
            get
            {
                return _PeriodTimeOnIce;
            }
            set
            {
                // Only PeriodTimeOnIceDisplay is announced, not PeriodTimeOnIce itself.
                _PeriodTimeOnIce = value;
                RaisePropertyChanged(() => PeriodTimeOnIceDisplay);
            }
        }


        public string PeriodTimeOnIceDisplay
        {
            get
            {
                // A null value shows as "00:00". Otherwise the value is formatted the same way as
                // the total.
                if (!PeriodTimeOnIce.HasValue)
                {
                    return "00:00";
                }

                return PeriodTimeOnIce.ToRENTELIOGameTimeFormat();
            }
        }
    }
}
