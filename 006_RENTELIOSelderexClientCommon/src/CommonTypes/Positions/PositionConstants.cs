/*
 * Coordinate range as doubles: X runs 0 to 60, Y runs 0 to 30.
 */
namespace RENTELIO.Selderex.Client.Common.CommonTypes.Positions
{
    public static class PositionConstants
    {
        public const double PositionXMin = 0;
        public const double PositionYMin = 0;

        public const double PositionXMax = 60;
        public const double PositionYMax = 30;
    }
}
