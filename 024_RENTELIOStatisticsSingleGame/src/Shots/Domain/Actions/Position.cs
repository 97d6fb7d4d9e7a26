
/*
 * Holds rink coordinates as doubles that are set from integers scaled by Divider, and converts
 * them back to integers. The internal int setters divide by 1000, so an XInt of 1234 gives an X of
 * 1.234. The static Convert methods do the reverse.
 */
namespace RENTELIO.Statistics.SingleGame.Shots.Domain.Actions
{
    public class Position
    {
        public const int Divider = 1000;

        public double X { get; private set; }
        public double Y { get; private set; }
        /// <summary>
        /// This property is write-only and has no getter. The scaled integer is not kept; only the
        /// divided double is stored.
        /// </summary>
        internal int XInt { set { X = value / (double)Divider; } }
        internal int YInt { set { Y = value / (double)Divider; } }

        internal Position()
        {
        }

        internal Position(int x, int y)
        {
            XInt = x;
            YInt = y;
        }
        public static int ConvertX(double x)
        {
            // The cast truncates toward zero. So ConvertX(1.2349) returns 1234, and
            // ConvertX(-0.0019) returns -1.
            return (int)(x * Divider);
        }
        public static int ConvertY(double y)
        {
            return (int)(y * Divider);
        }
    }

    public class GoalkeeperPosition
    {
        public const int Divider = 1000;

        public bool Show { get; internal set; }
        public double X { get; private set; }
        public double Z { get; private set; }
        public GoalkeeperStyle Style { get; internal set; }
        public GoalkeeperAngle Angle { get; internal set; }

        internal int XInt { set { X = value / (double)Divider; } }
        internal int ZInt { set { Z = value / (double)Divider; } }

        internal GoalkeeperPosition()
        {
        }

        internal GoalkeeperPosition(int x, int z, GoalkeeperStyle style, GoalkeeperAngle angle)
        {
            XInt = x;
            ZInt = z;
            Style = style;
            Angle = angle;
        }

        public static int ConvertX(double x)
        {
            return (int)(x * Divider);
        }
        public static int ConvertZ(double z)
        {
            return (int)(z * Divider);
        }
    }
}
